/*
 * Wraps a distributor database row as a business object and keeps its extra settings as typed
 * entries in a custom data list (DataList). Simple properties map straight onto the row's columns.
 * The extra settings read and write list entries by data type id, and the linked location, server
 * and description objects keep their ids in step when set. The static ConvertList and
 * LoadCustomData methods build the objects in bulk. They attach the custom data first and then
 * resolve the referenced locations and servers with one query per kind, because those ids are read
 * from the entries just attached. Copy, equality and ordering are based on the distributor id and
 * the text description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Common;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// A distributor business object built on the database row type. It adds custom data, dynamic
    /// values, a change state and resolved references, and its equality is decided by IdDistributor
    /// alone.
    /// </summary>
    [Serializable]
    [DataContract]
    public class  OpDistributor : LORROTEC.Suite.Data.DB.DB_DISTRIBUTOR, IComparable, IOpDynamic, IReferenceType, IOpDescription, IOpChangeState, IOpObject<OpDistributorData>
    {
        [XmlIgnore]
        public int IdDistributor { get { return this.ID_DISTRIBUTOR; } set { this.ID_DISTRIBUTOR = value;} }

        [XmlIgnore]
        public string Name { get { return this.NAME; } set { this.NAME = value; } }

        [XmlIgnore]
        public string City {  get { return this.CITY; } set { this.CITY = value; } }

        [XmlIgnore]
        public string Address {  get { return this.ADDRESS; } set { this.ADDRESS = value; } }
        
        [XmlIgnore]
        public Nullable<long> IdDescr { get {return this.ID_DESCR; } set { this.ID_DESCR = value; } }

        /// <summary>
        /// Resolved description object; only its id is kept in the row through IdDescr.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;
        /// <summary>
        /// Assigning null also clears IdDescr, so the row never keeps the id of a description that
        /// was removed.
        /// </summary>
        [XmlIgnore]
        public OpDescr Descr { get { return this._Descr; } set { this._Descr = value; this.IdDescr = value?.ID_DESCR; } }
        
        #region Custom Properties
        /// <summary>
        /// Display Location AdditionalId
        /// </summary>
        [XmlIgnore]
        public Nullable<bool> UseLocationAdditionalId
        {
            // Read from the DataList entry with data type 17714L; with no such entry, whatever
            // TryGetNullableValue returns for a missing type is returned.
            get { return DataList.TryGetNullableValue<bool>(17714L); }
            // Writes through SetValue directly, unlike the Id properties below, which first check
            // that the entry exists.
            set { DataList.SetValue(17714L, value); }
        }
        
        /// <summary>
        /// Distributor LORROTEC Server Id
        /// </summary>
        [XmlIgnore]
        public int DitributorLORROTECServerId { get; set; }

        /// <summary>
        /// Stabilimento a cui associare l'Ubicazione di Assistenza
        /// </summary>
        [XmlIgnore]
        public Nullable<long> EquipmentLocationId {
            // Stored in DataList under data type 17005L, in the same way as
            // UseLocationAdditionalId.
            get { return DataList.TryGetNullableValue<long>(17005L); }
            set { DataList.SetValue(17005L, value); }
        }

        /// <summary>
        /// Testo da visualizzare nelle ComboBox
        /// </summary>
        [XmlIgnore]
        public string ComboBoxString { get { return this.ToString(); } }
        #endregion

        #region Stato del record
        /// <summary>
        /// Set to New by the parameterless constructor and to Loaded by the cloning constructor;
        /// Copy overwrites it with the source's state.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; } 
        #endregion

        #region Dynamic
        /// <summary>
        /// Free-form values keyed by name; both constructors start it as an empty dictionary rather
        /// than null.
        /// </summary>
        [DataMember]
        private Dictionary<string, object> dynamicValues = null;

        [XmlIgnore]
        public Dictionary<string, object> DynamicValues { get { return this.dynamicValues; } set { this.dynamicValues = value; } }

        [XmlIgnore]
        public object Key 
        { 
            // Same value as GetReferenceKey and IdObject, so every identity accessor agrees.
            get
            {
                return this.IdDistributor;
            }
        }
        #endregion

        #region Property con ciclo For Xml
        /// <summary>
        /// Id del magazzino per assistenza
        /// </summary>
        [XmlIgnore]
        public Nullable<long>IdServiceMagazine { 
            get{
                // The entry is read as int and widened to long on return, so a stored id of 42
                // comes back as 42L.
                int? tmp = this.DataList.TryGetNullableValue<int>(17521L);
                if (tmp == null) return null; else return tmp;
            }
            set {
                // Updates the existing entry with data type 17521L in place. The else branch adds
                // one at index 0 marked New for the current IdDistributor, so set IdDistributor
                // before this property on a new object.
                if (this.DataList.Exists(d => d.IdDataType == 17521L))
                    this.DataList.SetValue(17521L, value);
                else
                {
                    OpDistributorData opDistributorData = new OpDistributorData();
                    opDistributorData.IdDistributor = this.IdDistributor;
                    opDistributorData.Index = 0;
                    opDistributorData.IdDataType = 17521L;
                    opDistributorData.Value = value;
                    opDistributorData.OpState = OpChangeState.New;
                    this.DataList.Add(opDistributorData);
                }
            } 
        }

        [DataMember]
        private OpLocation _ServiceMagazine;
        [XmlIgnore]
        public OpLocation ServiceMagazine { 
            get { return this._ServiceMagazine; }
            // Setting the location also writes its IdLocation through IdServiceMagazine, which may
            // add a DataList entry; null stores a null id instead of removing the entry.
            set { this._ServiceMagazine = value;
                if (value != null) this.IdServiceMagazine = this._ServiceMagazine.IdLocation;
                else this.IdServiceMagazine = null; }
        }

        /// <summary>
        /// Id del magazzino per deposito
        /// </summary>
        [XmlIgnore]
        public Nullable<long> IdDepositoryMagazine
        {
            get
            {
                // Same int read and widening as IdServiceMagazine, on data type 17635L.
                int? tmp = this.DataList.TryGetNullableValue<int>(17635L);
                if (tmp == null) return null; else return tmp;
            }
            set
            {
                // Same update-or-add rule as IdServiceMagazine, keyed on data type 17635L.
                if (this.DataList.Exists(d => d.IdDataType == 17635L))
                    this.DataList.SetValue(17635L, value);
                else
                {
                    OpDistributorData opDistributorData = new OpDistributorData();
                    opDistributorData.IdDistributor = this.IdDistributor;
                    opDistributorData.Index = 0;
                    opDistributorData.IdDataType = 17635L;
                    opDistributorData.Value = value;
                    opDistributorData.OpState = OpChangeState.New;
                    this.DataList.Add(opDistributorData);
                }
            }
        }

        [DataMember]
        private OpLocation _DepositoryMagazine;
        [XmlIgnore]
        public OpLocation DepositoryMagazine
        {
            get { return this._DepositoryMagazine; }
            set
            {
                this._DepositoryMagazine = value;
                // Keeps IdDepositoryMagazine in step with the assigned location, storing null when
                // the location is cleared.
                if (value != null) this.IdDepositoryMagazine = this._DepositoryMagazine.IdLocation;
                else this.IdDepositoryMagazine = null;
            }
        }

        [XmlIgnore]
        public Nullable<int> IdLORROTECServer
        {
            get
            {
                // Server id held in DataList under data type 17515L; unlike the magazine ids it
                // stays an int.
                int? tmp = this.DataList.TryGetNullableValue<int>(17515L);
                if (tmp == null) return null; else return tmp;
            }
            set
            {
                // Same update-or-add rule as the magazine ids, keyed on data type 17515L.
                if (this.DataList.Exists(d => d.IdDataType == 17515L))
                    this.DataList.SetValue(17515L, value);
                else
                {
                    OpDistributorData opDistributorData = new OpDistributorData();
                    opDistributorData.IdDistributor = this.IdDistributor;
                    opDistributorData.Index = 0;
                    opDistributorData.IdDataType = 17515L;
                    opDistributorData.Value = value;
                    opDistributorData.OpState = OpChangeState.New;
                    this.DataList.Add(opDistributorData);
                }
            }
        }

        [DataMember]
        private OpLorrotecServer _LorrotecServer;
        [XmlIgnore]
        public OpLorrotecServer LorrotecServer
        {
            get { return this._LorrotecServer; }
            set
            {
                this._LorrotecServer = value;
                // Writes the server's IdLorrotecServer into the DataList entry, or null when the
                // server is cleared.
                if (value != null) this.IdLORROTECServer = this._LorrotecServer.IdLorrotecServer;
                else this.IdLORROTECServer = null;
            }
        }
        #endregion


        /// <summary>
        /// Builds a brand-new distributor: state New, an empty DataList and empty dynamic values,
        /// so every custom property reads as absent until set.
        /// </summary>
        public OpDistributor()
            : base()
        {
            DataList = new OpDataList<OpDistributorData>();
            OpState = OpChangeState.New;
            DynamicValues = new Dictionary<string, object>();
        }

        /// <summary>
        /// Wraps an existing row with state Loaded. DataList starts empty, so custom properties
        /// stay empty until LoadCustomData fills them.
        /// </summary>
        public OpDistributor(LORROTEC.Suite.Data.DB.DB_DISTRIBUTOR clone)
            : base(clone)
        {
            DataList = new OpDataList<OpDistributorData>();
            OpState = OpChangeState.Loaded;
            DynamicValues = new Dictionary<string, object>();
        }
        /// <summary>
        /// Uses the custom format string when one applies, otherwise the NAME column; see
        /// GetDescription.
        /// </summary>
        public override string ToString()
        {
            return this.GetDescription(null);
        }

        /// <summary>
        /// Shortcut that loads descriptions and every custom data type the provider knows, with no
        /// transaction and the default timeout.
        /// </summary>
        public static List<OpDistributor> ConvertList(LORROTEC.Suite.Data.DB.DB_DISTRIBUTOR[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true, true, null);
        }

        /// <summary>
        /// Wraps each row and, if asked, fetches its description with one provider call per row. It
        /// then loads custom data for the whole list in one batch, so the magazine and server
        /// references are resolved too.
        /// </summary>
        public static List<OpDistributor> ConvertList(LORROTEC.Suite.Data.DB.DB_DISTRIBUTOR[] list, IDataProvider dataProvider, bool loadNavigationProperties, bool loadCustomData = true, List<long> customDataTypes = null, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpDistributor> newList = new List<OpDistributor>(list.Length);
            foreach (LORROTEC.Suite.Data.DB.DB_DISTRIBUTOR entity in list)
            {
                OpDistributor data = new OpDistributor(entity);
                if (loadNavigationProperties)
                {
                    // A row without ID_DESCR keeps a null Descr; only rows with an id reach the
                    // provider.
                    if (entity.ID_DESCR.HasValue) data.Descr = dataProvider.GetDescr(entity.ID_DESCR.Value);
                }
                newList.Add(data);
            }

            if (loadCustomData)
            {
                // Runs after every object is in newList because LoadCustomData matches data back
                // to objects by IdDistributor.
                OpDistributor.LoadCustomData(ref newList, dataProvider, customDataTypes, autoTransaction, transactionLevel, commandTimeout);
            }

            return newList;
        }

        /// <summary>
        /// Batch version of the description lookup: the distinct ID_DESCR values go to the provider
        /// in one call, and the results are mapped back by id. A null or empty list does nothing.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpDistributor> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // ToDictionary throws if the provider returns two descriptions with the same
                // ID_DESCR.
                Dictionary<long, OpDescr> descrDict = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray(), false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);

                foreach (OpDistributor data in list)
                {
                    // Goes through the Descr setter, so IdDescr is rewritten from whatever object
                    // the lookup yields.
                    if (data.ID_DESCR.HasValue) data.Descr = descrDict.TryGetValue(data.ID_DESCR.Value);
                }
            }
        }

        /// <summary>
        /// Attaches custom data rows to the distributors in one query, then resolves the magazine
        /// locations and servers whose ids those rows hold. An empty list, or a provider whose
        /// IDistributorDataTypes is null, leaves the list untouched.
        /// </summary>
        public static void LoadCustomData(ref List<OpDistributor> list, IDataProvider dataProvider, List<long> customDataTypes = null, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list.IsNotEmpty() && dataProvider.IDistributorDataTypes != null)
            {
                // Load custom data
                List<int> distributorIds = list.Select(l => l.IdDistributor).ToList();

                // With an empty IDistributorDataTypes list, no custom data is fetched, but the
                // reference loading below still runs.
                if(dataProvider.IDistributorDataTypes.Any())
                {
                    List<OpDistributorData> customData = null;
                    // A non-empty customDataTypes limits the query to those types; otherwise every
                    // type the provider lists is fetched. For example, passing [17521] loads only
                    // the service magazine ids.
                    if (customDataTypes.IsNotEmpty())
                    {
                        customData = dataProvider.GetDistributorDataFilter(true, false, null, distributorIds.ToArray(), customDataTypes.ToArray(), null, null, null, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
                    }
                    else if (dataProvider.IDistributorDataTypes != null && dataProvider.IDistributorDataTypes.Count > 0)
                    {
                        customData = dataProvider.GetDistributorDataFilter(true, false, null, distributorIds.ToArray(), dataProvider.IDistributorDataTypes.ToArray(), null, null, null, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);
                    }

                    if (customData != null && customData.IsNotEmpty())
                    {
                        // ToDictionary requires distinct IdDistributor values in the list; two
                        // objects with the same id make it throw.
                        Dictionary<int, OpDistributor> dictDistributor = list.ToDictionary(l => l.IdDistributor);
                        foreach (OpDistributorData data in customData)
                        {
                            // Entries are appended, not merged, so calling this twice on the same
                            // objects adds each row twice.
                            dictDistributor[data.IdDistributor].DataList.Add(data);
                        }
                    }
                }


                
                // Load reference data
                Dictionary<long, OpLocation> magazinesById = dataProvider.GetLocation(list.Where(d => d.IdServiceMagazine.HasValue).Select(d => d.IdServiceMagazine.Value).Distinct().ToArray().Union(list.Where(d => d.IdDepositoryMagazine.HasValue).Select(d => d.IdDepositoryMagazine.Value).Distinct().ToArray()).ToArray(), loadCustomData: false, loadReferencesData: false, loadNavigationProperties: true, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout).ToDictionary(d => d.IdLocation);
                // Location ids from both magazine kinds are unioned so one query serves both. For
                // example, service ids [5] and depository ids [5, 7] give a single request for [5,
                // 7]. Servers are then fetched in their own query.
                Dictionary<int, OpLorrotecServer> lorrotecServer = dataProvider.GetLorrotecServer(list.Where(d => d.IdLORROTECServer.HasValue).Select(d => d.IdLORROTECServer.Value).Distinct().ToArray(), loadNavigationProperties: false, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout).ToDictionary(d => d.IdLorrotecServer);

                // The loaded objects are assigned to the backing fields, so the ids stored in
                // DataList stay as loaded even when a record is not returned.
                foreach (OpDistributor data in list)
                {
                    // These ids come from the DataList entries attached above, which is why
                    // references can only be resolved after custom data is loaded.
                    if (data.IdServiceMagazine.HasValue) data._ServiceMagazine = magazinesById.TryGetValue(data.IdServiceMagazine.Value);
                    if (data.IdDepositoryMagazine.HasValue) data._DepositoryMagazine = magazinesById.TryGetValue(data.IdDepositoryMagazine.Value);
                    if (data.IdLORROTECServer.HasValue) data._LorrotecServer = lorrotecServer.TryGetValue(data.IdLORROTECServer.Value);
                }
            }
        }

        /// <summary>
        /// Copies another distributor's state into this one, selected by the flags. A null source
        /// changes nothing. Base columns and OpState are always copied, last, after the optional
        /// parts.
        /// </summary>
        public void Copy(OpDistributor toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null) return;

            // Ensures the custom-property setters and the data list copy below have a list to
            // write into.
            if (this.DataList == null) this.DataList = new OpDataList<OpDistributorData>();

            // Custom Properties
            if (includeCustomProperties)
            {
                // These assignments go through the DataList-backed setters and may add entries
                // marked New under this object's current IdDistributor, which is only overwritten
                // at the end.
                this.UseLocationAdditionalId = toCopy.UseLocationAdditionalId;
                this.DitributorLORROTECServerId = toCopy.DitributorLORROTECServerId;
                this.EquipmentLocationId = toCopy.EquipmentLocationId;
                this.IdServiceMagazine = toCopy.IdServiceMagazine;
                this.IdDepositoryMagazine = toCopy.IdDepositoryMagazine;
                this.IdLORROTECServer = toCopy.IdLORROTECServer;

                if (toCopy.ServiceMagazine != null)
                {
                    // Referenced locations are deep-copied with the same flags rather than shared,
                    // and assigning them rewrites the matching id entries again.
                    OpLocation serviceMagazine = new OpLocation();
                    serviceMagazine.Copy(toCopy.ServiceMagazine, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                    this.ServiceMagazine = serviceMagazine;
                }

                if (toCopy.DepositoryMagazine != null)
                {
                    OpLocation depositoryMagazine = new OpLocation();
                    depositoryMagazine.Copy(toCopy.DepositoryMagazine, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                    this.DepositoryMagazine = depositoryMagazine;
                }
            }

            // Data List
            if(includeDataList)
            {
                if (toCopy.DataList != null)
                {
                    foreach (OpDistributorData data in toCopy.DataList)
                    {
                        // Each entry is cloned through its own Copy with the same flags, so the
                        // two objects do not share entry instances.
                        OpDistributorData newData = new OpDistributorData();
                        newData.Copy(data, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                        // Each copy replaces any entry with the same data type and index, including
                        // entries the custom-property setters above may have just created.
                        this.DataList.RemoveAll(d => d.IdDataType == data.IdDataType && d.Index == data.Index);
                        this.DataList.Add(newData);
                    }
                }
            }

            // Dynamic values
            if(includeDynamicValues)
            {
                if (toCopy.DynamicValues != null)
                {
                    // A new dictionary is built from the source's pairs, so later adds or removals
                    // on one object do not affect the other.
                    this.DynamicValues = new Dictionary<string, object>(toCopy.DynamicValues);
                }
            }

            // Base properties
            this.IdDistributor = toCopy.IdDistributor;
            this.Name = toCopy.Name;
            this.City = toCopy.City;
            this.Address = toCopy.Address;
            this.IdDescr = toCopy.IdDescr;
            // A cached description is kept only if it still matches the copied IdDescr; otherwise
            // it is dropped rather than left pointing at another description.
            if (this._Descr != null && this._Descr.ID_DESCR != this.IdDescr)
                this._Descr = null;
            this.OpState = toCopy.OpState;
        }


        #region IComparable Members
        /// <summary>
        /// Orders distributors by their text description. Any other object, or a null description
        /// on this side, sorts as -1.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDistributor)
            {
                if (this.ToString() != null) return this.ToString().CompareTo((obj as OpDistributor).ToString());
                else return -1;
            }
            else return -1;
        }
        #endregion


        #region Overrides and Operators Implementations
        /// <summary>
        /// Two distributors are equal when their IdDistributor matches, even if names or data
        /// differ. Other objects fall back to the base comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpDistributor)
            {
                return this.IdDistributor == (obj as OpDistributor).IdDistributor;
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// ReferenceEquals handles the both-null and same-instance cases without calling Equals on
        /// a null reference.
        /// </summary>
        public static bool operator ==(OpDistributor left, OpDistributor right)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(left, right))
            {
                return true;
            }
            // If one is null, but not both, return false.
            if (((object)left == null) || ((object)right == null))
            {
                return false;
            }
            else
                return left.Equals(right);
        }

        public static bool operator !=(OpDistributor left, OpDistributor right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Hashes the same id that Equals compares, so equal distributors land in the same bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return IdDistributor.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Reference key used with ReferenceType.Distributor below; it is the distributor id.
        /// </summary>
        public object GetReferenceKey()
        {
            return this.IdDistributor;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.Distributor;
        }

        /// <summary>
        /// Returns the object's custom format string result when Utils.CustomString reports one for
        /// it. Otherwise it returns the NAME column, which can be null. The culture argument is not
        /// read.
        /// </summary>
        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            if (Utils.CustomString.HasCustomFormatString<OpDistributor, OpDistributorData>(this)) return Utils.CustomString.GetObjectCustomString<OpDistributor, OpDistributorData>(this);
            else return this.NAME;
        }

        [XmlIgnore]
        public object Owner 
        {
            get { return this;}
        }

        /// <summary>
        /// The object ID (same as Key)
        /// </summary>
        [XmlIgnore]
        public object IdObject {
            get { return this.IdDistributor; }
            // Convert.ToInt32 accepts any convertible value, for example 12L becomes 12. Values it
            // cannot convert, or that fall outside the int range, throw instead of being stored.
            set { this.IdDistributor = Convert.ToInt32(value); }
        }

        /// <summary>
        /// The object list of custom data
        /// </summary>
        [DataMember]
        public OpDataList<OpDistributorData> DataList { get; set; }

        /// <summary>
        /// Custom format string for the object to be used in ToString method
        /// </summary>
        public string CustomFormatString { get; set; }
    }
}
