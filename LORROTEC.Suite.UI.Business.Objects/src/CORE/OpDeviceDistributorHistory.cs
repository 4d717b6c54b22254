/*
 * Wraps a device-distributor-history database row in a business object. Its PascalCase properties
 * read and write the inherited row fields, and the Distributor and Operator navigation properties
 * hold the related objects while writing their ids back into the row. ConvertList wraps an array
 * of rows. Unless told not to, it calls LoadNavigationProperties, which fetches the distinct
 * distributor and operator ids in one provider call each and attaches the results. Equality and
 * hashing follow IdDeviceDistributorHistory, and sorting follows the notes text.
 */
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Data-contract serialization takes only members marked [DataMember], such as the navigation
    /// backing fields and OpState.
    /// </summary>
    [DataContract, Serializable]
    public class OpDeviceDistributorHistory : DB_DEVICE_DISTRIBUTOR_HISTORY, IComparable, IEquatable<OpDeviceDistributorHistory>, IOpChangeState
    {

        #region VirtualProperties
        /// <summary>
        /// Each property in this region forwards to the inherited row field, so setting
        /// IdDistributor or IdOperator does not refresh the matching navigation object.
        /// </summary>
        public long IdDeviceDistributorHistory
        {
            get
            {
                return ID_DEVICE_DISTRIBUTOR_HISTORY; 
            }
            set
            {
				ID_DEVICE_DISTRIBUTOR_HISTORY = value;
            }
        }
        public long SerialNbr
        {
            get
            {
                return SERIAL_NBR; 
            }
            set
            {
				SERIAL_NBR = value;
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
				ID_DISTRIBUTOR = value;
            }
        }
        /// <summary>
        /// This key has no navigation property, so LoadNavigationProperties leaves it as a bare id.
        /// </summary>
        public int? IdDistributorOwner
        {
            get
            {
                return ID_DISTRIBUTOR_OWNER; 
            }
            set
            {
				ID_DISTRIBUTOR_OWNER = value;
            }
        }
        public DateTime StartTime
        {
            get
            {
                return START_TIME; 
            }
            set
            {
				START_TIME = value;
            }
        }
        /// <summary>
        /// Nullable, unlike StartTime.
        /// </summary>
        public DateTime? EndTime
        {
            get
            {
                return END_TIME; 
            }
            set
            {
				END_TIME = value;
            }
        }
        public string Notes
        {
            get
            {
                return NOTES; 
            }
            set
            {
				NOTES = value;
            }
        }
        public int IdOperator
        {
            get
            {
                return ID_OPERATOR; 
            }
            set
            {
				ID_OPERATOR = value;
            }
        }
        public int? IdServiceReferenceType
        {
            get
            {
                return ID_SERVICE_REFERENCE_TYPE; 
            }
            set
            {
				ID_SERVICE_REFERENCE_TYPE = value;
            }
        }
        /// <summary>
        /// Untyped: whatever the row field holds is returned as it is, with no conversion.
        /// </summary>
        public Object ReferenceValue
        {
            get
            {
                return REFERENCE_VALUE; 
            }
            set
            {
				REFERENCE_VALUE = value;
            }
        }

        #endregion


        #region NavigationProperties
        
        [DataMember]
        private OpDistributor _Distributor;
        /// <summary>
        /// A null distributor writes 0 into ID_DISTRIBUTOR because that key is not nullable;
        /// Operator behaves the same way with ID_OPERATOR.
        /// </summary>
        public OpDistributor Distributor
        {
            get
            {
                return _Distributor;
            }
            set
            {
                _Distributor = value;
                ID_DISTRIBUTOR = (value == null) ? default(int) : value.ID_DISTRIBUTOR;
            }
        }
        
        [DataMember]
        private OpOperator _Operator;
        public OpOperator Operator
        {
            get
            {
                return _Operator;
            }
            set
            {
                _Operator = value;
                ID_OPERATOR = (value == null) ? default(int) : value.ID_OPERATOR;
            }
        }

        #endregion

        #region CustomMethods
        public OpDeviceDistributorHistory() : base() { }
        /// <summary>
        /// ConvertList uses this constructor to wrap each fetched row.
        /// </summary>
        public OpDeviceDistributorHistory(DB_DEVICE_DISTRIBUTOR_HISTORY clone) : base(clone) { }

        /// <summary>
        /// Returns NOTES, which may be null; CompareTo orders by this text.
        /// </summary>
        public override string ToString()
        {
            return NOTES;
        }

        /// <summary>
        /// Shorthand that loads navigation properties without an automatic transaction, at
        /// ReadUncommitted and with a command timeout of 0.
        /// </summary>
        public static List<OpDeviceDistributorHistory> ConvertList(DB_DEVICE_DISTRIBUTOR_HISTORY[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        /// <summary>
        /// db_objects must not be null, since its Length sizes the result. The list keeps the input
        /// order. An empty array gives an empty list and no provider queries, because
        /// LoadNavigationProperties returns early on an empty list.
        /// </summary>
        public static List<OpDeviceDistributorHistory> ConvertList(DB_DEVICE_DISTRIBUTOR_HISTORY[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            var res = new List<OpDeviceDistributorHistory>(db_objects.Length);
            db_objects.ToList().ForEach(delegate (DB_DEVICE_DISTRIBUTOR_HISTORY db_object)
            {
                res.Add(new OpDeviceDistributorHistory(db_object));
            });
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref res, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
			LoadCustomData(ref res, dataProvider, autoTransaction, transactionLevel, commandTimeout);  

            return res;
        }
        public static void LoadNavigationProperties(ref List<OpDeviceDistributorHistory> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Each call receives only distinct ids: 20 history rows spread over 2 distributors
                // send a two-id query. ToDictionary throws ArgumentException if the provider
                // returns two entities with the same key.
                var idDistributorFk = dataProvider.GetDistributor(list.Select(l=> l.ID_DISTRIBUTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR);
                var idOperatorFk = dataProvider.GetOperator(list.Select(l=> l.ID_OPERATOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true).ToDictionary(l => l.ID_OPERATOR);

                foreach (OpDeviceDistributorHistory DEVICE_DISTRIBUTOR_HISTORY in list)
                {

                    // Both keys are non-nullable, so every row is looked up. The setters then
                    // rewrite each key from the loaded object, and a null lookup result sets that
                    // key to 0.
                    DEVICE_DISTRIBUTOR_HISTORY.Distributor = idDistributorFk.TryGetValue(DEVICE_DISTRIBUTOR_HISTORY.ID_DISTRIBUTOR);
                    DEVICE_DISTRIBUTOR_HISTORY.Operator = idOperatorFk.TryGetValue(DEVICE_DISTRIBUTOR_HISTORY.ID_OPERATOR);

                }
            }
        }

		private static void LoadCustomData(ref List<OpDeviceDistributorHistory> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            

        }

        /// <summary>
        /// Orders by notes text with culture-sensitive string comparison. It returns 0 when this
        /// object's notes are null or obj is another type. Non-null notes sort after null notes on
        /// the other side.
        /// </summary>
        public int CompareTo(Object obj) {
            if (obj is OpDeviceDistributorHistory) {
                if (ToString() != null) {
                    return ToString().CompareTo((obj as OpDeviceDistributorHistory).ToString());
                } else {
                    return 0;
                }
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Identity is the IdDeviceDistributorHistory value alone, so two objects both holding the
        /// default 0 are equal. The null check runs through the overloaded == below, which for a
        /// non-null other calls back here with null.
        /// </summary>
        public bool Equals(OpDeviceDistributorHistory other)
        {
            if (other == null)
                return false;
            return IdDeviceDistributorHistory.Equals(other.IdDeviceDistributorHistory);
        }

        /// <summary>
        /// Objects of any other type fall back to base.Equals.
        /// </summary>
        public override bool Equals(Object obj) {
            if (obj is OpDeviceDistributorHistory) {
                return IdDeviceDistributorHistory == ((OpDeviceDistributorHistory)obj).IdDeviceDistributorHistory;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Handles a null left side itself, so two nulls compare equal without calling Equals on
        /// null.
        /// </summary>
        public static bool operator ==(OpDeviceDistributorHistory left, OpDeviceDistributorHistory right) {
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpDeviceDistributorHistory left, OpDeviceDistributorHistory right) {
            if (ReferenceEquals(left, null))
            {
                return !ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Follows the same id as Equals; keep the id unchanged while the object is in a hash set
        /// or used as a dictionary key.
        /// </summary>
        public override int GetHashCode()
        {
            return IdDeviceDistributorHistory.GetHashCode();
        }

        /// <summary>
        /// Change-tracking state that travels with the data contract; nothing in this class sets or
        /// reads it.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion
    }
}
