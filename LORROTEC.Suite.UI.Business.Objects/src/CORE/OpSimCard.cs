/*
 * Wraps a SIM card database row as a business object. Its scalar properties read and write the
 * inherited row fields and send changed values through OpDataUtil.SetNewValue. Its navigation
 * properties hold the related distributor, locations, devices and per-card data rows. The static
 * ConvertList turns an array of rows into objects, then, in that order, optionally fills
 * Distributor in one batched provider call and appends OpSimCardData rows to each card's DataList.
 * Copy, Equals and CompareTo give identity by IdSimCard and ordering by serial number, and the
 * reference and description methods expose the card to code that handles reference types
 * generically.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [DataContract]
    public class OpSimCard : DB_SIM_CARD, IComparable, IEquatable<OpSimCard>
    , IOpChangeState
    , IOpDynamic
    , IOpObject<OpSimCardData>
    , IReferenceType
    , IOpDescription
    {

        #region Properties

        #region DB Fields

        /// <summary>
        /// Each wrapped DB field follows one pattern: the getter returns the row field, and the
        /// setter calls OpDataUtil.SetNewValue only when the value differs, storing whatever it
        /// returns. Assigning an equal value therefore leaves the field, and anything SetNewValue
        /// does with this object, untouched.
        /// </summary>
        public int IdSimCard
        {
            get
            {
                return ID_SIM_CARD;
            }
            set
            {
                if (ID_SIM_CARD != value)
                {
                    ID_SIM_CARD = OpDataUtil.SetNewValue(ID_SIM_CARD, value, this);
                }
            }
        }

        public int IdDistributor
        {
            get
            {
                return ID_DISTRIBUTOR;
            }
            set
            {
                if (ID_DISTRIBUTOR != value)
                {
                    ID_DISTRIBUTOR = OpDataUtil.SetNewValue(ID_DISTRIBUTOR, value, this);
                }
            }
        }

        public String SerialNbr
        {
            get
            {
                return SERIAL_NBR;
            }
            set
            {
                if (SERIAL_NBR != value)
                {
                    SERIAL_NBR = OpDataUtil.SetNewValue(SERIAL_NBR, value, this);
                }
            }
        }

        public String Phone
        {
            get
            {
                return PHONE;
            }
            set
            {
                if (PHONE != value)
                {
                    PHONE = OpDataUtil.SetNewValue(PHONE, value, this);
                }
            }
        }

        public String Pin
        {
            get
            {
                return PIN;
            }
            set
            {
                if (PIN != value)
                {
                    PIN = OpDataUtil.SetNewValue(PIN, value, this);
                }
            }
        }

        public String Puk
        {
            get
            {
                return PUK;
            }
            set
            {
                if (PUK != value)
                {
                    PUK = OpDataUtil.SetNewValue(PUK, value, this);
                }
            }
        }

        /// <summary>
        /// This comparison is on nullable values: assigning null over null, or 5 over 5, skips the
        /// call, while null against 5 counts as a change.
        /// </summary>
        public int? MobileNetworkCode
        {
            get
            {
                return MOBILE_NETWORK_CODE;
            }
            set
            {
                if (MOBILE_NETWORK_CODE != value)
                {
                    MOBILE_NETWORK_CODE = OpDataUtil.SetNewValue(MOBILE_NETWORK_CODE, value, this);
                }
            }
        }

        public String Ip
        {
            get
            {
                return IP;
            }
            set
            {
                if (IP != value)
                {
                    IP = OpDataUtil.SetNewValue(IP, value, this);
                }
            }
        }

        public String ApnLogin
        {
            get
            {
                return APN_LOGIN;
            }
            set
            {
                if (APN_LOGIN != value)
                {
                    APN_LOGIN = OpDataUtil.SetNewValue(APN_LOGIN, value, this);
                }
            }
        }

        public String ApnPassword
        {
            get
            {
                return APN_PASSWORD;
            }
            set
            {
                if (APN_PASSWORD != value)
                {
                    APN_PASSWORD = OpDataUtil.SetNewValue(APN_PASSWORD, value, this);
                }
            }
        }

        #endregion DB Fields

        #region Navigation Properties

        [DataMember]
        private OpDistributor _Distributor;
        public OpDistributor Distributor
        {
            get
            {
                return _Distributor;
            }
            set
            {
                _Distributor = OpDataUtil.SetNewValue(_Distributor, value, this);
                // The foreign key is written straight to ID_DISTRIBUTOR without SetNewValue, so it
                // follows whatever object is assigned; assigning null sets it to 0.
                ID_DISTRIBUTOR = (value == null) ? 0 : value.ID_DISTRIBUTOR;
            }
        }

        [DataMember]
        private List<OpLocation> _Locations;
        public List<OpLocation> Locations
        {
            get
            {
                return _Locations;
            }
            set
            {
                _Locations = OpDataUtil.SetNewValue(_Locations, value, this);
            }
        }

        /// <summary>
        /// Gives the first linked location, or null when the list is null or empty, so callers
        /// never reach First() on an empty list, which would throw.
        /// </summary>
        public OpLocation Location
        {
            get
            {
                if (Locations == null || Locations.Count == 0) { return null; }
                return Locations.First();
            }
        }

        [DataMember]
        private List<OpDevice> _Devices;
        public List<OpDevice> Devices
        {
            get
            {
                return _Devices;
            }
            set
            {
                _Devices = OpDataUtil.SetNewValue(_Devices, value, this);
            }
        }

        /// <summary>
        /// Applies the same first-or-null rule as Location, here to Devices.
        /// </summary>
        public OpDevice Device
        {
            get
            {
                if (Devices == null || Devices.Count == 0) { return null; }
                return Devices.First();
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Backing store for DynamicValues; the constructors start it as an empty dictionary, and
        /// Copy can replace it with a new dictionary holding the source's entries.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        private Dictionary<String, Object> dynamicValues;
        /// <summary>
        /// Key, GetReferenceKey and the IdObject getter all expose IdSimCard boxed as an int.
        /// </summary>
        [XmlIgnore]
        public Object Key
        {
            get
            {
                return IdSimCard;
            }
        }
        [XmlIgnore]
        public Dictionary<String, Object> DynamicValues
        {
            get
            {
                return dynamicValues;
            }
            set
            {
                dynamicValues = value;
            }
        }
        [XmlIgnore]
        public Object Owner
        {
            get
            {
                return this;
            }
        }
        [XmlIgnore]
        public Object IdObject
        {
            get
            {
                return IdSimCard;
            }

            set
            {
                // Convert.ToInt32 accepts any convertible value, for example a long 15 or the
                // string "15", and the result goes through the IdSimCard setter. A null becomes 0,
                // and a non-numeric string throws FormatException.
                IdSimCard = Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Holds the per-card data rows, which LoadCustomData appends to and Copy deep-copies.
        /// </summary>
        [DataMember]
        public OpDataList<OpSimCardData> DataList { get; set; }

        #endregion Navigation Properties

        public String CustomFormatString { get; set; }

        #endregion Properties

        /// <summary>
        /// Both constructors create empty DataList, Devices, Locations and DynamicValues, so later
        /// code can add to them without null checks; the collection setters still pass through
        /// OpDataUtil.SetNewValue.
        /// </summary>
        public OpSimCard()
        {
            DataList = new OpDataList<OpSimCardData>();
            Devices = new List<OpDevice>();
            Locations = new List<OpLocation>();
            DynamicValues = new Dictionary<string, object>();
        }
        /// <summary>
        /// Passes the row to the base constructor, then sets up the same empty collections as the
        /// parameterless constructor.
        /// </summary>
        public OpSimCard(DB_SIM_CARD clone)
            : base(clone)
        {
            DataList = new OpDataList<OpSimCardData>();
            Devices = new List<OpDevice>();
            Locations = new List<OpLocation>();
            DynamicValues = new Dictionary<string, object>();
        }

        public override string ToString()
        {
            // The display text is the serial number, and CompareTo sorts by this string.
            return GetDescription();
        }

        #region Static Methods

        public static List<OpSimCard> ConvertList(DB_SIM_CARD[] list, IDataProvider dataProvider)
        {
            // Loads distributors and every custom data type, outside an automatic transaction,
            // with ReadUncommitted and a command timeout of 0.
            return ConvertList(list, dataProvider, true, true, null, false, IsolationLevel.ReadUncommitted, 0);
        }
        /// <summary>
        /// list must not be null, because its Length sizes the result. Rows are wrapped first, then
        /// navigation properties, then custom data; each loader works over the whole list, so the
        /// provider is called once per loader rather than once per card.
        /// </summary>
        public static List<OpSimCard> ConvertList(DB_SIM_CARD[] list, IDataProvider dataProvider, bool loadNavigationProperties, bool loadCustomData = true, List<long> customDataTypes = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpSimCard> ret = new List<OpSimCard>(list.Length);

            list.ToList().ForEach(db_object => ret.Add(new OpSimCard(db_object)));

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, customDataTypes, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpSimCard> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // For example, cards with distributor ids 5, 5 and 7 send one request for [5, 7].
                // ToDictionary then throws if the provider returns two distributors with the same
                // id.
                Dictionary<int, OpDistributor> distributorDictionary = dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR);
                foreach (OpSimCard item in list)
                {
                    // Assigning through Distributor rewrites ID_DISTRIBUTOR from the result, so if
                    // the lookup yields null the card's distributor id becomes 0.
                    item.Distributor = distributorDictionary.TryGetValue(item.ID_DISTRIBUTOR);
                }
            }
        }

        public static void LoadCustomData(ref List<OpSimCard> list, IDataProvider dataProvider, List<long> customDataTypes = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Nothing loads unless the provider's ISimCardDataTypes is non-null, even when
            // customDataTypes is given.
            if (list != null && list.Count > 0 && dataProvider.ISimCardDataTypes != null)
            {
                List<int> idSimCards = list.Select(l => l.IdSimCard).ToList();
                List<OpSimCardData> dataAll = new List<OpSimCardData>();
                // A non-empty customDataTypes narrows the fetch to those types; otherwise every
                // type in ISimCardDataTypes is requested. If both are empty, dataAll stays empty
                // and no card changes.
                if (customDataTypes != null && customDataTypes.Count > 0)
                {
                    dataAll = dataProvider.GetSimCardDataFilter(true, false, null, idSimCards.ToArray(), customDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);
                }
                else if (dataProvider.ISimCardDataTypes != null && dataProvider.ISimCardDataTypes.Count > 0)
                {
                    dataAll = dataProvider.GetSimCardDataFilter(true, false, null, idSimCards.ToArray(), dataProvider.ISimCardDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);
                }

                if (dataAll != null && dataAll.Count > 0)
                {
                    // list needs distinct IdSimCard values, or ToDictionary throws
                    // ArgumentException. A returned row whose IdSimCard matches no card throws
                    // KeyNotFoundException at the indexer below.
                    var dictSim = list.ToDictionary(l => l.IdSimCard);
                    foreach (OpSimCardData dataToAdd in dataAll)
                    {
                        // Rows are appended, so DataList keeps any entries it already held.
                        dictSim[dataToAdd.IdSimCard].DataList.Add(dataToAdd);
                    }
                }
            }
        }

        #endregion Static Methods

        #region Methods

        /// <summary>
        /// Copies ids, scalar fields and OpState into this object, and DataList and DynamicValues
        /// when asked. Distributor, Locations and Devices are left as they are whatever
        /// includeNavigationProperties says.
        /// </summary>
        public void Copy(OpSimCard toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null) return;

            if (DataList == null)
            {
                DataList = new OpDataList<OpSimCardData>();
            }

            if (includeDataList && toCopy.DataList != null)
            {
                // The existing list is cleared only when the source has a DataList. Each item is
                // copied into a new OpSimCardData with the same flags, so the two cards share no
                // data-row objects.
                DataList.Clear();
                foreach (OpSimCardData item in toCopy.DataList)
                {
                    OpSimCardData child = new OpSimCardData();
                    child.Copy(item, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                    DataList.Add(child);
                }
            }

            if (includeDynamicValues && toCopy.DynamicValues != null)
            {
                // The new dictionary holds the same keys and value references as the source, so
                // mutable values are shared between the two objects.
                DynamicValues = new Dictionary<String, Object>(toCopy.DynamicValues);
            }

            // Fields go through the property setters, so SetNewValue runs only for values that
            // differ from this object's current ones.
            IdSimCard = toCopy.IdSimCard;
            IdDistributor = toCopy.IdDistributor;
            SerialNbr = toCopy.SerialNbr;
            Phone = toCopy.Phone;
            Pin = toCopy.Pin;
            Puk = toCopy.Puk;
            MobileNetworkCode = toCopy.MobileNetworkCode;
            Ip = toCopy.Ip;
            ApnLogin = toCopy.ApnLogin;
            ApnPassword = toCopy.ApnPassword;
            OpState = toCopy.OpState;
        }

        public int CompareTo(object obj)
        {
            if (obj is OpSimCard)
            {
                // Uses string.CompareTo, which is culture-sensitive. The result is 0 when this
                // card's serial number is null or obj is not an OpSimCard, so such items sort as
                // equal.
                return ToString() != null ? ToString().CompareTo((obj as OpSimCard).ToString()) : 0;
            }
            return 0;
        }
        public bool Equals(OpSimCard other)
        {
            if (other == null) return false;
            // Identity is IdSimCard alone: two cards with different serial numbers but the same id
            // are equal.
            return this.IdSimCard.Equals(other.IdSimCard);
        }

        public object GetReferenceKey()
        {
            return IdSimCard;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType()
        {
            return Common.Enums.ReferenceType.OpSimCard;
        }

        /// <summary>
        /// cultureInfo is ignored; the description is the raw serial number, which may be null.
        /// </summary>
        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            return SERIAL_NBR;
        }

        #endregion Methods
    }
}
