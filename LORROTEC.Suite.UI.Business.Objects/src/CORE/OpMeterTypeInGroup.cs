/*
 * Represents one link between a meter type group and a meter type, stored as the pair of ids from
 * the underlying row. ConvertList copies each row into a new object marked Loaded. When asked, it
 * then fetches the referenced meter types in one provider call for the distinct meter type ids and
 * attaches them. The MeterTypeGroup and MeterType setters keep the id columns in step with the
 * objects assigned to them. Equality and the == and != operators compare both ids, while CompareTo
 * orders by ToString text, which carries only the group id.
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
    #region CLASS OpMeterTypeInGroup

    /// <summary>
    /// User Defined Class
    /// </summary>
    /// 
    [Serializable]
    [DataContract]
    public class OpMeterTypeInGroup : DB_METER_TYPE_IN_GROUP, IComparable, IEquatable<OpMeterTypeInGroup>, IOpChangeState
    {
        #region Identificators

        /// <summary>
        /// Part of the link key. Equality uses this id together with IdMeterType; hashing uses only this id.
        /// </summary>
        public int IdMeterTypeGroup
        {
            get { return ID_METER_TYPE_GROUP; }
            set { ID_METER_TYPE_GROUP = value; }

        }
        public int IdMeterType
        {
            get { return ID_METER_TYPE; }
            set { ID_METER_TYPE = value; }
        }
        #endregion // Identificators

        #region References
        [DataMember]
        private OpMeterTypeGroup _MeterTypeGroup;
        public OpMeterTypeGroup MeterTypeGroup
        {
            get
            {
                return _MeterTypeGroup;
            }
            set
            {
                // Assigning null resets ID_METER_TYPE_GROUP to 0, so clearing the reference also
                // clears that half of the key and changes both Equals and the hash code.
                _MeterTypeGroup = value;
                ID_METER_TYPE_GROUP = (value == null) ? 0 : value.ID_METER_TYPE_GROUP;
            }
        }
        [DataMember]
        private OpMeterType _MeterType;
        public OpMeterType MeterType
        {
            get
            {
                return _MeterType;
            }
            set
            {
                // Same rule as the group reference: null sets ID_METER_TYPE to 0, which also
                // changes Equals for this link.
                _MeterType = value;
                ID_METER_TYPE = (value == null) ? 0 : value.ID_METER_TYPE;
            }
        }
        #endregion // References

        #region OpChangeStates
        [DataMember]
        public OpChangeState OpState
        {
            get;
            set;
        }
        #endregion // OpState

        #region Constructors

        public OpMeterTypeInGroup()
            : base()
        {
            // Objects built from scratch start as New, and those copied from a row start as
            // Loaded, so the two construction paths differ in OpState.
            OpState = OpChangeState.New;
        }

        public OpMeterTypeInGroup(DB_METER_TYPE_IN_GROUP clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion // Constructors

        #region ToString

        public override string ToString()
        {
            // Only the group id appears. Two links in group 3, to meter types 7 and 8, both give
            // "MeterTypeInGroup [3]", and CompareTo returns 0 for them.
            return "MeterTypeInGroup [" + IdMeterTypeGroup.ToString() + "]";
        }

        #endregion

        #region Convert DB Objects

        public static List<OpMeterTypeInGroup> ConvertList(DB_METER_TYPE_IN_GROUP[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpMeterTypeInGroup> ConvertList(DB_METER_TYPE_IN_GROUP[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties)
        {
            // A null array throws here, and an empty one gives an empty list.
            List<OpMeterTypeInGroup> ret = new List<OpMeterTypeInGroup>(db_objects.Length);

            db_objects.ToList().ForEach(delegate(DB_METER_TYPE_IN_GROUP db_object)
            {
                ret.Add(new OpMeterTypeInGroup(db_object));
            });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        #endregion

        #region Load Navigation Properties

        public static void LoadNavigationProperties(ref List<OpMeterTypeInGroup> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Collects the distinct meter type ids, makes one provider call for them and
                // indexes the result by id. For links with meter type ids 7, 7 and 9, the provider
                // is asked for 7 and 9 only. ToDictionary throws if the provider returns two meter
                // types with the same id.
                Dictionary<int, OpMeterType> m_ret_dict = dataProvider.GetMeterType((from l in list
                                                                                     select l.ID_METER_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_METER_TYPE);
                foreach (OpMeterTypeInGroup item in list)
                {
                    // The MeterType setter copies the id back from the object it is given. If the
                    // lookup yields null, the setter sets ID_METER_TYPE to 0, and the link loses
                    // its meter type id.
                    item.MeterType = m_ret_dict.TryGetValue(item.ID_METER_TYPE);
                }
            }
        }

        #endregion

        #region Load Custom Data

        private static void LoadCustomData(ref List<OpMeterTypeInGroup> list, IDataProvider dataProvider)
        {
        }
        #endregion

        #region Comparable

        public int CompareTo(Object obj)
        {
            if (obj is OpMeterTypeInGroup)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpMeterTypeInGroup).ToString());
                }
                else return 0;
            }

            return 0;
        }

        #endregion

        #region Equatable

        /// <summary>
        /// Compares IdMeterTypeGroup and IdMeterType. Links to different meter types in the same
        /// group are treated as distinct.
        /// </summary>
        public bool Equals(OpMeterTypeInGroup other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            return this.IdMeterTypeGroup.Equals(other.IdMeterTypeGroup) && this.IdMeterType.Equals(other.IdMeterType);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpMeterTypeInGroup)
            {
                return this.IdMeterTypeGroup == (obj as OpMeterTypeInGroup).IdMeterTypeGroup && this.IdMeterType == (obj as OpMeterTypeInGroup).IdMeterType;
            }

            // Objects of other types fall back to the base row type's Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpMeterTypeInGroup left, OpMeterTypeInGroup right)
        {
            // A null left side is handled without calling Equals: null == null is true, and null
            // == link is false.
            if (object.ReferenceEquals(left, null))
            {
                return object.ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpMeterTypeInGroup left, OpMeterTypeInGroup right)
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
    }
    #endregion // CLASS OpMeterTypeInGroup
}
