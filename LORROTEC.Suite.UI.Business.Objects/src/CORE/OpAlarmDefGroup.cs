/*
 * Represents one link between an alarm definition and an alarm group, carrying a transmission type
 * plus a confirmation level and timeout, and tracks whether the link is new, loaded or modified.
 * The row-copy constructor marks it Loaded and the parameterless one New. The setters for
 * transmission type, confirm level and confirm timeout move any link that is not New or Delete to
 * Modified. LoadNavigationProperties fetches definitions, groups and transmission types in one
 * batch each, then restores the saved state, because assigning the transmission type goes through
 * a state-changing setter. Equality uses the pair of definition and group ids.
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
    public class OpAlarmDefGroup : DB_ALARM_DEF_GROUP, IComparable, IEquatable<OpAlarmDefGroup>, IOpChangeState
    {
        #region Constructors
        public OpAlarmDefGroup()
        {
            this.OpState = OpChangeState.New;
        }

        public OpAlarmDefGroup(DB_ALARM_DEF_GROUP clone)
            : base(clone)
        {
            this.OpState = OpChangeState.Loaded;
        }

        /// <summary>
        /// Built only from IdAlarmDef, so id 42 gives "AlarmDefGroup [42]" and links from one
        /// definition to different groups produce the same text.
        /// </summary>
        public override string ToString()
        {

            return "AlarmDefGroup [" + IdAlarmDef.ToString() + "]";
        }
        #endregion
        #region Variables
        [DataMember] private OpAlarmDef _AlarmDef;

        [DataMember] private OpAlarmGroup _AlarmGroup;

        [DataMember] private OpTransmissionType _TransmissionType;

        #endregion

        #region Properties
        public long IdAlarmDef
        {
            get { return ID_ALARM_DEF; }
            set { ID_ALARM_DEF = value; }
        }

        public int IdAlarmGroup
        {
            get { return ID_ALARM_GROUP; }
            set { ID_ALARM_GROUP = value; }
        }
        /// <summary>
        /// Copies the current value into OldIdTransmissionType before each write, even when the
        /// value does not change. Example: setting a Loaded link with type 2 to 5 gives Old 2 and
        /// state Modified; then setting 7 gives Old 5, so only the value just before the last write
        /// is kept. New and Delete states are never overwritten.
        /// </summary>
        public int IdTransmissionType
        {
            get { return ID_TRANSMISSION_TYPE; }
            set
            {
                OldIdTransmissionType = ID_TRANSMISSION_TYPE;
                ID_TRANSMISSION_TYPE = value;
                if (this.OpState != OpChangeState.New && this.OpState != OpChangeState.Delete)
                {
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        public int ConfirmLevel
        {
            get { return CONFIRM_LEVEL; }
            set
            {
                CONFIRM_LEVEL = value;
                if (this.OpState != OpChangeState.New && this.OpState != OpChangeState.Delete)
                {
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        public int ConfirmTimeout
        {
            get { return CONFIRM_TIMEOUT; }
            set
            {
                CONFIRM_TIMEOUT = value;
                if (this.OpState != OpChangeState.New && this.OpState != OpChangeState.Delete)
                {
                    this.OpState = OpChangeState.Modified;
                }
            }
        }

        /// <summary>
        /// Writes ID_ALARM_DEF directly, so assigning a definition leaves OpState unchanged;
        /// AlarmGroup goes through IdAlarmGroup, which has no state logic either.
        /// </summary>
        public OpAlarmDef AlarmDef
        {
            get { return _AlarmDef; }
            set
            {
                _AlarmDef = value;
                ID_ALARM_DEF = value == null ? 0 : value.ID_ALARM_DEF;
            }
        }

        public OpAlarmGroup AlarmGroup
        {
            get { return _AlarmGroup; }
            set
            {
                _AlarmGroup = value;
                IdAlarmGroup = value == null ? 0 : value.IdAlarmGroup;
            }
        }

        /// <summary>
        /// Unlike the other two, this setter goes through IdTransmissionType, so a null type writes
        /// 0 and, on a Loaded link, sets the state to Modified and overwrites
        /// OldIdTransmissionType.
        /// </summary>
        public OpTransmissionType TransmissionType
        {
            get { return _TransmissionType; }
            set
            {
                _TransmissionType = value;
                IdTransmissionType = value == null ? 0 : value.IdTransmissionType;
            }
        }
        [DataMember]
        public OpChangeState OpState { get; set; }

        [DataMember]
        public int OldIdTransmissionType { get; set; }

        #endregion


        #region LoadDataMethods
        public static List<OpAlarmDefGroup> ConvertList(DB_ALARM_DEF_GROUP[] db_objects,
           IDataProvider dataProvider)
        {
           return ConvertList(db_objects, dataProvider, true);
        }
        /// <summary>
        /// Each row is wrapped as Loaded before related objects are attached; a null array throws
        /// on Length.
        /// </summary>
        public static List<OpAlarmDefGroup> ConvertList(DB_ALARM_DEF_GROUP[] db_objects,
           IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpAlarmDefGroup> ret = new List<OpAlarmDefGroup>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpAlarmDefGroup(db_object)));
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        /// <summary>
        /// Makes three provider calls with the distinct keys of the whole list and keys each result
        /// by id; ToDictionary throws if a provider returns a duplicate key. A null or empty list
        /// does nothing.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpAlarmDefGroup> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Only the definition-id filter is set, with showDisabled true, refresh on and
                // Serializable isolation; every other filter is null.
                var alarmDefs = dataProvider.GetAlarmDefFilter(showDisabled:true,showConfirmableOnly:false, iDs_ALARM_DEF:list.Select(l => l.ID_ALARM_DEF).Distinct().ToArray(),
                                                         iD_ALARM_DEFs: null, serial_Nbrs: null, iD_METERs: null, 
                                                         iD_LOCATIONs: null, iD_ALARM_TYPEs: null, iD_DATA_TYPE_ALARMs: null, 
                                                         iD_DATA_TYPE_CONFIGs: null, systemAlarmValue: null, 
                                                         SystemAlarmValObj: null, isEnabled: null, 
                                                         cHECK_LAST_ALARM: null, suspensionTime: null, 
                                                         isConfirmable: null, iD_ALARM_TEXT: null, 
                                                         iD_ALARM_DATA: null, refresh: true, isolationLevel: IsolationLevel.Serializable).ToDictionary(l => l.ID_ALARM_DEF);
                var alarmGroups = dataProvider.GetAlarmGroupFilter(
                                                                 showDisabled: true,
                                                                 showConfirmableOnly: false,
                                                                 iD_GROUPs: list.Select(l => l.ID_ALARM_GROUP).Distinct().ToArray(),
                                                              
                                                                 iD_LOCATIONs: new int[0],
                                                                 iD_METER: null,
                                                                 refresh: true,
                                                                 isolationLevel: IsolationLevel.Serializable).ToDictionary(l => l.ID_ALARM_GROUP);
                var transmissionTypes = dataProvider.GetTransmissionType(list.Select(l => l.ID_TRANSMISSION_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_TRANSMISSION_TYPE);

                foreach (OpAlarmDefGroup alarmDefGroup in list)
                {
                    // The state is saved first and put back after the assignments. Example: a
                    // Loaded link with transmission type 3 becomes Modified, with
                    // OldIdTransmissionType 3, through the TransmissionType setter, and is then
                    // returned to Loaded; OldIdTransmissionType stays 3.
                    OpChangeState val = alarmDefGroup.OpState;
                     alarmDefGroup.AlarmDef = alarmDefs.TryGetValue(alarmDefGroup.IdAlarmDef);
                     alarmDefGroup.AlarmGroup = alarmGroups.TryGetValue(alarmDefGroup.ID_ALARM_GROUP);
                     alarmDefGroup.TransmissionType = transmissionTypes.TryGetValue(alarmDefGroup.ID_TRANSMISSION_TYPE);
                    alarmDefGroup.OpState = val;
                }
            }
        }

        private static void LoadCustomData(ref List<OpAlarmDefGroup> list, IDataProvider dataProvider)
        {

        }
        #endregion

        #region IComparable Members
        /// <summary>
        /// Compares ToString texts, which hold only the definition id, so the order is textual:
        /// "AlarmDefGroup [10]" sorts before "AlarmDefGroup [9]". Links of one definition compare
        /// as 0 whatever their group, and an argument that is not an OpAlarmDefGroup also gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpAlarmDefGroup)
            {
                if (ToString() != null)
                    return ToString().CompareTo(((OpAlarmDefGroup)obj).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }

        #endregion
        #region IEquatable Members
        /// <summary>
        /// Both IdAlarmDef and IdAlarmGroup must match. The null test uses the overloaded ==, which
        /// ends in its ReferenceEquals branch.
        /// </summary>
        public bool Equals(OpAlarmDefGroup other)
        {
            if (other == (OpAlarmDefGroup)null)
            {
                return false;
            }
            if (this.IdAlarmDef.Equals(other.IdAlarmDef))
                return this.IdAlarmGroup.Equals(other.IdAlarmGroup);
            return false;
        }

        #endregion
        #region Overrides
        public override bool Equals(object obj)
        {
            if (obj is OpAlarmDefGroup)
            {
                return (IdAlarmDef == ((OpAlarmDefGroup)obj).IdAlarmDef && IdAlarmGroup == ((OpAlarmDefGroup)obj).IdAlarmGroup);
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Two nulls are equal and a null never equals an instance; otherwise the pair of ids
        /// decides.
        /// </summary>
        public static bool operator ==(OpAlarmDefGroup left, OpAlarmDefGroup right)
        {
            if (ReferenceEquals(left, null))
            {
                return (ReferenceEquals(right, null));
            }
            else
            {
                return (left.Equals(right));
            }
        }

        public static bool operator !=(OpAlarmDefGroup left, OpAlarmDefGroup right)
        {
            if (ReferenceEquals(left, null))
            {
                return (!ReferenceEquals(right, null));
            }
            else
            {
                return (!left.Equals(right));
            }
        }

        /// <summary>
        /// Uses only IdAlarmDef, which equal links always share, so hashing agrees with Equals;
        /// links from one definition to several groups share a hash value.
        /// </summary>
        public override int GetHashCode()
        {
            return IdAlarmDef.GetHashCode();
        }
        #endregion
    }
}
