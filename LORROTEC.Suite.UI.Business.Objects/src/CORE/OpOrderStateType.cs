/*
 * Wraps a DB_ORDER_STATE_TYPE row and exposes its ID, name, description ID and description text.
 * Descr holds the related description object, and OpState holds a change state. ConvertList wraps
 * each row, can resolve descriptions through LoadNavigationProperties, and then runs
 * LoadCustomData. Equality and hashing use IdOrderStateType, while ToString and ordering use the
 * name.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpOrderStateType : DB_ORDER_STATE_TYPE, IComparable, IEquatable<OpOrderStateType>, IOpChangeState
    {
        new public Int32 IdOrderStateType { get { return ID_ORDER_STATE_TYPE; } set { ID_ORDER_STATE_TYPE = value; } }
        new public String Name { get { return NAME; } set { NAME = value; } }
        new public Int64? IdDescr { get { return ID_DESCR; } set { ID_DESCR = value; } }
        new public String Description { get { return DESCRIPTION; } set { DESCRIPTION = value; } }

        #region Navigation Properties

        [DataMember]
        private OpDescr _Descr;
        /// <summary>
        /// Keeps ID_DESCR in step with the object; null clears the nullable ID instead of writing
        /// 0.
        /// </summary>
        public OpDescr Descr { get { return _Descr; } set { _Descr = value; ID_DESCR = (value == null) ? new Int64?() : value.ID_DESCR; } }

        #endregion Navigation Properties

        [DataMember]
        public OpChangeState OpState { get; set; }



        public OpOrderStateType()
            : base()
        {

        }

        public OpOrderStateType(DB_ORDER_STATE_TYPE clone)
            : base(clone)
        {

        }

        public override string ToString()
        {
            return this.NAME;
        }

        #region Public Methods

        public static List<OpOrderStateType> ConvertList(DB_ORDER_STATE_TYPE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpOrderStateType> ConvertList(DB_ORDER_STATE_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // A null array throws on Length; an empty one gives an empty list.
            List<OpOrderStateType> ret = new List<OpOrderStateType>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpOrderStateType(db_object)));
            if(loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpOrderStateType> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Only rows that have a description ID are requested, and each ID only once. If no
                // row has one, GetDescr is still called, with an empty array.
                var dictionaryOpDescr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DESCR, l => l);

                foreach (var item in list)
                {
                    // Items with no description ID are skipped, so their Descr keeps whatever it
                    // held. A found Descr rewrites ID_DESCR through the setter.
                    if (item.ID_DESCR.HasValue)
                        item.Descr = dictionaryOpDescr.TryGetValue(item.ID_DESCR.Value);
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        private static void LoadCustomData(ref List<OpOrderStateType> list, IDataProvider dataProvider)
        {

        }

        #endregion Private Methods

        #region IComparable & IEquatable<OpOrderStateType>

        /// <summary>
        /// Sorts by NAME through ToString. A null NAME on this side returns 0. A non-null name
        /// compared against a null one gives a positive result, as string.CompareTo does with null.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpOrderStateType)
            {
                if (ToString() != null)
                    return ToString().CompareTo((obj as OpOrderStateType).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// Equality uses the ID only, so two rows with the same ID but different names are equal.
        /// </summary>
        public bool Equals(OpOrderStateType other)
        {
            if (other == null)
                return false;
            return (IdOrderStateType.Equals(other.IdOrderStateType));
        }

        public override bool Equals(Object obj)
        {
            if (obj is OpOrderStateType)
                return IdOrderStateType == (obj as OpOrderStateType).IdOrderStateType;
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Casting to Object keeps these null checks from calling this operator again.
        /// </summary>
        public static Boolean operator ==(OpOrderStateType left, OpOrderStateType right)
        {
            if ((Object)left == null)
                return (Object)right == null;

            return (left.Equals(right));
        }

        public static Boolean operator !=(OpOrderStateType left, OpOrderStateType right)
        {
            if ((Object)left == null)
                return (Object)right != null;

            return !(left.Equals(right));
        }

        /// <summary>
        /// Matches Equals by hashing IdOrderStateType.
        /// </summary>
        public override int GetHashCode()
        {
            return IdOrderStateType.GetHashCode();
        }

        #endregion IComparable & IEquatable<OpOrderStateType>
    }
}
