/*
 * Wraps a DB_ACTOR_GROUP row as a change-tracked business object whose setters mark OpState
 * Modified only on a real change. ConvertList wraps rows in order and batch-loads each group's
 * Distributor, and its Descr where ID_DESCR is set, with one provider call per reference type.
 * Equality, hashing and the == and != operators all rest on IdActorGroup, so groups can serve as
 * dictionary keys and compare equal without reference identity. Sorting and display use NAME.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable()]
    [DataContract()]
    public class OpActorGroup:DB_ACTOR_GROUP, IComparable, IEquatable<OpActorGroup>, IOpChangeState, IReferenceType, IOpDescription
    {
        [DataMember()] private OpDistributor _Distributor;
        [DataMember()] private OpDescr _Descr;

        #region DB_ACTOR_GROUP Properties
        new public int IdActorGroup
        {
            get { return base.ID_ACTOR_GROUP; }
            // Unlike OpActor, the column is written before OpState is set, but the effect is the
            // same: an equal value leaves the state alone.
            set { if (!value.Equals(base.ID_ACTOR_GROUP)) { base.ID_ACTOR_GROUP = value; this.OpState = OpChangeState.Modified; } }
        }
        new public string Name
        {
            get { return base.NAME; }
            set { if (value != base.NAME) { base.NAME = value; this.OpState = OpChangeState.Modified; } }
        }

        new public bool BuiltIn
        {
            get { return base.BUILT_IN; }
            set { if (value.Equals(base.BUILT_IN) == false) { base.BUILT_IN = value; this.OpState = OpChangeState.Modified; } }
        }
        new public int IdDistributor
        {
            get { return base.ID_DISTRIBUTOR; }
            set { if (value.Equals(base.ID_DISTRIBUTOR) == false) { base.ID_DISTRIBUTOR = value; this.OpState = OpChangeState.Modified; } }
        }
        new public long? IdDescr
        {
            get { return base.ID_DESCR; }
            // Nullable equality treats null and null as equal, so clearing an already empty
            // IdDescr does not mark the group Modified.
            set { if (value.Equals(base.ID_DESCR) == false) { base.ID_DESCR = value; this.OpState = OpChangeState.Modified; } }
        }
        #endregion

        public OpDistributor Distributor
        {
            get { return this._Distributor; }
            // Writes ID_DISTRIBUTOR directly, bypassing OpState; a null distributor resets the id
            // to 0.
            set { this._Distributor = value; base.ID_DISTRIBUTOR = (value == null ? 0 : value.ID_DISTRIBUTOR); }
        }
        public OpDescr Descr
        {
            get { return this._Descr; }
            // Stores ID_DESCR as long? without narrowing it.
            set { this._Descr = value; base.ID_DESCR = (value == null ? (long?)null : value.ID_DESCR); }
        }

        [DataMember()]
        public OpChangeState OpState { get; set; }

        public OpActorGroup() : base()
        {
            this.OpState = OpChangeState.New;
        }
        public OpActorGroup(DB_ACTOR_GROUP clone)
            : base(clone)
        {
            this.OpState = OpChangeState.Loaded;
        }
        
        public override string ToString()
        {
            return GetDescription();
        }

        public static System.Collections.Generic.List<OpActorGroup> ConvertList(DB_ACTOR_GROUP[] db_objects, IDataProvider dataProvider)
        {
            // Defaults to loading navigation properties.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static System.Collections.Generic.List<OpActorGroup> ConvertList(DB_ACTOR_GROUP[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            System.Collections.Generic.List<OpActorGroup> ret = new List<OpActorGroup>(db_objects.Length);
            db_objects.ToList().ForEach(delegate(DB_ACTOR_GROUP db_object)
                {
                    ret.Add(new OpActorGroup(db_object));
                });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            // LoadCustomData runs whether or not navigation properties were loaded.
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        public static void LoadNavigationProperties(ref System.Collections.Generic.List<OpActorGroup> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                System.Collections.Generic.Dictionary<int, OpDistributor> refDistributor = dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray()).ToDictionary(l => l.ID_DISTRIBUTOR);
                // Only non-null ID_DESCR values are requested. If no group in the list has a
                // description, the provider receives an empty array.
                System.Collections.Generic.Dictionary<long, OpDescr> refDescr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR != null).Select(l => l.ID_DESCR.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DESCR);

                foreach (OpActorGroup obj in list)
                {
                    obj.Distributor = refDistributor.TryGetValue(obj.ID_DISTRIBUTOR);
                    // A group without ID_DESCR keeps its Descr as it was instead of having it set
                    // to null.
                    if (obj.ID_DESCR != null) obj.Descr = refDescr.TryGetValue(obj.ID_DESCR.Value);
                }
            }
        }

        private static void LoadCustomData(ref System.Collections.Generic.List<OpActorGroup> list, IDataProvider dataProvider)
        {
            
        }

        #region IReferenceType
        /// <summary>
        /// Only Distributor is deep-copied, and only when includeNavigationProperties is set and
        /// the source has one; the remaining flags are passed on to it. The scalar copy then
        /// overwrites ID_DISTRIBUTOR with the source id. OpState is taken from the source last, so
        /// the tracking setters do not leave this copy marked Modified.
        /// </summary>
        public void Copy(OpActorGroup toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null) return;

            if (includeNavigationProperties)
            {
                if (toCopy.Distributor != null)
                {
                    this.Distributor = new OpDistributor();
                    this.Distributor.Copy(toCopy.Distributor, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                }
                
            }

            this.IdActorGroup = toCopy.IdActorGroup;
            this.Name = toCopy.Name;
            this.BuiltIn = toCopy.BuiltIn;
            this.IdDistributor = toCopy.IdDistributor;
            this.IdDescr = toCopy.IdDescr;
            // Descr is not copied. A Descr already held here is dropped when its id no longer
            // matches the copied IdDescr: Descr 5 with IdDescr now 9 is cleared, and a null
            // IdDescr clears it too.
            if (this._Descr != null && this._Descr.ID_DESCR != this.IdDescr)
                this._Descr = null;
            this.OpState = toCopy.OpState;
        }
        #endregion

        #region IComparable
        /// <summary>
        /// Groups compare by the culture-sensitive order of their NAME text. A group whose NAME is
        /// null compares as 0 to every group, and any argument that is not a group, null included,
        /// also gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpActorGroup)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpActorGroup).ToString());
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region IEquatable
        public bool Equals(OpActorGroup other)
        {
            if (other == null) return false;
            return (this.IdActorGroup.Equals(other.IdActorGroup));
        }
        /// <summary>
        /// Arguments that are not groups fall back to the base class's equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpActorGroup)
            {
                return IdActorGroup == ((OpActorGroup)obj).IdActorGroup;
            }
            else
            {
                return base.Equals(obj);
            }
        }
        #endregion

        #region operators
        public static bool operator ==(OpActorGroup left, OpActorGroup right)
        {
            // Null checks use ReferenceEquals because == here would call this operator again and
            // recurse.
            if (ReferenceEquals(left, null))
            {
                if (ReferenceEquals(right, null))
                {
                    return true;
                }

                // Only left side is null.
                return false;
            }
            return left.Equals(right);
        }

        public static bool operator !=(OpActorGroup left, OpActorGroup right)
        {
            if (ReferenceEquals(left, null))
            {
                if (ReferenceEquals(right, null))
                {
                    return false;
                }

                // Only left side is null.
                return true;
            }
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Matches Equals: equal ids give equal hashes.
            return this.IdActorGroup.GetHashCode();
        }

        #endregion

        #region IReferenceType

        public object GetReferenceKey()
        {
            return this.IdActorGroup;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType()
        {
            return LORROTEC.Suite.Common.Enums.ReferenceType.ActorGroup;
        }

        public string GetDescription(CultureInfo cultureInfo = null)
        {
            // Returns NAME as is, which may be null; cultureInfo is not used.
            return this.NAME;
        }

        #endregion

    }
}
