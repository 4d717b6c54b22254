/*
 * Wraps one diagnostic-action data row as a serializable business object: the row id, the owning
 * action id, a data type id, an index and an untyped value. Its navigation setters keep the
 * foreign-key ids in step with the assigned objects. ConvertList builds these objects from
 * database rows through the copy constructor and can then resolve DataType for the whole batch
 * with one provider call. Clone copies the scalar fields and, when given a provider, passes the
 * copy back through ConvertList so its reference is loaded too. Equality and hashing rest on
 * IdDiagnosticActionData alone, while ordering compares ToString text.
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
    /// DiagnosticActionData business object. It is used to interact with the user interface for all the operations.
    /// It can be serialized by the DataContractSerializer.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDiagnosticActionData : DB.DB_DIAGNOSTIC_ACTION_DATA, 
        IComparable, IEquatable<OpDiagnosticActionData>, IOpData, IOpChangeState, IOpDataProvider
    {
        #region DataContracts

        /// <summary>
        /// Backing field for DiagnosticAction, serialized with the object; only the property setter
        /// fills it, since neither constructor nor LoadNavigationProperties here sets it.
        /// </summary>
        [DataMember] private OpDiagnosticAction _DiagnosticAction;

        /// <summary>
        /// Backing field for DataType, filled by LoadNavigationProperties or AssignReferences and
        /// serialized so the resolved type travels with the object.
        /// </summary>
        [DataMember] private OpDataType _DataType;

        #endregion

        #region Data Properties

        /// <summary>
        /// Id of the object
        /// </summary>
        public Int64 IdDiagnosticActionData
        {
            get { return this.ID_DIAGNOSTIC_ACTION_DATA; }
            set { this.ID_DIAGNOSTIC_ACTION_DATA = value; }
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
        /// Id of a DataType
        /// </summary>
        public Int64 IdDataType
        {
            get { return this.ID_DATA_TYPE; }
            set { this.ID_DATA_TYPE = value; }
        }


        /// <summary>
        /// No description found in the database
        /// </summary>
        public Int32 IndexNbr
        {
            get { return this.INDEX_NBR; }
            set { this.INDEX_NBR = value; }
        }


        /// <summary>
        /// No description found in the database
        /// </summary>
        public Object Value
        {
            // Typed as Object, so its runtime type is whatever the row or caller stored; nothing
            // here checks it against DataType.
            get { return this.VALUE; }
            set { this.VALUE = value; }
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
                // Assigning the object also rewrites the foreign key from it, and assigning null
                // sets IdDiagnosticAction to 0 rather than keeping the old id.
                this.ID_DIAGNOSTIC_ACTION = value == null ? 0 : value.ID_DIAGNOSTIC_ACTION;
            }
        }


        /// <summary>
        /// Get or set the related DataType.
        /// This property is related to the IdDataType.
        /// </summary>
        public OpDataType DataType
        {
            get
            {
                return this._DataType;
            }

            set
            {
                this._DataType = value;
                // Same pairing for the data type: null resets IdDataType to 0, while setting
                // IdDataType directly leaves an already loaded DataType object in place.
                this.ID_DATA_TYPE = value == null ? (Int64) 0 : value.ID_DATA_TYPE;
            }
        }

            /// <summary>
            /// Get or set a referenced object (ie. OpOperation)
            /// </summary>
            public object ReferencedObject { get; set; }

        #endregion
        
        #region Constructors

        public OpDiagnosticActionData() : base()
        {

        }

        /// <summary>
        /// Hands the row to the base constructor; OpState, ReferencedObject and both navigation
        /// references are declared in this class and stay at their defaults.
        /// </summary>
        public OpDiagnosticActionData(DB.DB_DIAGNOSTIC_ACTION_DATA clone) : base(clone)
        {
            
        }

        #endregion

        #region Public methods

        public override string ToString()
        {
            // The text depends only on the id, e.g. id 42 gives "DiagnosticActionData [42]", and
            // CompareTo orders on this string.
            return "DiagnosticActionData [" + this.IdDiagnosticActionData.ToString() + "]";
        }

        public static List<OpDiagnosticActionData> ConvertList(DB.DB_DIAGNOSTIC_ACTION_DATA[] db_objects, 
            IDataProvider dataProvider)
        {
            // Short form that always loads navigation properties, with no automatic transaction,
            // ReadUncommitted isolation and a command timeout of 0.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpDiagnosticActionData> ConvertList(DB.DB_DIAGNOSTIC_ACTION_DATA[] db_objects,
            IDataProvider dataProvider, 
            bool loadNavigationProperties,
            bool autoTransaction = false, 
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            Int32 commandTimeout = 0
            )
        {
            // The capacity is preset to the row count; a null array throws here before any
            // provider call is made.
            List<OpDiagnosticActionData> ret = new List<OpDiagnosticActionData>(db_objects.Length);
            // Rows are wrapped in input order, so output index i matches input index i; Clone
            // relies on this when it takes element [0].
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpDiagnosticActionData(db_object)); });
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDiagnosticActionData> list,
            IDataProvider dataProvider,
            bool autoTransaction = false,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            Int32 commandTimeout = 0)
        {
            // A null or empty list returns at once without querying the provider.
            if (list != null && list.Count > 0)
            {
                Dictionary<Int64, OpDataType> _DataType;
                // One query covers all distinct data type ids, e.g. rows with ids 5, 5 and 7 ask
                // for [5, 7] once; the results are keyed by ID_DATA_TYPE, and ToDictionary throws
                // if the provider returns one id twice.
                _DataType = dataProvider
                        .GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout)
                        .ToDictionary(l => l.ID_DATA_TYPE);
                foreach (OpDiagnosticActionData item in list)
                {
                    // Going through the DataType setter also rewrites ID_DATA_TYPE from the object
                    // found; only DataType is resolved here, and DiagnosticAction is left as it
                    // was.
                    item.DataType = _DataType.TryGetValue(item.ID_DATA_TYPE);
                }
            }
        }

        /// <summary>
        /// This method load the custom data of DiagnosticActionDatas
        /// </summary>
        /// <param name="list"></param>
        /// <param name="dataProvider"></param>
        private static void LoadCustomData(ref List<OpDiagnosticActionData> list,
            IDataProvider dataProvider,
            bool autoTransaction = false, 
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, 
            Int32 commandTimeout = 0)
        {
            
        }

        /// <summary>
        /// Compare 2 OpDiagnosticActionData.
        /// Comparison is base on the ToString() method
        /// </summary>
        public Int32 CompareTo(Object obj)
        {
            // string.CompareTo on the display text is a culture-sensitive text order, not a
            // numeric one: id 10 sorts before id 9 because '1' precedes '9'. Any other object type
            // compares as 0.
            if (obj is OpDiagnosticActionData) return (this.ToString() == null ? 0 : this.ToString().CompareTo(((OpDiagnosticActionData)obj).ToString()));
            else return 0;
        }

        public Boolean Equals(OpDiagnosticActionData other)
        {
            if (other == null) return false;
            // Identity is the row id only; value, index and references are ignored, which matches
            // GetHashCode.
            return this.IdDiagnosticActionData.Equals(other.IdDiagnosticActionData);
        }

        public override Boolean Equals(Object obj)
        {
            // Applies the same id test as the typed overload; objects of other types fall through
            // to base.Equals.
            if (obj is OpDiagnosticActionData) return this.IdDiagnosticActionData == ((OpDiagnosticActionData)obj).IdDiagnosticActionData;
            else return base.Equals(obj);
        }

        public static Boolean operator ==(OpDiagnosticActionData left, OpDiagnosticActionData right)
        {
            // ReferenceEquals avoids re-entering this operator: two nulls are equal, and a null
            // and an instance are not.
            if (Object.ReferenceEquals(left, null)) return (Object.ReferenceEquals(right, null));
            return (left.Equals(right));
        }

        public static Boolean operator !=(OpDiagnosticActionData left, OpDiagnosticActionData right)
        {
            if (Object.ReferenceEquals(left, null)) return (!Object.ReferenceEquals(right, null));
            return (!left.Equals(right));
        }

        public override int GetHashCode()
        {
            // Hashing only the id keeps equal objects on equal hashes; changing the id of an
            // object already used as a dictionary key or set member breaks its lookup.
            return this.IdDiagnosticActionData.GetHashCode();
        }

        #endregion

        #region IOpData Implementation

        public long IdData
        {
            get { return this.IdDiagnosticActionData; }
            set { this.IdDiagnosticActionData = value; }
        }

        public int Index
        {
            get { return this.INDEX_NBR; }
            // The setter passes the current index, the requested one and this object to
            // OpDataUtil.SetNewIndex and stores its return value, so the stored index can differ
            // from the value assigned.
            set { this.INDEX_NBR = OpDataUtil.SetNewIndex(this.INDEX_NBR, value, this); }
        }

        public object Clone(IDataProvider dataProvider = null)
        {
            // Copies only the scalar columns; Index passes through its setter and therefore
            // through SetNewIndex, and references are not copied.
            OpDiagnosticActionData clone = new OpDiagnosticActionData
            {
                IdData = this.IdData,
                IdDiagnosticAction = this.IdDiagnosticAction,
                IdDataType = this.IdDataType,
                Index = this.Index,
                Value = this.Value
            };

            if (dataProvider != null)
            {
                // With a provider, ConvertList builds a fresh instance from the copy and loads its
                // DataType; the single-row array makes [0] the only element.
                clone = ConvertList(new DB.DB_DIAGNOSTIC_ACTION_DATA[] {clone}, dataProvider)[0];
            }

            // Set last because the instance returned by ConvertList is new and its OpState was
            // never assigned.
            clone.OpState = this.OpState;
            return clone;
        }

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Looks up a single DataType by id, without the batching of LoadNavigationProperties;
            // DiagnosticAction is not assigned here.
            this.DataType = dataProvider.GetDataType(ID_DATA_TYPE);
        }

        #endregion
    }
}
