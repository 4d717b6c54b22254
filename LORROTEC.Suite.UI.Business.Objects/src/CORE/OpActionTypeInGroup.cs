/*
 * Wraps a DB_ACTION_TYPE_IN_GROUP row that links an action type, referenced by name, to an action
 * type group referenced by ID. Setting the ID or name properties marks the object Modified, a new
 * object starts as New, and one built from a row starts as Loaded. ConvertList wraps an array of
 * rows. LoadNavigationProperties then fetches the referenced action types and groups in batched
 * provider calls and attaches them, and the empty LoadCustomData hook runs last. Two links are
 * equal only when both the group ID and the action type name match.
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
    public class OpActionTypeInGroup : DB_ACTION_TYPE_IN_GROUP, IComparable, IEquatable<OpActionTypeInGroup>, IOpChangeState
    {
        #region properties
        /// <summary>
        /// Both this setter and the ActionTypeName setter mark the object Modified on every
        /// assignment, even when the value does not change.
        /// </summary>
        public Int32 IdActionTypeGroup { get { return this.ID_ACTION_TYPE_GROUP; } set { this.ID_ACTION_TYPE_GROUP = value; OpState = OpChangeState.Modified; } }
	    public String ActionTypeName { get { return this.ACTION_TYPE_NAME; } set { this.ACTION_TYPE_NAME = value; OpState = OpChangeState.Modified; } }
        
        private OpActionTypeGroup _ActionTypeGroup = null;
        public OpActionTypeGroup ActionTypeGroup
        {
            get {    return _ActionTypeGroup;  }
            set
            {
                 _ActionTypeGroup = value;
                 // Writes the column directly rather than through IdActionTypeGroup, so attaching
                 // a group leaves OpState alone; a null group stores 0.
                 this.ID_ACTION_TYPE_GROUP = value == null ? 0 : value.ID_ACTION_TYPE_GROUP;
            }
        }
        
        private OpActionType _ActionType = null;
        public OpActionType ActionType
        {
            get {    return _ActionType; }
            set
            {
                 _ActionType = value;
                 // Works the same way for the name: a null action type stores an empty name, and
                 // OpState is not changed.
                 this.ACTION_TYPE_NAME = value == null ? "" : value.NAME;
            }
        }
        [DataMember]
        public LORROTEC.Suite.UI.Business.Objects.OpChangeState OpState { get; set; }
        #endregion

        #region constructors
        
        public OpActionTypeInGroup() 
        { 
            // A link created in code starts as New.
            this.OpState = OpChangeState.New;
        }
        
        public OpActionTypeInGroup(DB_ACTION_TYPE_IN_GROUP clone)
            : base(clone) 
        {
            // A link built from a database row starts as Loaded.
            this.OpState = OpChangeState.Loaded;
        }

        #endregion

        public override string ToString()
        {
            return this.ACTION_TYPE_NAME;
        }

        public static List<OpActionTypeInGroup> ConvertList(DB_ACTION_TYPE_IN_GROUP[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, loadNavigationProperties: true);
        }
        
        public static List<OpActionTypeInGroup> ConvertList(DB_ACTION_TYPE_IN_GROUP[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // Sized to the input; a null array throws here when Length is read.
            List<OpActionTypeInGroup> ret = new List<OpActionTypeInGroup>(db_objects.Length);
            db_objects.ToList().ForEach(delegate(DB_ACTION_TYPE_IN_GROUP db_object) { ret.Add(new OpActionTypeInGroup(db_object)); });

            // load the navigation properties
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            
            // load custom data
            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpActionTypeInGroup> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
               // Distinct names, so each action type is looked for once.
               var ActionTypeNames = (from l in list select l.ACTION_TYPE_NAME).Distinct().ToArray();
               
                // Fetches action types through the filter call and keeps only those whose NAME
                // occurs in the list. Repeated names are dropped before the results are keyed by
                // NAME, because ToDictionary throws on a duplicate key.
                var ACTION_TYPE = dataProvider.GetActionTypeFilter(true, false, null, null, null, null, null).Where(a => ActionTypeNames.Contains(a.NAME)).Distinct(q => q.NAME).ToDictionary(l => l.NAME);
                // All distinct group IDs go to the provider in one call, and the results are keyed
                // by ID_ACTION_TYPE_GROUP.
                var ACTION_TYPE_GRP = dataProvider.GetActionTypeGroup((from l in list select l.ID_ACTION_TYPE_GROUP).Distinct().ToArray()).ToDictionary(l => l.ID_ACTION_TYPE_GROUP);

                // load navigation properties into all the objects
                foreach (OpActionTypeInGroup v in list)
                {
                	// Both properties are assigned for every row. Because they go through the
                	// setters, the columns stay aligned with the looked-up objects and OpState
                	// stays Loaded.
                	v.ActionType = ACTION_TYPE.TryGetValue(v.ACTION_TYPE_NAME);
                    v.ActionTypeGroup = ACTION_TYPE_GRP.TryGetValue(v.ID_ACTION_TYPE_GROUP);
                }
            }
        }

        /// <summary>
        /// Called by ConvertList after navigation loading; its body is empty, so it leaves the list
        /// unchanged.
        /// </summary>
        private static void LoadCustomData(ref List<OpActionTypeInGroup> list, IDataProvider dataProvider)
        {

        }

        #region IComparable Members

        public int CompareTo(Object obj)
        {
            if (obj is OpActionTypeInGroup)
            {
                // Orders by ACTION_TYPE_NAME through ToString; a null own name or an argument of
                // another type gives 0.
                return (ToString() == null ? 0 : ToString().CompareTo((obj as OpActionTypeInGroup).ToString()));
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region IEquatable<OpActionTypeInGroup> Members

        public bool Equals(OpActionTypeInGroup other)
        {
            if ((object)other == null)
                return false;
            // Composite key: for example, (5, Read) and (5, Write) are different links.
            return IdActionTypeGroup.Equals(other.IdActionTypeGroup) && ActionTypeName.Equals(other.ActionTypeName);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpActionTypeInGroup)
            {
                // The string == operator compares the names ordinally.
                return this.IdActionTypeGroup == ((OpActionTypeInGroup)obj).IdActionTypeGroup && this.ActionTypeName == (((OpActionTypeInGroup)obj).ActionTypeName);
            }
            else
            {
                // Objects of other types fall back to the base row's equality.
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpActionTypeInGroup left, OpActionTypeInGroup right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpActionTypeInGroup left, OpActionTypeInGroup right)
        {
            if (object.ReferenceEquals(left, null))
                return !object.ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashes only the group ID. This stays consistent with Equals because equal links
            // always share that ID, but every link of one group, such as (5, Read) and (5, Write),
            // lands in the same hash bucket.
            return IdActionTypeGroup.GetHashCode();
        }

        #endregion

    }
}
