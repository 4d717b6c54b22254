/*
 * Wraps a meter type group database row as a business object whose identity is its numeric id and
 * whose display text is its name. ConvertList copy-constructs one object per row, then runs the
 * navigation step (optional) and the custom data step over the whole list. Between two groups,
 * Equals, the == and != operators and the hash code use only IdMeterTypeGroup. CompareTo orders by
 * the name text instead, so two groups can sort as equal and still be unequal. The IReferenceType
 * members expose the id as the lookup key and the object itself as the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
#region USING DIRECTIVES

using System.Runtime.Serialization;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;

#endregion

/// <summary>
/// Business Objects namespace
/// </summary>
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    #region CLASS OpMeterTypeGroup

    /// <summary>
    /// User Defined Class
    /// </summary>
    /// 
    [Serializable]
    [DataContract]
    public class OpMeterTypeGroup : DB_METER_TYPE_GROUP, IComparable, IEquatable<OpMeterTypeGroup>, IReferenceType, IOpDescription, IOpChangeState
    {
        #region Identificators

        /// <summary>
        /// Reads and writes the inherited column directly; the setter does not touch OpState.
        /// </summary>
        public int IdMeterTypeGroup
        {
            get { return ID_METER_TYPE_GROUP; }
            set { ID_METER_TYPE_GROUP = value; }
        }

        public String Name
        {
            get { return NAME; }
            set { NAME = value; }
        }

        public String Description
        {
            get { return DESCRIPTION; }
            set { DESCRIPTION = value; }
        }
        /// <summary>
        /// Neither constructor assigns this, so a new or converted group keeps the enum's default
        /// value until a caller sets it.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion // Identificators

        #region Constructors

        public OpMeterTypeGroup()
            : base()
        {
        }

        /// <summary>
        /// Copy-constructs from a row; ConvertList uses this for every element of the input array.
        /// </summary>
        public OpMeterTypeGroup(DB_METER_TYPE_GROUP clone)
            : base(clone)
        {
        }

        #endregion // Constructors

        #region ToString
        /// <summary>
        /// Returns the name through GetDescription, so it is null when NAME is null; CompareTo
        /// works on this text.
        /// </summary>
        public override string ToString()
        {
            return GetDescription();
        }

        #endregion

        #region Convert DB Objects

        public static List<OpMeterTypeGroup> ConvertList(DB_METER_TYPE_GROUP[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpMeterTypeGroup> ConvertList(DB_METER_TYPE_GROUP[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties)
        {
            // Sized to the input length. A null array throws here before anything else runs, while
            // an empty array yields an empty list.
            List<OpMeterTypeGroup> ret = new List<OpMeterTypeGroup>(db_objects.Length);

            db_objects.ToList().ForEach(delegate(DB_METER_TYPE_GROUP db_object)
            {
                ret.Add(new OpMeterTypeGroup(db_object));
            });

            // Passing false skips only the navigation step; the custom data step runs in either
            // case.
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        #endregion

        #region Load Navigation Properties

        public static void LoadNavigationProperties(ref List<OpMeterTypeGroup> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                foreach (OpMeterTypeGroup item in list)
                {
                }
            }
        }

        #endregion

        #region Load Custom Data

        private static void LoadCustomData(ref List<OpMeterTypeGroup> list, IDataProvider dataProvider)
        {
        }

        #endregion

        #region Comparable

        /// <summary>
        /// Orders by name text using the current culture's string comparison. When this name is
        /// null the result is 0. When only the other name is null the result is positive, because
        /// any string compares greater than null. Any object that is not a group compares as 0.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj is OpMeterTypeGroup)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpMeterTypeGroup).ToString());
                }
                else return 0;
            }

            return 0;
        }

        #endregion

        #region Equatable

        public bool Equals(OpMeterTypeGroup other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            // Identity is the id alone: two groups with id 5 and different names are equal.
            return this.IdMeterTypeGroup.Equals(other.IdMeterTypeGroup);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpMeterTypeGroup)
            {
                return this.IdMeterTypeGroup == (obj as OpMeterTypeGroup).IdMeterTypeGroup;
            }

            // Objects of other types fall back to the base row type's Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpMeterTypeGroup left, OpMeterTypeGroup right)
        {
            // Handles a null left side here so that left.Equals is never called on null: null ==
            // null is true, and null == group is false.
            if (object.ReferenceEquals(left, null))
            {
                return object.ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpMeterTypeGroup left, OpMeterTypeGroup right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return !object.ReferenceEquals(right, null);
            }
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return this.IdMeterTypeGroup.GetHashCode();
        }

        #endregion

        #region IReferenceType

        public object GetReferenceKey()
        {
            return IdMeterTypeGroup;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType()
        {
            return LORROTEC.Suite.Common.Enums.ReferenceType.OpMeterTypeGroup;
        }

        #endregion

        #region IOpDescription

        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            return NAME;
        }

        #endregion

    }

    #endregion // CLASS OpMeterTypeGroup
}
