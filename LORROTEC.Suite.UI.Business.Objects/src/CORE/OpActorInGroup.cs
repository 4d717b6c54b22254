/*
 * Represents one membership link between an actor and an actor group as a change-tracked object
 * over a DB_ACTOR_IN_GROUP row. The pair of ids is the identity: Equals, the operators and
 * GetHashCode all combine IdActor and IdActorGroup. ConvertList wraps rows and, by default,
 * fetches the referenced groups and actors in two batched provider calls. It attaches them through
 * setters that keep the id columns in step without touching OpState.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable()]
    [DataContract()]
    public class OpActorInGroup:DB_ACTOR_IN_GROUP, IComparable, IEquatable<OpActorInGroup>, IOpChangeState
    {
        /// <summary>
        /// Both references travel with the link in DataContract payloads.
        /// </summary>
        [DataMember()] private OpActor _Actor;
        [DataMember()] private OpActorGroup _ActorGroup;

        #region DB_ACTOR_IN_GROUP Properties

        new public int IdActor
        {
            get { return base.ID_ACTOR; }
            set { if (value.Equals(base.ID_ACTOR) == false) { base.ID_ACTOR = value; this.OpState = OpChangeState.Modified; } }
        }
        new public int IdActorGroup
        {
            get { return base.ID_ACTOR_GROUP; }
            set { if (value.Equals(base.ID_ACTOR_GROUP) == false) { base.ID_ACTOR_GROUP = value; this.OpState = OpChangeState.Modified; } }
        }
        #endregion

        public OpActor Actor
        {
            get { return this._Actor; }
            // Writes the column directly, so attaching a loaded actor keeps OpState unchanged;
            // null resets ID_ACTOR to 0.
            set { this._Actor = value; base.ID_ACTOR = (value == null ? 0 : value.ID_ACTOR); }
        }
        public OpActorGroup ActorGroup
        {
            get { return this._ActorGroup; }
            // Same rule as Actor: the group id follows the assigned group, or becomes 0 for null,
            // without changing OpState.
            set { this._ActorGroup = value; base.ID_ACTOR_GROUP = (value == null ? 0 : value.ID_ACTOR_GROUP); }
        }

        [DataMember()]
        public OpChangeState OpState { get; set; }

        public OpActorInGroup():base()
        {
            this.OpState = OpChangeState.New;
        }
        public OpActorInGroup(DB_ACTOR_IN_GROUP clone)
            : base(clone)
        {
            this.OpState = OpChangeState.Loaded;
        }
        
        public override string ToString()
        {
            // Shows only IdActor, so links of one actor to different groups print the same text.
            return "ActorInGroup [" + this.IdActor.ToString() + "]";
        }

        public static System.Collections.Generic.List<OpActorInGroup> ConvertList(DB_ACTOR_IN_GROUP[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        public static System.Collections.Generic.List<OpActorInGroup> ConvertList(DB_ACTOR_IN_GROUP[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            System.Collections.Generic.List<OpActorInGroup> ret = new System.Collections.Generic.List<OpActorInGroup>(db_objects.Length);
            db_objects.ToList().ForEach(delegate(DB_ACTOR_IN_GROUP db_object)
                {
                    ret.Add(new OpActorInGroup(db_object));
                });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        public static void LoadNavigationProperties(ref System.Collections.Generic.List<OpActorInGroup> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Each id kind is deduplicated before the request: 10 links covering 3 actors in 2
                // groups request 3 actors and 2 groups. ToDictionary throws if the provider
                // returns the same id twice.
                System.Collections.Generic.Dictionary<int, OpActorGroup> refActorGroup = dataProvider.GetActorGroup(list.Select(l => l.ID_ACTOR_GROUP).Distinct().ToArray()).ToDictionary(l => l.ID_ACTOR_GROUP);
                System.Collections.Generic.Dictionary<int, OpActor> refActor = dataProvider.GetActor(list.Select(l => l.ID_ACTOR).Distinct().ToArray()).ToDictionary(l => l.ID_ACTOR);

                foreach (OpActorInGroup obj in list)
                {
                    obj.ActorGroup = refActorGroup.TryGetValue(obj.ID_ACTOR_GROUP);
                    obj.Actor = refActor.TryGetValue(obj.ID_ACTOR);
                }
            }
        }

        private static void LoadCustomData(ref System.Collections.Generic.List<OpActorInGroup> list, IDataProvider dataProvider)
        {
            
        }

        #region IComparable
        /// <summary>
        /// Ordering uses the ToString text, so it compares IdActor as a string, not as a number:
        /// "ActorInGroup [10]" sorts before "ActorInGroup [9]". Arguments that are not links
        /// compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpActorInGroup)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpActorInGroup).ToString());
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
        public bool Equals(OpActorInGroup other)
        {
            if (other == null) return false;
            // Both ids must match; a link of actor 3 to group 5 differs from one of actor 3 to
            // group 6.
            return this.IdActor.Equals(other.IdActor) ? this.IdActorGroup.Equals(other.IdActorGroup) : false;
        }
        public override bool Equals(object obj)
        {
            if (obj is OpActorInGroup)
            {
                return IdActor == ((OpActorInGroup)obj).IdActor && IdActorGroup == ((OpActorInGroup)obj).IdActorGroup;
            }
            else
            {
                return base.Equals(obj);
            }
        }
        #endregion

        #region operators
        public static bool operator ==(OpActorInGroup left, OpActorInGroup right)
        {
            // ReferenceEquals avoids recursing into this operator while testing for null.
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

        public static bool operator !=(OpActorInGroup left, OpActorInGroup right)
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
            // XOR of the two ids keeps the hash consistent with Equals, though swapped pairs
            // collide: actor 3 in group 5 and actor 5 in group 3 both hash to 6.
            return this.IdActor.GetHashCode() ^ this.IdActorGroup.GetHashCode();
        }

        #endregion

    }
}
