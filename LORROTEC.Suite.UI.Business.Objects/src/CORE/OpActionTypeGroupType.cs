/*
 * Wraps a DB_ACTION_TYPE_GROUP_TYPE row as a business object whose properties read and write the
 * row's columns directly. ConvertList turns an array of rows into wrappers, can resolve each row's
 * description in one batched provider call through LoadNavigationProperties, and then runs the
 * LoadCustomData hook. Identity rests only on IdActionTypeGroupType: equality, the == and !=
 * operators and the hash code all use it, while sorting goes by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpActionTypeGroupType : DB_ACTION_TYPE_GROUP_TYPE, IComparable, IEquatable<OpActionTypeGroupType>, IOpChangeState
    {
        #region properties
        public Int32 IdActionTypeGroupType { get { return this.ID_ACTION_TYPE_GROUP_TYPE; } set { this.ID_ACTION_TYPE_GROUP_TYPE = value; } }
	    public String Name { get { return this.NAME; } set { this.NAME = value; } }
	    public Nullable<Int64> IdDescr { get { return this.ID_DESCR; } set { this.ID_DESCR = value; } }
        [DataMember]
        private OpDescr _Descr = null;
        public OpDescr Descr 
        {
            get
            {
                return _Descr;
            }
            set
            {
                _Descr = value;
                // Keeps ID_DESCR in step with the attached object, so clearing Descr also clears
                // the stored ID.
                this.ID_DESCR = value == null ? (Int64?)null : value.ID_DESCR;
            }
        }
        [DataMember]
        public LORROTEC.Suite.UI.Business.Objects.OpChangeState OpState { get; set; }
        #endregion
        
        #region constructors
        public OpActionTypeGroupType()
        {
        }
        
        /// <summary>
        /// Builds the wrapper through the base copy constructor; neither constructor here sets
        /// OpState.
        /// </summary>
        public OpActionTypeGroupType(DB_ACTION_TYPE_GROUP_TYPE clone) : base(clone)
        {
        }
        #endregion

        public override string ToString()
        {
            return this.NAME;
        }

        public static List<OpActionTypeGroupType> ConvertList(DB_ACTION_TYPE_GROUP_TYPE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, loadNavigationProperties: true);
        }
        
        public static List<OpActionTypeGroupType> ConvertList(DB_ACTION_TYPE_GROUP_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // Sized to the input; a null array throws here when Length is read.
            List<OpActionTypeGroupType> ret = new List<OpActionTypeGroupType>(db_objects.Length);
            db_objects.ToList().ForEach(delegate(DB_ACTION_TYPE_GROUP_TYPE db_object) { ret.Add(new OpActionTypeGroupType(db_object)); });

            // load the navigation properties
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            
            // load custom data
            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpActionTypeGroupType> list, IDataProvider dataProvider)
        {
            // A null or empty list is left as it is and the provider is not called.
            if (list != null && list.Count > 0)
            {

                // Only distinct, non-null IDs are sent, so rows that share a description cost one
                // lookup.
                var DESCR_IDs = (from l in list where l.ID_DESCR.HasValue select l.ID_DESCR.Value).Distinct().ToArray();

                // ToDictionary throws if the provider returns two descriptions with the same
                // ID_DESCR.
                var DESCR = dataProvider.GetDescr(DESCR_IDs).ToDictionary(l => l.ID_DESCR);

                // load navigation properties into all the objects
                foreach (var v in list)
                {
                    // Rows without ID_DESCR keep whatever Descr they had; for the rest, the Descr
                    // setter also rewrites ID_DESCR from the looked-up value.
                    if (v.ID_DESCR.HasValue) { v.Descr = DESCR.TryGetValue(v.ID_DESCR.Value); }
                }
            }
        }

        /// <summary>
        /// Called by ConvertList after navigation loading; its body is empty, so it leaves the list
        /// unchanged.
        /// </summary>
        private static void LoadCustomData(ref List<OpActionTypeGroupType> list, IDataProvider dataProvider)
        {

        }

        #region IComparable Members

        public int CompareTo(Object obj)
        {
            if (obj is OpActionTypeGroupType)
            {
                // Orders by NAME with culture-sensitive string comparison; a null own name or an
                // argument of another type gives 0, and a non-null name sorts after a null one.
                return (ToString() == null ? 0 : ToString().CompareTo((obj as OpActionTypeGroupType).ToString()));
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region IEquatable<OpActionTypeGroupType> Members

        public bool Equals(OpActionTypeGroupType other)
        {
            if ((object)other == null)
                return false;
            // Only the ID counts, so two objects with the same ID but different names are equal.
            return IdActionTypeGroupType.Equals(other.IdActionTypeGroupType);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpActionTypeGroupType)
            {
                return this.IdActionTypeGroupType == (((OpActionTypeGroupType)obj).IdActionTypeGroupType);
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpActionTypeGroupType left, OpActionTypeGroupType right)
        {
            // Handles a null left operand here, because calling Equals on it would throw.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpActionTypeGroupType left, OpActionTypeGroupType right)
        {
            if (object.ReferenceEquals(left, null))
                return !object.ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashes the same ID that Equals compares, so equal objects share a hash code as
            // dictionaries and sets require.
            return IdActionTypeGroupType.GetHashCode();
        }

        #endregion

    }
}
