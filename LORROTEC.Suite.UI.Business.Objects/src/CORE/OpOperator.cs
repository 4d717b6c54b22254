/*
 * Wraps one operator database row as a business object and links it to its actor, its distributor,
 * extra typed data held in DataList, its notification options, and the activities and roles used
 * for permission checks. ConvertList turns raw rows into objects, then optionally calls
 * LoadNavigationProperties to fetch actors and distributors in one query per kind, and
 * LoadCustomData to fetch the data rows, the depository locations and fresh notification options.
 * Several properties (GUI colour, depository location id, suffix) are not columns but entries in
 * DataList keyed by type id. Equality, hashing and IReferenceType identity all rest on IdOperator
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using LORROTEC.Suite.Data.DB;
using System.Data;
using LORROTEC.Suite.UI.Business.Objects.Custom;
using static LORROTEC.Suite.UI.Business.Objects.Custom.OpMapControl;
using System.Data.SqlTypes;
using LORROTEC.Suite.UI.Business.Objects.Custom.OpResourceControl;
using static LORROTEC.Suite.UI.Business.Objects.Utils;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE {


    /// <summary>
    /// Fields marked DataMember travel with data-contract serialization, while XmlIgnore keeps the
    /// linked objects and most lists out of XML output.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpOperator : LORROTEC.Suite.Data.DB.DB_OPERATOR, IComparable, IReferenceType, IOpDescription, IOpChangeState, IOpDynamic, IOpObject<OpOperatorData> {

        /// <summary>
        /// Backing field for Actor; assign through the property so ID_ACTOR stays in step.
        /// </summary>
        [DataMember]
        OpActor _Actor;
        [DataMember]
        OpDistributor _Distributor;
        [XmlIgnore]
        string _CryptedPassword;
        /// <summary>
        /// Raised only by the NewPassword setter or the NewPasswordSet setter, and lowered only by
        /// the NewPasswordSet setter.
        /// </summary>
        [DataMember]
        bool _NewPasswordSet;


        /// <summary>
        /// Cached location object whose id lives separately in DataList under type 17005; the
        /// DepositoryLocation setter keeps the two in step.
        /// </summary>
        [DataMember]
        private OpLocation _DepositoryLocation;

        [DataMember]
        [XmlIgnore]
        public EmailNotificationOptions EmailNotificationOptions;

        [XmlIgnore]
        [DataMember]
        public SmsNotificationOptions SmsNotificationOptions;

        /// <summary>
        /// Not created by any constructor, so it may be null; HasPermission reads Activities, not
        /// this list.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public List<OpActivity> AllActivities;

        /// <summary>
        /// The list HasPermission searches; each entry may allow or deny an activity, optionally
        /// for one reference value.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public List<OpActivity> Activities;

        /// <summary>
        /// Order matters: DefaultRole returns the first entry.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public List<OpRole> Roles;

        [XmlIgnore]
        [DataMember]
        private Dictionary<string, object> dynamicValues;

        #region ABP fields

        #region DB-Fields

        /// <summary>
        /// These wrappers read and write the inherited column fields directly, so they never touch
        /// the linked objects.
        /// </summary>
        [XmlIgnore]
        public int IdOperator {
            get { return ID_OPERATOR; }
            set { ID_OPERATOR = value; }
        }
        [XmlIgnore]
        public int IdActor {
            get { return ID_ACTOR; }
            set { ID_ACTOR = value; }
        }
        [XmlIgnore]
        public int IdDistributor {
            get { return ID_DISTRIBUTOR; }
            set { ID_DISTRIBUTOR = value; }
        }
        [XmlIgnore]
        public long? SerialNbr {
            get { return SERIAL_NBR; }
            set { SERIAL_NBR = value; }
        }
        [XmlIgnore]
        public string Login {
            get { return LOGIN; }
            set { LOGIN = value; }
        }
        [XmlIgnore]
        public string Password {
            get { return PASSWORD; }
            set { PASSWORD = value; }
        }
        [XmlIgnore]
        public bool IsBlocked {
            get { return IS_BLOCKED; }
            set { IS_BLOCKED = value; }
        }

        [XmlIgnore]
        public string Description {
            get { return DESCRIPTION; }
            set { DESCRIPTION = value; }
        }

        #endregion

        [DataMember]
        public OpChangeState OpState {
            get;
            set;
        }

        /// <summary>
        /// Assigning an actor copies its id into ID_ACTOR, and null writes 0; for example an actor
        /// with ID_ACTOR 42 leaves ID_ACTOR at 42.
        /// </summary>
        public OpActor Actor {
            get { return _Actor; }
            set {
                _Actor = value;
                ID_ACTOR = (value == null) ? 0 : value.ID_ACTOR;
            }
        }

        /// <summary>
        /// Same rule as Actor: the distributor's id is copied into ID_DISTRIBUTOR, or 0 for null.
        /// </summary>
        public OpDistributor Distributor {
            get { return _Distributor; }
            set {
                _Distributor = value;
                ID_DISTRIBUTOR = (value == null) ? 0 : value.ID_DISTRIBUTOR;

            }
        }

        /// <summary>
        /// A null value is ignored and leaves both Password and the flag unchanged; any other value
        /// replaces Password as given and marks the password as newly set.
        /// </summary>
        [XmlIgnore]
        public string NewPassword {
            get { return Password; }
            set {
                if (value != null) {
                    Password = value;
                    _NewPasswordSet = true;
                }
            }
        }
        [XmlIgnore]
        public string CryptedPassword {
            get { return _CryptedPassword; }
        }

        [XmlIgnore]
        public bool NewPasswordSet { get { return _NewPasswordSet; } set { _NewPasswordSet = value; } }

        /// <summary>
        /// Takes the upper-cased first letters of the actor's name and surname, for example Name
        /// "anna" and Surname "kowal" give "AK"; if either is null or empty it falls back to Login.
        /// Actor must be non-null here.
        /// </summary>
        [XmlIgnore]
        public string Initials {
            get {
                if (!String.IsNullOrEmpty(Actor.Name) && !String.IsNullOrEmpty(Actor.Surname)) {
                    return String.Format("{0}{1}", Actor.Name.Substring(0, 1), Actor.Surname.Substring(0, 1)).ToUpper();
                } else {
                    return Login;
                }
            }
        }

        /// <summary>
        /// Stored as the DataList entry of type 17008 rather than as a column, so it reads back as
        /// null until that entry exists.
        /// </summary>
        [XmlIgnore]
        public int? GuiColorInt
        {
            get { return DataList.TryGetNullableValue<int>(17008); }
            set { DataList.SetValue(17008, value); }
        }

        [XmlIgnore]
        public long? IdDepositoryLocation
        {
            get { return DataList.TryGetNullableValue<long>(17005L); }
            set { DataList.SetValue(17005L, value); }
        }

        /// <summary>
        /// Setting a location also writes its IdLocation into DataList, and null clears that id, so
        /// saving DataList keeps the link.
        /// </summary>
        [XmlIgnore]
        public OpLocation DepositoryLocation
        {
            get { return _DepositoryLocation; }
            set
            {
                _DepositoryLocation = value;
                if (value != null)
                    IdDepositoryLocation = value.IdLocation;
                else
                    IdDepositoryLocation = null;
            }
        }

        /// <summary>
        /// Empty or whitespace-only input is stored as null, so "  " and "" both clear the DataList
        /// entry of type 3817.
        /// </summary>
        [XmlIgnore]
        public string Suffix
        {
            get { return DataList.TryGetValue<string>(3817L); }
            set
            {
                if(string.IsNullOrWhiteSpace(value))
                {
                    DataList.SetValue(3817L, null);
                }
                else
                {
                    DataList.SetValue(3817L, value);
                }
            }
        }

        [XmlIgnore]
        public System.Globalization.CultureInfo CurrentCulture { get; set; }

        /// <summary>
        /// Returns the first role in list order, or null when Roles is null or empty.
        /// </summary>
        [XmlIgnore]
        public OpRole DefaultRole
        {
            get
            {
                if (Roles != null && Roles.Count > 0)
                    return Roles[0];

                return null;
            }
        }

        [XmlIgnore]
        [DataMember]
        public OpMapArea Area { get; set; }


        #endregion

        #region ABP properties

        /// <summary>
        /// Same text as ToString, which is GetDescription.
        /// </summary>
        [XmlIgnore]
        public string ComboBoxString { get { return this.ToString(); } }

        #endregion

        #region Constructors

        /// <summary>
        /// A fresh object starts in state New with empty lists and an empty Actor, whose id is
        /// copied into ID_ACTOR by the setter.
        /// </summary>
        public OpOperator() {
            DataList = new OpDataList<OpOperatorData>();
            Activities = new List<OpActivity>();
            Roles = new List<OpRole>();
            Actor = new OpActor();
            EmailNotificationOptions = new EmailNotificationOptions(this);
            SmsNotificationOptions = new SmsNotificationOptions(this);
            DynamicValues = new Dictionary<string, object>();
            this.OpState = OpChangeState.New;
        }

        /// <summary>
        /// Built from a database row, so the state is Loaded; Actor and Distributor stay null until
        /// LoadNavigationProperties fills them.
        /// </summary>
        public OpOperator(LORROTEC.Suite.Data.DB.DB_OPERATOR clone)
            : base(clone) {
            DataList = new OpDataList<OpOperatorData>();
            Activities = new List<OpActivity>();
            Roles = new List<OpRole>();
            EmailNotificationOptions = new EmailNotificationOptions(this);
            SmsNotificationOptions = new SmsNotificationOptions(this);
            DynamicValues = new Dictionary<string, object>();
            OpState = OpChangeState.Loaded;
        }

        /// <summary>
        /// DataList entries are copied into new OpOperatorData objects. The activity and role
        /// lists, notification options and dynamic values are assigned by reference, so the copy
        /// shares those instances with the source.
        /// </summary>
        public OpOperator(OpOperator clone) : base(clone) {

            DataList = new OpDataList<OpOperatorData>();
            if (clone.DataList != null) {
                foreach (var item in clone.DataList) {
                    DataList.Add(new OpOperatorData(item));
                }
            }

            this.Activities = clone.Activities;
            this.AllActivities = clone.AllActivities;
            this.Roles= clone.Roles;
            this.EmailNotificationOptions = clone.EmailNotificationOptions;
            this.SmsNotificationOptions = clone.SmsNotificationOptions;
            this.DynamicValues = clone.DynamicValues;
            // Assigned only when present; going through the setters also re-syncs ID_ACTOR and
            // ID_DISTRIBUTOR from the linked objects.
            if (clone.Actor != null)
                this.Actor = clone.Actor;
            if (clone.Distributor != null)
                this.Distributor = clone.Distributor;

            // DepositoryLocation is not carried over, but its id is, inside the copied DataList.
            this.OpState = clone.OpState;
        }

        #endregion


        /// <summary>
        /// Zeroes the operator id, the id of a deep-copied actor and the IdData of every data row,
        /// while the distributor object is shared with the source. OpState is kept from the source
        /// rather than reset to New.
        /// </summary>
        public OpOperator Clone(IDataProvider dataProvider) {
            OpOperator opClone = new OpOperator(this);
            opClone.IdOperator = 0;
            OpActor actor = new OpActor();
            actor.Copy(this.Actor, true, true, true, true);
            opClone.Actor = actor;
            opClone.Actor.IdActor = 0;
            opClone.Distributor = this.Distributor;

            foreach (var opOperatorData in opClone.DataList) {
                opOperatorData.IdData = 0;
            }

            return opClone;
        }

        /// <summary>
        /// Used by CompareTo and ComboBoxString, so sorting and combo text follow the description
        /// rules.
        /// </summary>
        public override string ToString() {
            return GetDescription();
        }

        /// <summary>
        /// db_objects must be non-null. Navigation properties are loaded before custom data, and
        /// the same flag is passed on so LoadCustomData also decides whether to fetch depository
        /// locations.
        /// </summary>
        public static List<OpOperator> ConvertList(DB_OPERATOR[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, List<long> customDataTypes = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) {
            List<OpOperator> ret = new List<OpOperator>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpOperator(db_object)));


            if (loadNavigationProperties) {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData) {
                LoadCustomData(ref ret, dataProvider, customDataTypes, autoTransaction, transactionLevel, commandTimeout, loadNavigationProperties);
            }

            return ret;
        }

        /// <summary>
        /// Collects distinct ids first so each kind is fetched in one call; for example actor ids
        /// 5, 5 and 7 produce one request for [5, 7]. The fetched objects are indexed by id and
        /// matched back to each operator.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpOperator> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0) {

            if (list != null && list.Count > 0) {


                var actors = dataProvider.GetActor(list.Select(l => l.ID_ACTOR).Distinct().ToArray(), autoTransaction: autoTransaction,
                   transactionLevel: transactionLevel, commandTimeout: commandTimeout, loadNavigationProperties: true, loadCustomData: true).ToDictionary(l => l.ID_ACTOR, l => l);

                var distributors = dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray(), autoTransaction: autoTransaction,
                    transactionLevel: transactionLevel, commandTimeout: commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR, l => l);


                foreach (var operatorObject in list) {
                    // The setter re-syncs ID_ACTOR from the matched actor, or sets it to 0 when
                    // the lookup yields null.
                    operatorObject.Actor = actors.TryGetValue(operatorObject.ID_ACTOR);
                    operatorObject.Distributor = distributors.TryGetValue(operatorObject.ID_DISTRIBUTOR);
                }
            }
        }

        /// <summary>
        /// Chooses data types from customDataTypes when it is non-empty, otherwise from the
        /// provider's IOperatorDataTypes; with neither, nothing is queried and the operators are
        /// left unchanged. The IdDistributor argument, when given, replaces the distributors taken
        /// from the list as the query filter.
        /// </summary>
        public static void LoadCustomData(ref List<OpOperator> list, IDataProvider dataProvider, List<long> customDataTypes = null,
           bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0, bool loadNavigationPropeerties = true, int[] IdDistributor = null) {


            if (list != null && list.Count > 0) {

                var ids = list.Select(l => l.IdOperator).ToList();

                List<OpOperatorData> oplist = new List<OpOperatorData>();

                //filter by id distributor
                var idDistros = IdDistributor == null ? list.Select(d => d.IdDistributor).Distinct().ToArray() : IdDistributor;

                if (customDataTypes != null && customDataTypes.Count > 0) {
                    oplist = dataProvider.GetOperatorDataFilter(true, false, idOperator: ids.ToArray(), idType: customDataTypes.ToArray(), iddistributor: idDistros,
                        autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
                }
                else if (dataProvider.IOperatorDataTypes != null && dataProvider.IOperatorDataTypes.Count > 0) {
                    oplist = dataProvider.GetOperatorDataFilter(true, false, idOperator: ids.ToArray(), idType: dataProvider.IOperatorDataTypes.ToArray(), iddistributor: idDistros,
                        autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
                }

                // Notification options are rebuilt only inside this branch, so a call that returns
                // no data rows leaves them as they were.
                if (oplist != null && oplist.Count > 0) {

                    // Operator ids in the list must be unique, since ToDictionary throws on a
                    // duplicate key, and every returned row must belong to a listed operator or
                    // the indexer throws.
                    var dictionaryOp = list.ToDictionary(l => l.IdOperator, l => l);

                    foreach (var dbData in oplist) {
                        dictionaryOp[dbData.IdOperator].DataList.Add(dbData);
                    }

                    var locations = new Dictionary<long, OpLocation>();
                    // With no LocationFilter on the provider every stored id is requested;
                    // otherwise only ids inside the filter are, for example filter [10, 20] and
                    // stored ids 10 and 30 give a request for [10].
                    if (loadNavigationPropeerties) {
                        locations = dataProvider.GetLocation(list.Where(l => l.IdDepositoryLocation != null
                            && ((dataProvider.LocationFilter == null || dataProvider.LocationFilter.Length == 0) || (dataProvider.LocationFilter != null && dataProvider.LocationFilter.Contains(l.IdDepositoryLocation.Value))))
                            .Select(l => l.IdDepositoryLocation.Value).Distinct().ToArray(),
                            full: false, loadNavigationProperties: true, loadCustomData: true, autoTransaction: autoTransaction,
                       transactionLevel: transactionLevel, commandTimeout: commandTimeout, filterOpLanguage: true).ToDictionary(l => l.ID_LOCATION, l => l);

                    }
                    // Options are created after the data rows are appended to DataList, so each
                    // new options object is built from the filled list.
                    foreach (var operatorObject in list) {

                       operatorObject.EmailNotificationOptions = new EmailNotificationOptions(operatorObject);
                       operatorObject.SmsNotificationOptions = new SmsNotificationOptions(operatorObject);
                        if (loadNavigationPropeerties) {
                            // Ids of zero or below are not looked up, so DepositoryLocation keeps
                            // its previous value for them. The backing field is set, so the id
                            // stored in DataList stays as loaded even when no location is returned.
                            if (operatorObject.IdDepositoryLocation != null && operatorObject.IdDepositoryLocation > 0)
                                operatorObject._DepositoryLocation = locations.TryGetValue(operatorObject.IdDepositoryLocation.Value);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Returns at once for null. Linked objects, data rows, activities, roles, area and
        /// location are deep-copied according to the flags. Data rows are appended to any rows
        /// already present rather than replacing them.
        /// </summary>
        public void Copy(OpOperator toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues) {

            if (toCopy == null) return;

            if (this.DataList == null)
                this.DataList = new OpDataList<OpOperatorData>();

            if (includeNavigationProperties) {
                if (toCopy.Actor != null) {
                    OpActor actor = new OpActor();
                    actor.Copy(toCopy.Actor, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                    this.Actor = actor;
                }

                if (toCopy.Distributor != null) {
                    OpDistributor distributor = new OpDistributor();
                    distributor.Copy(toCopy.Distributor, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                    this.Distributor = distributor;
                }
            }

            if (includeDataList && toCopy.DataList != null) {
                foreach (var data in toCopy.DataList) {
                    OpOperatorData operatorData = new OpOperatorData();
                    operatorData.Copy(data, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                    this.DataList.Add(operatorData);
                }
            }

            // Activities, AllActivities and Roles are appended to existing lists, so copying into
            // a non-empty operator merges the entries.
            if (includeCustomProperties) {
                this.GuiColorInt = toCopy.GuiColorInt;
                this.Suffix = toCopy.Suffix;
                this.CurrentCulture = toCopy.CurrentCulture;

                // The new options are built from toCopy, as passed to their constructor.
                if (toCopy.EmailNotificationOptions != null)
                    this.EmailNotificationOptions = new EmailNotificationOptions(toCopy);

                if (toCopy.SmsNotificationOptions != null)
                    this.SmsNotificationOptions = new SmsNotificationOptions(toCopy);

                if (toCopy.AllActivities != null) {
                    if (AllActivities == null) AllActivities = new List<OpActivity>();
                    foreach (var activity in toCopy.AllActivities) {
                        OpActivity copyActivity = new OpActivity();
                        copyActivity.Copy(activity, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                        this.AllActivities.Add(copyActivity);

                    }
                }

                if (toCopy.Activities != null) {
                    if (Activities == null) Activities = new List<OpActivity>();
                    foreach (var activity in toCopy.Activities) {
                        OpActivity copyActivity = new OpActivity();
                        copyActivity.Copy(activity, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                        this.Activities.Add(copyActivity);

                    }
                }

                if (toCopy.Roles != null) {
                    if (Roles == null) Roles = new List<OpRole>();
                    foreach (var role in toCopy.Roles) {
                        OpRole copyRole = new OpRole();
                        copyRole.Copy(role, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                        this.Roles.Add(copyRole);

                    }
                }
                if (toCopy.Area != null) {
                    this.Area = new OpMapArea(toCopy.Area);
                }

                if (toCopy.DepositoryLocation != null) {
                    OpLocation location = new OpLocation();
                    location.Copy(toCopy.DepositoryLocation, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                    this.DepositoryLocation = location;
                }

            }


            if (includeDynamicValues && toCopy.DynamicValues != null) {
                this.DynamicValues = new Dictionary<string, object>(toCopy.DynamicValues);
            }
            // The columns are always copied, whatever the flags. They come last, so IdActor and
            // IdDistributor end up equal to the source columns even after the Actor and
            // Distributor setters above synced them from the copied objects.
            this.IdOperator = toCopy.IdOperator;
            this.IdActor = toCopy.IdActor;
            this.IdDistributor = toCopy.IdDistributor;
            this.SerialNbr = toCopy.SerialNbr;
            this.Login = toCopy.Login;
            this.Password = toCopy.Password;
            this.IsBlocked = toCopy.IsBlocked;
            this.Description = toCopy.Description;
            this.OpState = toCopy.OpState;
        }

        /// <summary>
        /// Looks only at Activities entries with the given id; with no entries at all, or
        /// Activities null, it returns defaultIfNoPermissionDefined.
        /// </summary>
        public bool HasPermission(int idActivity, object referenceValue = null, bool defaultIfNoPermissionDefined = false) {

            if (Activities != null) {
                List<OpActivity> lookForAct = Activities.Where(w => w.IdActivity == idActivity).ToList();

                // Without a reference value, any deny wins, and having only denies also gives
                // false; true needs at least one allow and no deny.
                if (referenceValue == null) {
                    if (lookForAct.Count == 0) {
                        return defaultIfNoPermissionDefined;
                    } else {
                        if (lookForAct.Any(a => a.Deny == false)) {
                            return !lookForAct.Any(a => a.Deny == true);
                        } else {
                            return false;
                        }
                    }
                } else {

                    // Rules are checked in order: a deny for this value, then a deny with no
                    // reference value, then an allow with no reference value, then an allow for
                    // this value. For example, entries {null, allow} and {3, deny} give false for
                    // value 3 and true for value 4.
                    if (lookForAct.Count == 0) {
                        return defaultIfNoPermissionDefined;
                    } else {
                        if (lookForAct.Any(w => OpDataUtil.ValueEquals<object>(w.ReferenceValue, referenceValue) && w.Deny == true)) return false;
                        if (lookForAct.Any(w => w.ReferenceValue == null && w.Deny == true)) return false;
                        if (lookForAct.Any(w => w.ReferenceValue == null && w.Deny == false)) return true;
                        if (lookForAct.Any(w => OpDataUtil.ValueEquals<object>(w.ReferenceValue, referenceValue) && w.Deny == false)) return true;
                        // Reached only when no rule matched. With the default true, the result is
                        // true only if the activity has no allow entries at all, so an allow for
                        // another value, such as only {"B", allow} when asking for "A", gives
                        // false. With the default false the call falls through to the final
                        // return.
                        if (defaultIfNoPermissionDefined && !lookForAct.Any(w => OpDataUtil.ValueEquals<object>(w.ReferenceValue, referenceValue) && w.Deny == false)) {
                            if (lookForAct.Where(w => w.Deny == false).Count() == 0) {
                                return defaultIfNoPermissionDefined;
                            }
                            return false;
                        }
                    }
                }


            }

            return defaultIfNoPermissionDefined;
        }

        /// <summary>
        /// Orders operators by their description text; anything that is not an OpOperator sorts as
        /// less than this one.
        /// </summary>
        public int CompareTo(object obj) {
            if (obj is OpOperator) {
                if (this.ToString() != null)
                    return (this.ToString()).CompareTo((obj as OpOperator).ToString());
                else
                    return -1;
            } else
                return -1;
        }


        #region IReferenceType Members

        /// <summary>
        /// The operator id is the key other code uses to refer back to this object.
        /// </summary>
        public object GetReferenceKey() {
            return this.IdOperator;
        }

        public object GetReferenceValue() {
            return this;
        }

        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType() {
            return LORROTEC.Suite.Common.Enums.ReferenceType.OPERATOR;
        }
        #endregion

        #region IOpDescription Members

        /// <summary>
        /// Without a custom format this yields "Surname Name", for example "Kowal Anna", or just
        /// the name when the surname is empty, and an empty string when both are empty or Actor is
        /// null. When a custom format is defined for the type, its text is used instead.
        /// </summary>
        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null) {
            string ret = string.Empty;

            if (!Utils.CustomString.HasCustomFormatString<OpOperator, OpOperatorData>(this)) {
                if (this.Actor != null) {
                    if (!String.IsNullOrEmpty(this.Actor.Surname))
                        ret = String.Format("{0} {1}", this.Actor.Surname, this.Actor.Name);
                    else if (!String.IsNullOrEmpty(this.Actor.Name))
                        ret = this.Actor.Name;
                }
            }else
            {
                ret = Utils.CustomString.GetObjectCustomString<OpOperator, OpOperatorData>(this);
            }

            return ret;
        }

        #endregion

        #region IOpDynamic Members

        public object Key {
            get { return this.IdOperator; }
        }

        [XmlIgnore]
        public Dictionary<string, object> DynamicValues {
            get { return dynamicValues; }
            set { dynamicValues = value; }
        }

        public object Owner {

            get { return this; }
        }
        #endregion

        /// <summary>
        /// Convert.ToInt32 accepts any numeric or numeric-string value, for example 12L becomes 12;
        /// null becomes 0, and a value outside the int range throws OverflowException.
        /// </summary>
        [XmlIgnore]
        public object IdObject {
            get {
                return IdOperator;
            }
            set {
                IdOperator = Convert.ToInt32(value);
            }
        }

        [DataMember]
        public OpDataList<OpOperatorData> DataList {
            get; set;
        }

        public string CustomFormatString { get; set; }

        #region IEquatable Members
        /// <summary>
        /// Two operators are equal when their ids match, so two unsaved ones with id 0 compare
        /// equal; GetHashCode uses the same id so hash-based collections agree.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is OpOperator) {
                return IdOperator == (obj as OpOperator).IdOperator;
            } else
                return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls are equal and a null left side is unequal to anything else; a non-null left
        /// side defers to Equals.
        /// </summary>
        public static bool operator ==(OpOperator left, OpOperator right) {
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null) return false;
            return (left.Equals(right));
        }

        public static bool operator !=(OpOperator left, OpOperator right) {
            if ((object)left == null && (object)right == null) return false;
            if ((object)left == null) return true;
            return !(left.Equals(right));
        }


        #endregion

        public override int GetHashCode() {
            return IdOperator.GetHashCode();
        }

        /// <summary>
        /// Sets NotificationOptions using OpOperator
        /// </summary>
        public static void LoadNotificationOptions(OpOperator oper) {
            // A null operator is ignored.
            if (oper != null) {
                oper.EmailNotificationOptions = new EmailNotificationOptions(oper);
                oper.SmsNotificationOptions = new SmsNotificationOptions(oper);
            }
        }

        /// <summary>
        /// Sets NotificationOptions using List of OpOperator
        /// </summary>
        public static void LoadNotificationOptions(List<OpOperator> operatorList) {
            // A null or empty list is ignored; the options are rebuilt for each operator in the
            // list.
            if (operatorList != null && operatorList.Count > 0) {
                foreach (var oper in operatorList) {
                    oper.EmailNotificationOptions = new EmailNotificationOptions(oper);
                    oper.SmsNotificationOptions = new SmsNotificationOptions(oper);
                }
            }
        }
    }
}
