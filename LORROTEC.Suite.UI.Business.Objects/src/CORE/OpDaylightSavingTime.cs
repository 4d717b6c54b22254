/*
 * Wraps a database row holding one daylight saving period, an id with a start and an end time, as
 * a serializable business object. Unlike the data type wrapper, its setters do not touch OpState
 * and its constructors leave it at its default value. Identity is the id alone: Equals, the == and
 * != operators and GetHashCode all use IdDaylightSaving, so two objects with the same id but
 * different times count as equal and hash alike. ConvertList copies each database row into a new
 * wrapper.
 */
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using LORROTEC.Suite.Common;
    using LORROTEC.Suite.Data.DB;

    [Serializable]
    [DataContract]
    public class OpDaylightSavingTime : DB_DAYLIGHT_SAVING_TIME, IComparable, IEquatable<OpDaylightSavingTime>, IOpChangeState
    {
        #region Fields
        #endregion

        #region Properties
        public Int32 IdDaylightSaving
        {
            get { return ID_DAYLIGHT_SAVING; }
            // Plain write-through with no change check, so a change made here is not reflected in
            // OpState.
            set { ID_DAYLIGHT_SAVING = value; }
        }
        public DateTime StartTime
        {
            get { return START_TIME; }
            set { START_TIME = value; }
        }
        public DateTime EndTime
        {
            get { return END_TIME; }
            set { END_TIME = value; }
        }

        //Oggetti di stato
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        #region Constructors
        public OpDaylightSavingTime()
        {
        }

        public OpDaylightSavingTime(DB_DAYLIGHT_SAVING_TIME clone) : base(clone)
        {
        }
        #endregion

        #region Override methods
        public override string ToString()
        {
            return "DaylightSavingTime [" + this.IdDaylightSaving + "]";
        }
        #endregion

        #region Static Members
        public static List<OpDaylightSavingTime> ConvertList(DB_DAYLIGHT_SAVING_TIME[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, loadNavigationProperties: true, loadCustomData: true);
        }

        public static List<OpDaylightSavingTime> ConvertList(DB_DAYLIGHT_SAVING_TIME[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties = true, Boolean loadCustomData = true, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            List<OpDaylightSavingTime> ret = new List<OpDaylightSavingTime>(db_objects.Length);
            // Each row is copied through the base constructor into a list presized to the array
            // length.
            db_objects.ToList().ForEach(db_object => ret.Add(new OpDaylightSavingTime(db_object)));
            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData) LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDaylightSavingTime> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                foreach (OpDaylightSavingTime o in list)
                {
                }
            }
        }

        private static void LoadCustomData(ref List<OpDaylightSavingTime> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
        }
        #endregion

        #region Interface IComparable

        public int CompareTo(object obj)
        {
            if (obj is OpDaylightSavingTime)
            {
                // The text is compared, not the number: "DaylightSavingTime [12]" sorts before
                // "DaylightSavingTime [3]". Objects of other types compare as 0.
                if (this.ToString() == null)
                    return 0;
                else
                    return this.ToString().CompareTo((obj as OpDaylightSavingTime).ToString());
            }
            else
                return 0;
        }

        #endregion

        #region Interface IEquatable
        public bool Equals(OpDaylightSavingTime other)
        {
            // This comparison runs through the overloaded ==, which settles the null cases with
            // ReferenceEquals before calling Equals again, so it does not recurse without end.
            if (other == null) return false;
            return (this.IdDaylightSaving.Equals(other.IdDaylightSaving));
        }

        public override bool Equals(object obj)
        {
            if (obj is OpDaylightSavingTime) return (this.IdDaylightSaving == ((OpDaylightSavingTime)obj).IdDaylightSaving);
            // Objects of any other type are handed to the base class comparison.
            return base.Equals(obj);
        }

        public static bool operator ==(OpDaylightSavingTime left, OpDaylightSavingTime right)
        {
            // ReferenceEquals avoids calling the overloaded operator again; two nulls are equal,
            // while null and an object are not.
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpDaylightSavingTime left, OpDaylightSavingTime right)
        {
            if (ReferenceEquals(left, null)) return !ReferenceEquals(right, null);
            // Mirrors ==: a null left side is unequal exactly when the right side is an object.
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashes the same single id that Equals compares, so objects equal by id share a hash
            // code, as dictionaries and hash sets require.
            return this.IdDaylightSaving.GetHashCode();
        }
        #endregion
    }
}
