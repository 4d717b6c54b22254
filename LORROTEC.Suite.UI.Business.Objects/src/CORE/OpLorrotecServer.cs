/*
 * Wraps a server table row as a business object. The typed properties read and write the inherited
 * column fields directly. The remaining settings live as OpLorrotecServerData rows in DataList and
 * are looked up by data type id. ConvertList turns an array of rows into objects, then
 * LoadCustomData fetches the settings for all of them in one provider query and hands each
 * returned row to its server's DataList. The DataList-backed properties therefore only see values
 * after that load, or after a caller has set them. Sorting and display text come from
 * StandardDescription, while equality and the reference key come from IdLorrotecServer.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Server business object over the DB_LORROTEC_SERVER row. Column properties pass straight
    /// through to the base fields, and the extra settings are read from and written to DataList by
    /// data type id.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpLorrotecServer : DB_LORROTEC_SERVER, IComparable, IEquatable<OpLorrotecServer>, IReferenceType, IOpDescription, IOpChangeState
    {
        #region Properties

        #region Set DB_Propertys

        /// <summary>
        /// The primary key. Equals, GetReferenceKey and the dictionary in LoadCustomData all rely
        /// on it, so it must be set before an object is compared or has its settings loaded.
        /// </summary>
        [XmlIgnore]
        public int IdLorrotecServer
        {
            get
            {
                return base.ID_LORROTEC_SERVER;
            }
            set
            {
                base.ID_LORROTEC_SERVER = value;
            }
        }

        [XmlIgnore]
        public string IpAddress
        {
            get
            {
                return base.IP_ADDRESS;
            }
            set
            {
                base.IP_ADDRESS = value;
            }
        }

        [XmlIgnore]
        public string DnsName
        {
            get
            {
                return base.DNS_NAME;
            }
            set
            {
                base.DNS_NAME = value;
            }
        }

        [XmlIgnore]
        public string WebserviceAddress
        {
            get
            {
                return base.WEBSERVICE_ADDRESS;
            }
            set
            {
                base.WEBSERVICE_ADDRESS = value;
            }
        }

        [XmlIgnore]
        public int? WebserviceTimeout
        {
            get
            {
                return base.WEBSERVICE_TIMEOUT;
            }
            set
            {
                base.WEBSERVICE_TIMEOUT = value;
            }
        }

        [XmlIgnore]
        public string Login
        {
            get
            {
                return base.LOGIN;
            }
            set
            {
                base.LOGIN = value;
            }
        }

        [XmlIgnore]
        public string Password
        {
            get
            {
                return base.PASSWORD;
            }
            set
            {
                base.PASSWORD = value;
            }
        }

        /// <summary>
        /// ToString, ComboBoxString, GetDescription and CompareTo all return or compare this value.
        /// A null here makes all four see null.
        /// </summary>
        [XmlIgnore]
        public string StandardDescription
        {
            get
            {
                return base.STANDARD_DESCRIPTION;
            }
            set
            {
                base.STANDARD_DESCRIPTION = value;
            }
        }

        [XmlIgnore]
        public bool IsGood
        {
            get
            {
                return base.IS_GOOD;
            }
            set
            {
                base.IS_GOOD = value;
            }
        }

        /// <summary>
        /// The parameterless constructor gives this a fixed default, while the clone constructor
        /// keeps whatever value the copied row carried.
        /// </summary>
        [XmlIgnore]
        public DateTime CreationDate
        {
            get
            {
                return base.CREATION_DATE;
            }
            set
            {
                base.CREATION_DATE = value;
            }
        }

        [XmlIgnore]
        public string UtdcSsecUser
        {
            get
            {
                return base.UTDC_SSEC_USER;
            }
            set
            {
                base.UTDC_SSEC_USER = value;
            }
        }

        [XmlIgnore]
        public string UtdcSsecPass
        {
            get
            {
                return base.UTDC_SSEC_PASS;
            }
            set
            {
                base.UTDC_SSEC_PASS = value;
            }
        }

        [XmlIgnore]
        public string Collation 
	    {
            get
            {
                return base.COLLATION;
            }
            set
            {
                base.COLLATION = value;
            }
	    }

        [XmlIgnore]
        public string DbName
        {
            get
            {
                return base.DB_NAME;
            }
            set
            {
                base.DB_NAME = value;
            }
        }

        [XmlIgnore]
        public int LorrotecServerVersion
        {
            get
            {
                return base.LORROTEC_SERVER_VERSION;
            }
            set
            {
                base.LORROTEC_SERVER_VERSION = value;
            }
        }

        /// <summary>
        /// This flag is a real column on the row, unlike IsLorrotecSc below, which is stored as a
        /// setting in DataList.
        /// </summary>
        [XmlIgnore]
        public bool IsImrlt
        {
            get
            {
                return base.IS_IMRLT;
            }
            set
            {
                base.IS_IMRLT = value;
            }
        }

        #endregion

        #region PropertyIncludes

        /// <summary>
        /// No constructor here assigns this, so it holds the enum's default value until a caller
        /// sets it.
        /// </summary>
        [DataMember]
        public OpChangeState OpState
        {
            get;
            set;
        }


        #endregion


        #region Build from DataList

        /// <summary>
        /// This setting is stored in DataList under the IS_LOCALHOST data type rather than in a
        /// column, so it only reflects the database after LoadCustomData has attached that type.
        /// </summary>
        [XmlIgnore]
        public bool IsLocalhost
        {
            get
            {
                bool? b = DataList.TryGetValue<bool>((long)LorrotecServerData.IS_LOCALHOST);
                // A missing entry reads as false, so "not loaded" and "false" look the same to
                // callers. For example, loading with customDataTypes that leave out IS_LOCALHOST
                // makes every server report false here.
                return b.HasValue ? b.Value : false;
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.IS_LOCALHOST, value);
            }
        }

        /// <summary>
        /// This uses the same pattern as IsLocalhost, but keyed by the IS_IMRSC data type. A
        /// missing entry reads as false.
        /// </summary>
        [XmlIgnore]
        public bool IsLorrotecSc
        {
            get
            {
                bool? b = DataList.TryGetValue<bool>((long)LorrotecServerData.IS_IMRSC);
                return b.HasValue ? b.Value : false;
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.IS_IMRSC, value);
            }
        }

        /// <summary>
        /// This holds the loaded LorrotecServerData rows. Every DataList-backed property
        /// dereferences it, so it must never be null. Both constructors set it for that reason.
        /// </summary>
        [DataMember]
        public OpDataList<OpLorrotecServerData> DataList
        {
            get;
            set;
        }

        /// <summary>
        /// This and the string settings below return whatever TryGetValue&lt;string&gt; yields for
        /// their data type id. Whether a value is present depends on which data types
        /// LoadCustomData requested for this object.
        /// </summary>
        [XmlIgnore]
        public string UserPortalWebServiceAddress
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.USERPORTAL_WEBSERVICE_ADDRESS);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.USERPORTAL_WEBSERVICE_ADDRESS, value);
            }
        }

        [XmlIgnore]
        public string DBCollectorWebServiceAddress
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.DBCOLLECTOR_WEBSERVICE_ADDRESS);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.DBCOLLECTOR_WEBSERVICE_ADDRESS, value);
            }
        }

        [XmlIgnore]
        public string DBCollectorWebServiceBinding
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.DBCOLLECTOR_WEBSERVICE_BINDING);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.DBCOLLECTOR_WEBSERVICE_BINDING, value);
            }
        }

        [XmlIgnore]
        public string DBCollectorWebServiceCallbackAddress
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.DBCOLLECTOR_WEBSERVICE_CALLBACKADDRESS);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.DBCOLLECTOR_WEBSERVICE_CALLBACKADDRESS, value);
            }
        }

        [XmlIgnore]
        public string ESBDriverWebServiceAddress
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.ESB_DRIVER_WEBSERVICE_ADDRESS);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.ESB_DRIVER_WEBSERVICE_ADDRESS, value);
            }
        }

        [XmlIgnore]
        public string ESBDriverWebServiceBinding
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.ESB_DRIVER_WEBSERVICE_BINDING);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.ESB_DRIVER_WEBSERVICE_BINDING, value);
            }
        }

        [XmlIgnore]
        public string ESBDriverWebServiceCallbackAddress
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.ESB_DRIVER_WEBSERVICE_CALLBACKADDRESS);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.ESB_DRIVER_WEBSERVICE_CALLBACKADDRESS, value);
            }
        }

        [XmlIgnore]
        public string LORROTECEvarWebServiceAddress
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.IMREVAR_WEBSERVICE_ADDRESS);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.IMREVAR_WEBSERVICE_ADDRESS, value);
            }
        }
        [XmlIgnore]
        public string LORROTECEliseWebServiceAddress
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.IMRELISE_WEBSERVICE_ADDRESS);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.IMRELISE_WEBSERVICE_ADDRESS, value);
            }
        }

        [XmlIgnore]
        public string RWebServiceAddress
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.R_WEBSERVICE_ADDRESS);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.R_WEBSERVICE_ADDRESS, value);
            }
        }

        [XmlIgnore]
        public string DSSDataAccessWebServiceAddress
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.DSSDATAACCESS_WEBSERVICE_ADDRESS);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.DSSDATAACCESS_WEBSERVICE_ADDRESS, value);
            }
        }

        [XmlIgnore]
        public string Phone
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.PHONE);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.PHONE, value);
            }
        }

        [XmlIgnore]
        public string HostMSMQ
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.HOST_MSMQ);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.HOST_MSMQ, value);
            }
        }

        [XmlIgnore]
        public string ActionQueueName
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.ACTION_QUEUE_NAME);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.ACTION_QUEUE_NAME, value);
            }
        }

        /// <summary>
        /// The three server id settings are read through TryGetNullableValue&lt;int&gt;, so they
        /// surface as int?. The setter writes the nullable value as given, including null.
        /// </summary>
        [XmlIgnore]
        public int? DwServerId
        {
            get
            {
                return DataList.TryGetNullableValue<int>((long)LorrotecServerData.DW_SERVER_ID);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.DW_SERVER_ID, value);
            }
            
        }

        [XmlIgnore]
        public int? CoreServerId
        {
            get
            {
                return DataList.TryGetNullableValue<int>((long)LorrotecServerData.CORE_SERVER_ID);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.CORE_SERVER_ID, value);
            }

        }

        [XmlIgnore]
        public int? DeploymentServerId
        {
            get
            {
                return DataList.TryGetNullableValue<int>((long)LorrotecServerData.DEPLOYMENT_SERVER_ID);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.DEPLOYMENT_SERVER_ID, value);
            }

        }

        [XmlIgnore]
        public string SimaxWebServiceAddress
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.SIMAX_WEBSERVICE_ADDRESS);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.SIMAX_WEBSERVICE_ADDRESS, value);
            }
        }

        [XmlIgnore]
        public string SimaxWebServiceBinding
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.SIMAX_WEBSERVICE_BINDING);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.SIMAX_WEBSERVICE_BINDING, value);
            }
        }

        [XmlIgnore]
        public string PerformanceWebServiceAddress
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.PERFORMANCE_WEBSERVICE_ADDRESS);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.PERFORMANCE_WEBSERVICE_ADDRESS, value);
            }
        }

        [XmlIgnore]
        public string PerformanceWebServiceBinding
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.PERFORMANCE_WEBSERVICE_BINDING);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.PERFORMANCE_WEBSERVICE_BINDING, value);
            }
        }

        [XmlIgnore]
        public string PerformanceWebServiceCallbackAddress
        {
            get
            {
                return DataList.TryGetValue<string>((long)LorrotecServerData.PERFORMANCE_WEBSERVICE_CALLBACKADDRESS);
            }
            set
            {
                DataList.SetValue((long)LorrotecServerData.PERFORMANCE_WEBSERVICE_CALLBACKADDRESS, value);
            }
        }

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Both constructors start these lists empty, so callers can add to them without a null
        /// check.
        /// </summary>
        [DataMember]
        public List<OpDistributor> DistributorsExitingOnServer
        {
            get;
            set;
        }

        [DataMember]
        public List<OpDistributor> DistributorsAssignedToServer
        {
            get;
            set;
        }

        #endregion

        #region Temp Properties

        /// <summary>
        /// Returns the same text as ToString, which is StandardDescription, so it is null when the
        /// description is null.
        /// </summary>
        [XmlIgnore]
        public string ComboBoxString
        {
            get
            {
                return ToString();
            }
        }
        #endregion

        #endregion

        public static readonly int LocalhostID = 18;
        /// <summary>
        /// DataList and both navigation lists are created here because the DataList-backed
        /// properties dereference them without checking for null.
        /// </summary>
        public OpLorrotecServer()
        {
            //Do not Delete!
            this.DataList = new OpDataList<OpLorrotecServerData>();
            this.DistributorsExitingOnServer = new List<OpDistributor>();
            this.DistributorsAssignedToServer = new List<OpDistributor>();
            this.CreationDate = new DateTime(1975, 1, 1);
        }
        /// <summary>
        /// base(clone) copies the column values, but DataList starts empty. The DataList-backed
        /// properties therefore return their defaults until LoadCustomData or a setter adds rows.
        /// </summary>
        public OpLorrotecServer(DB_LORROTEC_SERVER clone)
            : base(clone)
        {
            //Do not Delete!
            this.DataList = new OpDataList<OpLorrotecServerData>();
            this.DistributorsExitingOnServer = new List<OpDistributor>();
            this.DistributorsAssignedToServer = new List<OpDistributor>();
        }

        #region public override string ToString()

        /// <summary>
        /// Delegates to GetDescription, so sorting and combo box text follow StandardDescription.
        /// </summary>
        public override string ToString()
        {
            return GetDescription(null);
        }

        #endregion

        #region Static Helper Methodes

        /// <summary>
        /// Convenience overload: passes true for loadNavigationProperties and keeps the remaining
        /// defaults, which means custom data is loaded using the provider's configured data types.
        /// </summary>
        public static List<OpLorrotecServer> ConvertList(DB_LORROTEC_SERVER[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }
        /// <summary>
        /// Keeps the input order, with one object per row. The settings are then fetched in a
        /// single batched query for the whole list, not one query per server. An empty array yields
        /// an empty list and no provider call, because LoadCustomData skips empty lists.
        /// </summary>
        public static List<OpLorrotecServer> ConvertList(DB_LORROTEC_SERVER[] list, IDataProvider dataProvider, bool loadNavigationProperties, bool loadCustomData = true, List<long> customDataTypes = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpLorrotecServer> ret = new List<OpLorrotecServer>(list.Length);
            foreach (DB_LORROTEC_SERVER val in list)
            {
                OpLorrotecServer toAdd = new OpLorrotecServer(val);
                ret.Add(toAdd);
            }

            // Passing loadCustomData as false returns objects whose DataList is empty, so every
            // DataList-backed property reads as false or its missing value.
            if (loadCustomData)
                LoadCustomData(ref ret, dataProvider, customDataTypes, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        /// <summary>
        /// Changes the objects already in the list by appending to their DataLists. The list
        /// reference itself is not replaced. Calling it again on the same objects would add the
        /// fetched rows again through DataList.Add.
        /// </summary>
        public static void LoadCustomData(ref List<OpLorrotecServer> list, IDataProvider dataProvider, List<long> customDataTypes = null, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list returns at once, without touching dataProvider.
            if (list != null && list.Count > 0)
            {
                // Alle Ausgewählten Server
                List<int> l_serverSelected = list.Select(l => l.IdLorrotecServer).ToList();

                // Holt LorrotecServerDaten für alle ausgewählten Server
                List<OpLorrotecServerData> l_serverDatas = new List<OpLorrotecServerData>();
                // Explicit customDataTypes take priority. Without them, the provider's configured
                // ILorrotecSeverDataTypes are used. If neither is set, nothing is loaded and every
                // DataList stays empty.
                if (customDataTypes != null && customDataTypes.Count > 0)
                {
                    // One filtered query covers every selected server id and the requested type
                    // ids, with the value and age filters left null.
                    l_serverDatas = dataProvider.GetLorrotecServerDataFilter(true, false, null, //cfg
                        l_serverSelected.ToArray(), // idLorrotecServer
                        customDataTypes.ToArray(), // dataTypeIDs
                        null, // intValue
                        null, // stringValue
                        null, // olderThanXdays
                        autoTransaction, transactionLevel, commandTimeout);
                }
                else if ((dataProvider.ILorrotecSeverDataTypes != null) && (dataProvider.ILorrotecSeverDataTypes.Count > 0))
                {
                    l_serverDatas = dataProvider.GetLorrotecServerDataFilter(true, false, null, //cfg
                         l_serverSelected.ToArray(), // idLorrotecServer
                        dataProvider.ILorrotecSeverDataTypes.ToArray(), // dataTypeIDs
                        null, // intValue
                        null, // stringValue
                        null, // olderThanXdays
                        autoTransaction, transactionLevel, commandTimeout);
                }

                // ordent die LorrotecServerDaten den ergebnis Servern zu
                if (l_serverDatas != null && l_serverDatas.Count > 0)
                {
                    // ToDictionary throws ArgumentException if two objects in the list share an
                    // IdLorrotecServer. For example, two entries with id 5 make the whole load
                    // fail before any row is attached.
                    var l_serverDict = list.ToDictionary(l => l.IdLorrotecServer);
                    foreach (OpLorrotecServerData l in l_serverDatas)
                    {
                        // Each returned row must belong to a server in the list, or the dictionary
                        // indexer throws KeyNotFoundException. Rows are appended in the order the
                        // provider returned them.
                        l_serverDict[l.IdLorrotecServer].DataList.Add(l);
                    }
                }
            }
        }

        #endregion

        #region Interfaces

        /// <summary>
        /// Ordering is by description text. Any object that is not an OpLorrotecServer sorts as -1.
        /// A server with a null description also returns -1, even when compared with itself.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpLorrotecServer)
            {
                // Uses culture-sensitive string comparison of the descriptions. For example,
                // "Alpha" against "Beta" is negative. A non-null description against another
                // server's null description is positive, because any string sorts after null.
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpLorrotecServer).ToString());
                else
                    return -1;
            }
            return -1;
        }

        /// <summary>
        /// Compares ids only. Two objects with id 7 are equal even if their descriptions or
        /// settings differ.
        /// </summary>
        public bool Equals(OpLorrotecServer other)
        {
            if (other == null)
                return false;

            return this.IdLorrotecServer.Equals(other.IdLorrotecServer);
        }

        /// <summary>
        /// Returns the int id boxed as object.
        /// </summary>
        public object GetReferenceKey()
        {
            return this.IdLorrotecServer;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.OpLorrotecServer;
        }

        /// <summary>
        /// The culture argument does not affect the result. StandardDescription is returned as is.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            return this.StandardDescription;
        }

        #endregion
    }
}
