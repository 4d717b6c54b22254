/*
 * Holds one possible result of a diagnostic action: its name, whether free text may be entered, a
 * damage level, an optional description and service reference type, a start date and an optional
 * end date. Navigation setters keep each foreign key aligned with the assigned object, and the two
 * optional keys reset to null rather than 0. ConvertList wraps database rows and can resolve the
 * action, the description in the provider's user language and the service reference type, each
 * with one batched query over distinct non-null ids. Equality and hashing use
 * IdDiagnosticActionResult, while display and ordering use NAME.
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
    /// DiagnosticActionResult business object. It is used to interact with the user interface for all the operations.
    /// It can be serialized by the DataContractSerializer.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDiagnosticActionResult : DB.DB_DIAGNOSTIC_ACTION_RESULT, 
        IComparable, IEquatable<OpDiagnosticActionResult>, IOpChangeState
    {
        #region DataContracts

        /// <summary>
        /// Backing field for DiagnosticAction, set through the property by
        /// LoadNavigationProperties.
        /// </summary>
        [DataMember] private OpDiagnosticAction _DiagnosticAction;

        /// <summary>
        /// Backing field for Descr; when loaded here it holds the description in the provider's
        /// UserLanguage only.
        /// </summary>
        [DataMember] private OpDescr _Descr;

        /// <summary>
        /// Backing field for ServiceReferenceType; it stays unset when ID_SERVICE_REFERENCE_TYPE is
        /// null.
        /// </summary>
        [DataMember] private OpServiceReferenceType _ServiceReferenceType;

        #endregion

        #region Data Properties

        /// <summary>
        /// Id of the object
        /// </summary>
        public Int32 IdDiagnosticActionResult
        {
            get { return this.ID_DIAGNOSTIC_ACTION_RESULT; }
            set { this.ID_DIAGNOSTIC_ACTION_RESULT = value; }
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
        public string Name
        {
            get { return this.NAME; }
            set { this.NAME = value; }
        }


        /// <summary>
        /// No description found in the database
        /// </summary>
        public Boolean AllowInputText
        {
            get { return this.ALLOW_INPUT_TEXT; }
            set { this.ALLOW_INPUT_TEXT = value; }
        }


        /// <summary>
        /// No description found in the database
        /// </summary>
        public Int32 DamageLevel
        {
            get { return this.DAMAGE_LEVEL; }
            set { this.DAMAGE_LEVEL = value; }
        }


        /// <summary>
        /// Id of a Descr
        /// </summary>
        public Nullable<Int64> IdDescr
        {
            // Nullable, since a result may have no description; LoadNavigationProperties then
            // skips the lookup.
            get { return this.ID_DESCR; }
            set { this.ID_DESCR = value; }
        }


        /// <summary>
        /// Id of a ServiceReferenceType
        /// </summary>
        public Nullable<Int32> IdServiceReferenceType
        {
            // Nullable, like IdDescr; a null id means no ServiceReferenceType lookup is made.
            get { return this.ID_SERVICE_REFERENCE_TYPE; }
            set { this.ID_SERVICE_REFERENCE_TYPE = value; }
        }


        /// <summary>
        /// No description found in the database
        /// </summary>
        public DateTime StartDate
        {
            get { return this.START_DATE; }
            set { this.START_DATE = value; }
        }


        /// <summary>
        /// No description found in the database
        /// </summary>
        public Nullable<DateTime> EndDate
        {
            // Nullable, unlike StartDate, so a result can carry no end date.
            get { return this.END_DATE; }
            set { this.END_DATE = value; }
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
        /// Serialized separately from Descr; nothing in this class fills it, so it stays null until
        /// a caller assigns it.
        /// </summary>
        [DataMember]
        public List<OpDescr> AllLanguagesDescription { get; set; } 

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
                // Assigning the object rewrites ID_DIAGNOSTIC_ACTION from it, and null sets it to
                // 0.
                this.ID_DIAGNOSTIC_ACTION = value == null ? 0 : value.ID_DIAGNOSTIC_ACTION;
            }
        }


        /// <summary>
        /// Get or set the related Descr.
        /// This property is related to the IdDescr.
        /// </summary>
        public OpDescr Descr
        {
            get
            {
                return this._Descr;
            }

            set
            {
                this._Descr = value;
                // Null clears ID_DESCR to null, not 0, because the key is nullable.
                this.ID_DESCR = value == null ? (Nullable<Int64>) null : value.ID_DESCR;
            }
        }


        /// <summary>
        /// Get or set the related ServiceReferenceType.
        /// This property is related to the IdServiceReferenceType.
        /// </summary>
        public OpServiceReferenceType ServiceReferenceType
        {
            get
            {
                return this._ServiceReferenceType;
            }

            set
            {
                this._ServiceReferenceType = value;
                // Null clears ID_SERVICE_REFERENCE_TYPE to null as well, keeping the optional key
                // optional.
                this.ID_SERVICE_REFERENCE_TYPE = value == null ? (Nullable<Int32>) null : value.ID_SERVICE_REFERENCE_TYPE;
            }
        }

        #endregion
        
        #region Constructors

        public OpDiagnosticActionResult() : base()
        {

        }

        /// <summary>
        /// Hands the row to the base constructor; OpState, AllLanguagesDescription and the three
        /// references start unset.
        /// </summary>
        public OpDiagnosticActionResult(DB.DB_DIAGNOSTIC_ACTION_RESULT clone) : base(clone)
        {
            
        }

        #endregion

        #region Public methods

        public override string ToString()
        {
            // The display text is NAME itself and may be null; CompareTo guards against a null on
            // this side.
            return this.NAME;
        }

        public static List<OpDiagnosticActionResult> ConvertList(DB.DB_DIAGNOSTIC_ACTION_RESULT[] db_objects, 
            IDataProvider dataProvider)
        {
            // Short form that always loads navigation properties, with no automatic transaction,
            // ReadUncommitted isolation and a command timeout of 0.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpDiagnosticActionResult> ConvertList(DB.DB_DIAGNOSTIC_ACTION_RESULT[] db_objects,
            IDataProvider dataProvider, 
            bool loadNavigationProperties,
            bool autoTransaction = false, 
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            Int32 commandTimeout = 0
            )
        {
            List<OpDiagnosticActionResult> ret = new List<OpDiagnosticActionResult>(db_objects.Length);
            // One object per row, in input order.
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpDiagnosticActionResult(db_object)); });
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDiagnosticActionResult> list,
            IDataProvider dataProvider,
            bool autoTransaction = false,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            Int32 commandTimeout = 0)
        {
            // A null or empty list returns at once; otherwise all three lookups below run, each as
            // one provider call.
            if (list != null && list.Count > 0)
            {
                Dictionary<Int32, OpDiagnosticAction> _DiagnosticAction;
                // Distinct action ids are queried once and keyed by ID_DIAGNOSTIC_ACTION;
                // ToDictionary throws if the provider returns one id twice.
                _DiagnosticAction = dataProvider
                        .GetDiagnosticAction(list.Select(l => l.ID_DIAGNOSTIC_ACTION).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout)
                        .ToDictionary(l => l.ID_DIAGNOSTIC_ACTION);

                Dictionary<Int64, OpDescr> _Descr;
                // Null description ids are filtered out before the cast, e.g. rows with 11, null
                // and 11 query [11] once. Descriptions come in dataProvider.UserLanguage, and the
                // call is still made with an empty array when no row has one.
                _Descr = dataProvider
                        .GetDescr(list.Where(l => l.ID_DESCR != null).Select(l => (Int64)l.ID_DESCR).Distinct().ToArray(), false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout)
                        .ToDictionary(l => l.ID_DESCR);

                Dictionary<Int32, OpServiceReferenceType> _ServiceReferenceType;
                // Same filtering for service reference types: only non-null ids are cast and
                // queried, each once.
                _ServiceReferenceType = dataProvider
                        .GetServiceReferenceType(list.Where(l => l.ID_SERVICE_REFERENCE_TYPE != null).Select(l => (Int32)l.ID_SERVICE_REFERENCE_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout)
                        .ToDictionary(l => l.ID_SERVICE_REFERENCE_TYPE);
                foreach (OpDiagnosticActionResult item in list)
                {
                    // Every row gets its action resolved, and the setter rewrites
                    // ID_DIAGNOSTIC_ACTION from the object found.
                    item.DiagnosticAction = _DiagnosticAction.TryGetValue(item.ID_DIAGNOSTIC_ACTION);
                    // The null check guards the cast below; a row without a description keeps
                    // Descr unset and ID_DESCR null.
                    if (item.ID_DESCR != null)
                    {
                        item.Descr = _Descr.TryGetValue((Int64)item.ID_DESCR);
                    }
                    // The same guard applies to the service reference type: a null key skips both
                    // the cast and the setter.
                    if (item.ID_SERVICE_REFERENCE_TYPE != null)
                    {
                        item.ServiceReferenceType = _ServiceReferenceType.TryGetValue((Int32)item.ID_SERVICE_REFERENCE_TYPE);
                    }
                }
            }
        }

        /// <summary>
        /// This method load the custom data of DiagnosticActionResults
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dataProvider"></param>
        private static void LoadCustomData(ref List<OpDiagnosticActionResult> list,
            IDataProvider dataProvider,
            bool autoTransaction = false, 
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, 
            Int32 commandTimeout = 0)
        {
            
        }

        /// <summary>
        /// Compare 2 OpDiagnosticActionResult.
        /// Comparison is base on the ToString() method
        /// </summary>
        public Int32 CompareTo(Object obj)
        {
            // Orders by NAME with culture-sensitive string.CompareTo: a null NAME on this side
            // returns 0, while a null NAME on the other side makes this one compare greater. Other
            // object types compare as 0.
            if (obj is OpDiagnosticActionResult) return (this.ToString() == null ? 0 : this.ToString().CompareTo(((OpDiagnosticActionResult)obj).ToString()));
            else return 0;
        }

        public Boolean Equals(OpDiagnosticActionResult other)
        {
            if (other == null) return false;
            // Identity is the result id only; name, dates and references are ignored.
            return this.IdDiagnosticActionResult.Equals(other.IdDiagnosticActionResult);
        }

        public override Boolean Equals(Object obj)
        {
            // Applies the same id test as the typed overload; other types fall through to
            // base.Equals.
            if (obj is OpDiagnosticActionResult) return this.IdDiagnosticActionResult == ((OpDiagnosticActionResult)obj).IdDiagnosticActionResult;
            else return base.Equals(obj);
        }

        public static Boolean operator ==(OpDiagnosticActionResult left, OpDiagnosticActionResult right)
        {
            // ReferenceEquals avoids re-entering this operator: two nulls are equal, and a null
            // and an instance are not.
            if (Object.ReferenceEquals(left, null)) return (Object.ReferenceEquals(right, null));
            return (left.Equals(right));
        }

        public static Boolean operator !=(OpDiagnosticActionResult left, OpDiagnosticActionResult right)
        {
            if (Object.ReferenceEquals(left, null)) return (!Object.ReferenceEquals(right, null));
            return (!left.Equals(right));
        }

        public override int GetHashCode()
        {
            // Hashing the id alone keeps equal objects on equal hashes, matching both Equals
            // overloads.
            return this.IdDiagnosticActionResult.GetHashCode();
        }

        #endregion

    }
}
