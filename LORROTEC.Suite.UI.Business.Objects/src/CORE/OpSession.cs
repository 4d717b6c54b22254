/*
 * Wraps a session row with its module, operator and status, and keeps extra attributes such as the
 * last activity time in a per-session data list. ConvertList resolves each row's references with
 * separate provider calls as it goes, then runs a custom-data step that does nothing.
 * ProlongateSessionExpirationTime records activity by writing that time into the data list.
 * Ordering compares the text "Session [id]". No equality override is defined, so == compares
 * references.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    public class OpSession : DB_SESSION, IComparable, IOpChangeState
    {
        [DataMember]
        private OpModule _Module;
        [DataMember]
        private OpOperator _Operator;
        [DataMember]
        private OpSessionStatus _SessionStatus;

        public long IdSession { get => ID_SESSION; set => ID_SESSION = value; }
        public Guid SessionGuid { get => SESSION_GUID; set => SESSION_GUID = value; }
        public int IdModule { get => ID_MODULE; set => ID_MODULE = value; }
        public int? IdOperator { get => ID_OPERATOR; set => ID_OPERATOR = value; }
        public int IdSessionStatus { get => ID_SESSION_STATUS; set => ID_SESSION_STATUS = value; }
        public OpModule Module
        {
            get
            {
                return _Module;
            }
            set
            {
                _Module = value;
                ID_MODULE = value == null ? 0 : value.ID_MODULE;
            }
        }
        /// <summary>
        /// The operator is optional: a null operator clears ID_OPERATOR to null, while the module
        /// and status setters write 0 instead.
        /// </summary>
        public OpOperator Operator
        {
            get
            {
                return _Operator;
            }
            set
            {
                _Operator = value;
                ID_OPERATOR = value == null ? default(int?) : value.ID_OPERATOR;
            }
        }
        public OpSessionStatus SessionStatus
        {
            get
            {
                return _SessionStatus;
            }
            set
            {
                _SessionStatus = value;
                ID_SESSION_STATUS = value == null ? 0 : value.ID_SESSION_STATUS;
            }
        }

        #region session attributes

        /// <summary>
        /// Kept as an entry in DataList under a fixed key, not as a column of the row. XmlIgnore
        /// keeps XML serialization from writing it apart from the list, so it lives only through
        /// DataList.
        /// </summary>
        [XmlIgnore]
        public DateTime? LastActivityTime
        {
            get
            {
                return DataList.TryGetNullableValue<DateTime>(8002L);
            }
            set
            {
                DataList.SetValue(8002L, value);
            }
        }
        #endregion

        [DataMember]
        public OpDataList<OpSessionData> DataList { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpSession()
        {
            DataList = new OpDataList<OpSessionData>();
        }

        public OpSession(DB_SESSION clone) : base(clone)
        {
            DataList = new OpDataList<OpSessionData>();
        }

        public override string ToString()
        {
            return "Session [" + IdSession.ToString() + "]";
        }

        /// <summary>
        /// Passing null stamps the current UTC time; a supplied time is stored unchanged, with
        /// whatever DateTimeKind it carries.
        /// </summary>
        public void ProlongateSessionExpirationTime(DateTime? lastActivityTime)
        {
            if (lastActivityTime != null)
                this.LastActivityTime = lastActivityTime.Value;
            else
                this.LastActivityTime = DateTime.UtcNow;
        }
        #region load
        public static List<OpSession> ConvertList(DB_SESSION[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// Unlike the batched loaders in the other classes, this one calls the provider once per
        /// reference per row, so 50 sessions cost up to 150 calls. Rows without an operator id skip
        /// that call and keep a null Operator.
        /// </summary>
        public static List<OpSession> ConvertList(DB_SESSION[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpSession> objList = new List<OpSession>(list.Length);
            foreach (DB_SESSION l in list)
            {
                OpSession ol = new OpSession(l);
                if (loadNavigationProperties)
                {
                    ol.Module = dataProvider.GetModule(l.ID_MODULE);
                    if(l.ID_OPERATOR != null) ol.Operator = dataProvider.GetOperator(l.ID_OPERATOR.Value);
                    ol.SessionStatus = dataProvider.GetSessionStatus(l.ID_SESSION_STATUS);
                }
                objList.Add(ol);
            }
            LoadCustomData(ref objList, dataProvider);
            return objList;
        }


        private static void LoadCustomData(ref List<OpSession> list, IDataProvider dataProvider)
        {

        }


        #endregion
        #region IComparable Members

        /// <summary>
        /// Order comes from the text "Session [id]", so id 100 sorts before id 20 because '1'
        /// precedes '2'. Objects of other types give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpSession)
            {
                if (ToString() != null)
                {
                    var simpleObj = obj as OpSession;
                    return ToString().CompareTo(simpleObj.ToString());
                }
                return 0;
            }
            return 0;
        }
        #endregion
    }
}
