/*
 * Represents a link row between a service and a diagnostic action, with an index number, as a
 * serializable business object. Its navigation setters keep ID_SERVICE and ID_DIAGNOSTIC_ACTION
 * aligned with the assigned objects. ConvertList wraps database rows through the copy constructor
 * and can then resolve DiagnosticAction for the whole batch with one provider query, but never
 * Service. Identity is the pair of service id and diagnostic action id, shared by Equals, both
 * operators and GetHashCode. Ordering compares ToString text, which shows only the service id.
 */
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using System.Runtime.Serialization;
    
    using LORROTEC.Suite.Common;
    using LORROTEC.Suite.UI.Business.Objects;
    using DB = LORROTEC.Suite.Data.DB;

    /// <summary>
    /// DiagnosticActionInService business object. It is used to interact with the user interface for all the operations.
    /// It can be serialized by the DataContractSerializer.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDiagnosticActionInService : DB.DB_DIAGNOSTIC_ACTION_IN_SERVICE, 
        IComparable, IEquatable<OpDiagnosticActionInService>, IOpChangeState
    {
        #region DataContracts

        /// <summary>
        /// Backing field for Service; only the Service setter fills it, since
        /// LoadNavigationProperties here does not load services.
        /// </summary>
        [DataMember] private OpService _Service;

        /// <summary>
        /// Backing field for DiagnosticAction, set through the property by
        /// LoadNavigationProperties.
        /// </summary>
        [DataMember] private OpDiagnosticAction _DiagnosticAction;

        #endregion

        #region Data Properties

        /// <summary>
        /// Id of a service
        /// </summary>
        public Int32 IdService
        {
            get { return this.ID_SERVICE; }
            // Writing the id directly leaves any loaded Service object unchanged; the id also
            // takes part in equality and hashing.
            set { this.ID_SERVICE = value; }
        }


        /// <summary>
        /// Id of a DiagnosticAction
        /// </summary>
        public Int32 IdDiagnosticAction
        {
            get { return this.ID_DIAGNOSTIC_ACTION; }
            set { this.ID_DIAGNOSTIC_ACTION = value; }
        }


        /// <summary>
        /// No description found in the database
        /// </summary>
        public Int32 IndexNbr
        {
            get { return this.INDEX_NBR; }
            set { this.INDEX_NBR = value; }
        }

        #endregion

        #region Object State

        /// <summary>
        /// Defines the operation/status of this business object.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        #region Navigation Properties


        /// <summary>
        /// Get or set the related Service.
        /// This property is related to the IdService.
        /// </summary>
        public OpService Service
        {
            get
            {
                return this._Service;
            }

            set
            {
                this._Service = value;
                // Assigning the object rewrites ID_SERVICE from it, and null resets it to 0;
                // either way this object's Equals and hash results change with it.
                this.ID_SERVICE = value == null ? 0 : value.ID_SERVICE;
            }
        }


        /// <summary>
        /// Get or set the related DiagnosticAction.
        /// This property is related to the IdDiagnosticAction.
        /// </summary>
        public OpDiagnosticAction DiagnosticAction
        {
            get
            {
                return this._DiagnosticAction;
            }

            set
            {
                this._DiagnosticAction = value;
                // Same pairing for the action: null resets ID_DIAGNOSTIC_ACTION to 0, which also
                // changes equality and hash.
                this.ID_DIAGNOSTIC_ACTION = value == null ? 0 : value.ID_DIAGNOSTIC_ACTION;
            }
        }

        #endregion
        
        #region Constructors

        public OpDiagnosticActionInService() : base()
        {

        }

        /// <summary>
        /// Hands the row to the base constructor; OpState and both references, declared in this
        /// class, start unset.
        /// </summary>
        public OpDiagnosticActionInService(DB.DB_DIAGNOSTIC_ACTION_IN_SERVICE clone) : base(clone)
        {
            
        }

        #endregion

        #region Public methods

        public override string ToString()
        {
            // Shows only IdService, e.g. "DiagnosticActionInService [3]", so two links to the same
            // service with different actions produce identical text.
            return "DiagnosticActionInService [" + this.IdService.ToString() + "]";
        }

        public static List<OpDiagnosticActionInService> ConvertList(DB.DB_DIAGNOSTIC_ACTION_IN_SERVICE[] db_objects, 
            IDataProvider dataProvider)
        {
            // Short form that always loads navigation properties, with no automatic transaction,
            // ReadUncommitted isolation and a command timeout of 0.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpDiagnosticActionInService> ConvertList(DB.DB_DIAGNOSTIC_ACTION_IN_SERVICE[] db_objects,
            IDataProvider dataProvider, 
            bool loadNavigationProperties,
            bool autoTransaction = false, 
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            Int32 commandTimeout = 0
            )
        {
            List<OpDiagnosticActionInService> ret = new List<OpDiagnosticActionInService>(db_objects.Length);
            // One object per row, in input order.
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpDiagnosticActionInService(db_object)); });
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDiagnosticActionInService> list,
            IDataProvider dataProvider,
            bool autoTransaction = false,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            Int32 commandTimeout = 0)
        {
            // A null or empty list returns at once without querying the provider.
            if (list != null && list.Count > 0)
            {
                Dictionary<Int32, OpDiagnosticAction> _DiagnosticAction;
                // Batches only the action lookup over distinct ids, e.g. actions 4, 4 and 9 query
                // [4, 9] once; ToDictionary throws if the provider returns one id twice.
                _DiagnosticAction = dataProvider
                        .GetDiagnosticAction(list.Select(l => l.ID_DIAGNOSTIC_ACTION).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout)
                        .ToDictionary(l => l.ID_DIAGNOSTIC_ACTION);
                foreach (OpDiagnosticActionInService item in list)
                {
                    // Going through the property rewrites ID_DIAGNOSTIC_ACTION from the object
                    // found.
                    item.DiagnosticAction = _DiagnosticAction.TryGetValue(item.ID_DIAGNOSTIC_ACTION);
                }
            }
        }

        /// <summary>
        /// This method load the custom data of DiagnosticActionInServices
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dataProvider"></param>
        private static void LoadCustomData(ref List<OpDiagnosticActionInService> list,
            IDataProvider dataProvider,
            bool autoTransaction = false, 
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, 
            Int32 commandTimeout = 0)
        {
            
        }

        /// <summary>
        /// Compare 2 OpDiagnosticActionInService.
        /// Comparison is base on the ToString() method
        /// </summary>
        public Int32 CompareTo(Object obj)
        {
            // Because ToString holds only the service id, links that share a service compare as 0
            // here even though Equals tells them apart; the order is textual, so service 10 sorts
            // before service 9. Other object types compare as 0.
            if (obj is OpDiagnosticActionInService) return (this.ToString() == null ? 0 : this.ToString().CompareTo(((OpDiagnosticActionInService)obj).ToString()));
            else return 0;
        }

        public Boolean Equals(OpDiagnosticActionInService other)
        {
            if (other == null) return false;
            // Equality uses IdService and IdDiagnosticAction: two rows linking the same service
            // to different diagnostic actions are distinct.
            return this.IdService.Equals(other.IdService) && this.IdDiagnosticAction.Equals(other.IdDiagnosticAction);
        }

        public override Boolean Equals(Object obj)
        {
            // Delegates to the typed overload, so both paths test the same pair of ids; other
            // types fall through to base.Equals.
            if (obj is OpDiagnosticActionInService) return this.Equals((OpDiagnosticActionInService)obj);
            else return base.Equals(obj);
        }

        public static Boolean operator ==(OpDiagnosticActionInService left, OpDiagnosticActionInService right)
        {
            // ReferenceEquals avoids re-entering this operator: two nulls are equal, and a null
            // and an instance are not.
            if (Object.ReferenceEquals(left, null)) return (Object.ReferenceEquals(right, null));
            return (left.Equals(right));
        }

        public static Boolean operator !=(OpDiagnosticActionInService left, OpDiagnosticActionInService right)
        {
            if (Object.ReferenceEquals(left, null)) return (!Object.ReferenceEquals(right, null));
            return (!left.Equals(right));
        }

        public override int GetHashCode()
        {
            // Both ids go into the hash, so equal pairs hash alike; an int hashes to its own
            // value, so service 2 with action 3 gives (2 * 397) ^ 3 = 794 ^ 3 = 793. unchecked
            // lets the product wrap for large ids instead of throwing in a checked build.
            unchecked { return (this.IdService.GetHashCode() * 397) ^ this.IdDiagnosticAction.GetHashCode(); }
        }

        #endregion

    }
}
