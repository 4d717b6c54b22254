/*
 * Wraps one database row of a device diagnostic recorded for a service list. It exposes the row's
 * columns as properties and links the related service list, diagnostic action and optional action
 * result objects. ConvertList turns an array of rows into these objects. LoadNavigationProperties
 * then fetches each kind of related object in one batched provider call and links it through the
 * reference setters, which keep the id columns in step. Equality and hashing rest on SerialNbr,
 * while ordering compares the ToString text.
 */
using System;
using System.Collections.Generic;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Diagnostics performed on a device for the service of a Service Order
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpServiceListDeviceDiagnostic : DB_SERVICE_LIST_DEVICE_DIAGNOSTIC, IComparable, IEquatable<OpServiceListDeviceDiagnostic>
		, IOpChangeState
    {
        #region DB_TABLE
        #region Getter / Setter

        /// <summary>
        /// SERIAL_NBR
        /// </summary>
        /// <returns>SerialNbr</returns>
        public long SerialNbr
        {
            get { return this.SERIAL_NBR; }
            set { this.SERIAL_NBR = value; }
        }
        /// <summary>
        /// ID_SERVICE_LIST
        /// </summary>
        /// <returns>IdServiceList</returns>
        public int IdServiceList
        {
            get { return this.ID_SERVICE_LIST; }
            set { this.ID_SERVICE_LIST = value; }
        }
        /// <summary>
        /// ID_DIAGNOSTIC_ACTION
        /// </summary>
        /// <returns>IdDiagnosticAction</returns>
        public int IdDiagnosticAction
        {
            get { return this.ID_DIAGNOSTIC_ACTION; }
            set { this.ID_DIAGNOSTIC_ACTION = value; }
        }
        /// <summary>
        /// ID_DIAGNOSTIC_ACTION_RESULT
        /// </summary>
        /// <returns>IdDiagnosticActionResult</returns>
        public int? IdDiagnosticActionResult
        {
            get { return this.ID_DIAGNOSTIC_ACTION_RESULT; }
            set { this.ID_DIAGNOSTIC_ACTION_RESULT = value; }
        }
        /// <summary>
        /// INPUT_TEXT
        /// </summary>
        /// <returns>InputText</returns>
        public string InputText
        {
            get { return this.INPUT_TEXT; }
            set { this.INPUT_TEXT = value; }
        }
        /// <summary>
        /// DAMAGE_LEVEL
        /// </summary>
        /// <returns>DamageLevel</returns>
        public object DamageLevel
        {
            get { return this.DAMAGE_LEVEL; }
            set { this.DAMAGE_LEVEL = value; }
        }

        #endregion
        #endregion

        #region References
        #region Member variables

        /// <summary>
        /// Loaded reference objects, serialized along with the row columns; set them through their
        /// public properties so the matching id column changes with them.
        /// </summary>
        [DataMember]
        private OpServiceList _ServiceList;
        [DataMember]
        private OpDiagnosticAction _DiagnosticAction;
        [DataMember]
        private OpDiagnosticActionResult _DiagnosticActionResult;

        #endregion


        /// <summary>
        /// ID_SERVICE_LIST
        /// </summary>
        public OpServiceList ServiceList
        {
            get { return this._ServiceList; }
            set
            {
                this._ServiceList = value;
                // Assigning null resets the id column to 0 instead of keeping the old id, so the
                // row then refers to no service list.
                this.ID_SERVICE_LIST = (value == null ? 0 : value.ID_SERVICE_LIST);
            }
        }
        /// <summary>
        /// ID_DIAGNOSTIC_ACTION
        /// </summary>
        public OpDiagnosticAction DiagnosticAction
        {
            get { return this._DiagnosticAction; }
            set
            {
                this._DiagnosticAction = value;
                // As with ServiceList, a null action writes 0 into ID_DIAGNOSTIC_ACTION.
                this.ID_DIAGNOSTIC_ACTION = (value == null ? 0 : value.ID_DIAGNOSTIC_ACTION);
            }
        }
        /// <summary>
        /// ID_DIAGNOSTIC_ACTION_RESULT
        /// </summary>
        public OpDiagnosticActionResult DiagnosticActionResult
        {
            get { return this._DiagnosticActionResult; }
            set
            {
                this._DiagnosticActionResult = value;
                // The result column is nullable, so clearing the reference stores null instead of
                // 0, and LoadNavigationProperties then treats the row as having no result to look
                // up.
                this.ID_DIAGNOSTIC_ACTION_RESULT = (value == null ? (int?)null : value.ID_DIAGNOSTIC_ACTION_RESULT);
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Change-tracking state required by IOpChangeState; it is not one of the wrapped table
        /// columns.
        /// </summary>
        [DataMember]
        public OpChangeState OpState
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the Diagnostic Action Result as string
        /// </summary>
        public string DiagnosticActionResultValue
        {
            get
            {
                // The branch needs both the id and the loaded reference; if navigation
                // properties were not loaded, DiagnosticActionResult is null and only the free
                // text is shown.
                if (IdDiagnosticActionResult.HasValue && DiagnosticActionResult != null)
                {
                    // Example: a result described as 'Cracked' with AllowInputText set and
                    // InputText 'left side' gives 'Cracked : left side'; with AllowInputText
                    // cleared, the same result gives just 'Cracked' and InputText is ignored.
                    return DiagnosticActionResult.AllowInputText
                        ? DiagnosticActionResult.Descr.Description + " : " + InputText
                        : DiagnosticActionResult.Descr.Description;
                }
                return InputText;
            }
        }

        #endregion

        #region Constructors

        public OpServiceListDeviceDiagnostic()
            : base()
        {
        }

        /// <summary>
        /// Copies the row columns through the base constructor; the reference objects and OpState
        /// are not set here and are filled later by LoadNavigationProperties or by the caller.
        /// </summary>
        public OpServiceListDeviceDiagnostic(DB_SERVICE_LIST_DEVICE_DIAGNOSTIC clone)
        : base(clone)
        {
        }
        #endregion

        public override string ToString()
        {
            // Only the serial number tells instances apart in this text, and CompareTo sorts by
            // this text.
            return "ServiceListDeviceDiagnostic [" + this.SerialNbr.ToString() + "]";
        }

        #region Convert

        /// <summary>
        /// This Method converts an array of database objects into a list of business objects
        /// </summary>
        /// <param name="db_objects">Array of Database Objects</param>
        /// <returns>List of business objects</returns>
        public static List<OpServiceListDeviceDiagnostic> ConvertList(DB_SERVICE_LIST_DEVICE_DIAGNOSTIC[] db_objects, IDataProvider dataProvider)
        {
            // Shorthand that always loads navigation properties, with no automatic transaction, at
            // ReadUncommitted isolation and with a command timeout of 0.
            return ConvertList(db_objects, dataProvider, true, false, System.Data.IsolationLevel.ReadUncommitted, 0);
        }

        /// <summary>
        /// This Method converts an array of database objects into a list of business objects
        /// </summary>
        /// <param name="db_objects">Array of Database Objects</param>
        /// <returns>List of business objects</returns>
        public static List<OpServiceListDeviceDiagnostic> ConvertList(DB_SERVICE_LIST_DEVICE_DIAGNOSTIC[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // db_objects must not be null because its Length is read to size the list; an empty
            // array gives an empty list, and the loaders below then do nothing.
            List<OpServiceListDeviceDiagnostic> ret = new List<OpServiceListDeviceDiagnostic>(db_objects.Length);
            db_objects.ToList().ForEach(delegate(DB_SERVICE_LIST_DEVICE_DIAGNOSTIC db_object)
            {
                ret.Add(new OpServiceListDeviceDiagnostic(db_object));
            });

            // Navigation properties are attached before LoadCustomData runs, so the custom step
            // sees linked objects whenever they were requested.
            if (loadNavigationProperties != false)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        /// <summary>
        /// This Method converts a list of unfilled Objects into a list of objects with complete navigation properties
        /// </summary>
        /// <param name="list">the list to be filled with related objects</param>
        /// <param name="dataProvider">data provider used to fill the objects (DB, SERVICE, ...)</param>
        public static void LoadNavigationProperties(ref List<OpServiceListDeviceDiagnostic> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Each reference type is fetched with one provider call over the distinct ids, so
                // repeated ids add no cost; for service list ids 7, 7 and 9 the request carries
                // only 7 and 9.
                int[] idServiceLists = list.Select(l => l.ID_SERVICE_LIST).Distinct().ToArray();
                // ToDictionary needs the provider to return each id at most once; a repeated id
                // would throw ArgumentException.
                Dictionary<int, OpServiceList> dictServiceList = dataProvider.GetServiceList(idServiceLists, false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_SERVICE_LIST);
                int[] idDiagnosticActions = list.Select(l => l.ID_DIAGNOSTIC_ACTION).Distinct().ToArray();
                Dictionary<int, OpDiagnosticAction> dictDiagnosticAction = dataProvider.GetDiagnosticAction(idDiagnosticActions, false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DIAGNOSTIC_ACTION);
                // Rows with no result id are left out of the request, so a list where every result
                // id is null asks the provider for an empty id array.
                int[] idDiagnosticActionResults = list.Where(l=>l.ID_DIAGNOSTIC_ACTION_RESULT.HasValue).Select(l => l.ID_DIAGNOSTIC_ACTION_RESULT.Value).Distinct().ToArray();
                Dictionary<int, OpDiagnosticActionResult> dictDiagnosticActionResult = dataProvider.GetDiagnosticActionResult(idDiagnosticActionResults, false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DIAGNOSTIC_ACTION_RESULT);

                foreach (var item in list)
                {
                    // Linking goes through the property setters, so each id column is rewritten
                    // from whatever the lookup returns.
                    item.ServiceList = dictServiceList.TryGetValue(item.ID_SERVICE_LIST);
                    item.DiagnosticAction = dictDiagnosticAction.TryGetValue(item.ID_DIAGNOSTIC_ACTION);
                    // Items without a result id keep DiagnosticActionResult unset instead of
                    // getting a lookup.
                    if (item.ID_DIAGNOSTIC_ACTION_RESULT.HasValue)
                    {
                        item.DiagnosticActionResult = dictDiagnosticActionResult.TryGetValue(item.ID_DIAGNOSTIC_ACTION_RESULT.Value);
                    }
                }
            }
        }

        private static void LoadCustomData(ref List<OpServiceListDeviceDiagnostic> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        #endregion

        #region Compare, Equals

        /// <summary>
        /// Orders by ToString text, so serial numbers compare as strings: serial 10 sorts before
        /// serial 9 because '1' precedes '9'. An object of any other type compares as equal (0).
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpServiceListDeviceDiagnostic)
            {
                if (ToString() != null)
                {
                    return ToString().CompareTo((obj as OpServiceListDeviceDiagnostic).ToString());
                }
                return 0;
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Two diagnostics are equal when their SerialNbr values match, whatever their other
        /// columns or loaded references are; a null other is never equal.
        /// </summary>
        public bool Equals(OpServiceListDeviceDiagnostic other)
        {
            if ((Object)other == null)
            {
                return false;
            }
            return (SerialNbr.Equals(other.SerialNbr));
        }


        public override bool Equals(Object obj)
        {
            if (obj is OpServiceListDeviceDiagnostic)
            {
                return SerialNbr == ((OpServiceListDeviceDiagnostic)obj).SerialNbr;
            }
            else
            {
                // Objects of other types fall back to the base class comparison.
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpServiceListDeviceDiagnostic left, OpServiceListDeviceDiagnostic right)
        {
#pragma warning disable CS0253 // Possible unintended reference comparison; right hand side needs cast
            // Casting to object makes the null test a reference check rather than a recursive call
            // into this operator; two nulls are equal, and null never equals an instance.
            if ((object)left == null)
            {
                return (object)right == null;
            }
            return left.Equals(right);
#pragma warning restore CS0253 // Possible unintended reference comparison; right hand side needs cast
        }

        public static bool operator !=(OpServiceListDeviceDiagnostic left, OpServiceListDeviceDiagnostic right)
        {
            if ((Object)left == null)
            {
                return !((Object)right == null);
            }
            return !left.Equals(right);
        }


        /// <summary>
        /// Hashes the same SerialNbr that Equals compares, so equal objects share a hash code;
        /// changing SerialNbr while the object sits in a hash-based collection leaves it stored
        /// under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return SerialNbr.GetHashCode();
        }

        #endregion
    }
}
