/*
 * Wraps a device connection row, made of a serial number, an optional parent serial and an
 * optional time, in a business object. The object also carries a per-object dictionary of dynamic
 * values and a typed data list. The two constructors differ only in the change state they set: New
 * for an empty object, Loaded for one copied from a row. ConvertList builds objects from rows and
 * forwards its transaction settings to LoadNavigationProperties and LoadCustomData, each guarded
 * by its own flag. Equality, hashing, Key, the reference key and IdObject all expose
 * IdDeviceConnection, and ToString, which drives sorting, returns the description text.
 */
using System;
using LORROTEC.Suite.Data.DB.DW;
using LORROTEC.Suite.Common.Enums;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using System.Globalization;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    /// <summary>
    /// Adds the dynamic-value, reference, description and typed-object interfaces on top of the row
    /// type, with every key-like member returning the same id.
    /// </summary>
    [Serializable()]
    [DataContract]
    public class OpDeviceConnection :
        DB_DEVICE_CONNECTION,
        IComparable,
        IEquatable<OpDeviceConnection>,
        IOpChangeState,
        IOpDynamic,
        IReferenceType,
        IOpDescription,
        IOpObject<Custom.OpDeviceConnectionData>

    {

        /// <summary>
        /// Backing store for DynamicValues. It is marked as a data member so its entries travel
        /// with the object when serialized.
        /// </summary>
        [DataMember]
        private System.Collections.Generic.Dictionary<string, object> dynamicValues;

        public long IdDeviceConnection { get { return ID_DEVICE_CONNECTION; } set { ID_DEVICE_CONNECTION = value; } }
        public long SerialNbr { get { return SERIAL_NBR; } set { SERIAL_NBR = value; } }
        public long? SerialNbrParent { get { return SERIAL_NBR_PARENT; } set { SERIAL_NBR_PARENT = value; } }
        public DateTime? Time { get { return TIME; } set { TIME = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }



        #region<<< Constructors >>>
        /// <summary>
        /// DynamicValues and DataList are created here so callers can add to them without null
        /// checks. OpState New marks an object that was not read from a row.
        /// </summary>
        public OpDeviceConnection()
        {
            // Set operational state
            OpState = OpChangeState.New;

            // Dynamic properties
            DynamicValues = new System.Collections.Generic.Dictionary<string, object>();

            DataList = new OpDataList<Custom.OpDeviceConnectionData>();
        }

        /// <summary>
        /// Same setup as the default constructor, but OpState is Loaded because the values came
        /// from an existing row.
        /// </summary>
        public OpDeviceConnection(DB_DEVICE_CONNECTION clone) : base(clone)
        {
            // Set operational state
            OpState = OpChangeState.Loaded;

            // Dynamic properties
            DynamicValues = new System.Collections.Generic.Dictionary<string, object>();

            DataList = new OpDataList<Custom.OpDeviceConnectionData>();
        }
        #endregion


        #region<<< Methods and Functions >>>
        /// <summary>
        /// Delegates to GetDescription with no culture, so id 15 gives "DeviceConnection [15]".
        /// </summary>
        public override string ToString()
        {
            return GetDescription();
        }
        #endregion


        #region<<< Conversion methods and functions >>>
        public static System.Collections.Generic.List<OpDeviceConnection> ConvertList(DB_DEVICE_CONNECTION[] db_objects,
            IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider,
                loadNavigationProperties: true,
                loadCustomData: true);
        }

        /// <summary>
        /// db_objects must not be null, since its Length sizes the list. The transaction flag,
        /// isolation level and timeout are passed unchanged to both loaders, and the two-argument
        /// overload sets both load flags to true.
        /// </summary>
        public static System.Collections.Generic.List<OpDeviceConnection> ConvertList(
            DB_DEVICE_CONNECTION[] db_objects,
            IDataProvider dataProvider,
            bool loadNavigationProperties = true,
            bool loadCustomData = true,
            bool autoTransaction = false,
            System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            System.Collections.Generic.List<OpDeviceConnection>
                ret = new System.Collections.Generic.List<OpDeviceConnection>(db_objects.Length);

            System.Linq.Enumerable.ToList(db_objects).ForEach(db_object =>
                ret.Add(new OpDeviceConnection(db_object)));

            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider,
                autoTransaction, transactionLevel, commandTimeout);

            if (loadCustomData) LoadCustomData(ref ret, dataProvider,
                autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        #region<<< Navigation properties load >>>
        public static void LoadNavigationProperties(ref System.Collections.Generic.List<OpDeviceConnection> list,
            IDataProvider dataProvider,
            bool autoTransaction = false,
            System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                foreach (OpDeviceConnection obj in list)
                {
                }

             }
        }
        #endregion

        /// <summary>
        /// Data list
        /// </summary>
        [DataMember]
        public OpDataList<Custom.OpDeviceConnectionData> DataList { get; set; }

        private static void LoadCustomData(ref System.Collections.Generic.List<OpDeviceConnection> list,
            IDataProvider dataProvider,
            bool autoTransaction = false,
            System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
        }
        #endregion

        #region Comparer interface
        /// <summary>
        /// Compares description strings, so ids order as text: "DeviceConnection [100]" comes
        /// before "DeviceConnection [20]". Objects of other types compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDeviceConnection)
            {
                if (this.ToString() != null) return this.ToString().CompareTo(((OpDeviceConnection)obj).ToString());
                else return 0;
            }
            else
                return 0;
        }
        #endregion

        #region IEquatable<OpDeviceConnection> Members

        public bool Equals(OpDeviceConnection other)
        {
            // The == overload casts to object before testing for null, so this check does not
            // recurse.
            if (other == null) return false;
            return (this.IdDeviceConnection.Equals(other.IdDeviceConnection));
        }
        #endregion

        #region Equals override members
        /// <summary>
        /// Override the Object.Equals(object o) method
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Other types fall back to the base class's Equals.
            if (obj is OpDeviceConnection)
                return IdDeviceConnection == ((OpDeviceConnection)obj).IdDeviceConnection;
            else
                return base.Equals(obj);
        }

        public static bool operator ==(OpDeviceConnection left, OpDeviceConnection right)
        {
            // Casting to object turns these into reference null checks and avoids calling this
            // operator again.
            if (((object)left) == null)
                return ((object)right) == null;
            else
                return (left.Equals(right));
        }

        public static bool operator !=(OpDeviceConnection left, OpDeviceConnection right)
        {
            if (((object)left) == null)
                return ((object)right) != null;
            else
                return !(left.Equals(right));
        }
        #endregion

        /// <summary>
        /// Hashes the same id that Equals compares, keeping equal objects in one hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return IdDeviceConnection.GetHashCode();
        }

        #region IKeyType Members

        /// <summary>
        /// Returns the id boxed as object, so callers comparing keys get a boxed long, not an int.
        /// </summary>
        public object Key { get { return IdDeviceConnection; } }
        #endregion

        #region IOpDynamic Members

        /// <summary>
        /// Dynamic object.
        ///     It is a dictionary you can use as a variable container in memory.
        ///     It's a usefull alternative to declare a custom type field.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, object> DynamicValues { get => dynamicValues; set => dynamicValues = value; }
        /// <summary>
        /// Returns this object itself.
        /// </summary>
        public object Owner { get => this; }

        #endregion

        #region IReferenceType Members

        /// <summary>
        /// GetReferenceKey and GetReferenceValue return the id and the object, and GetReferenceType
        /// tags both as DEVICE_CONNECTION.
        /// </summary>
        public object GetReferenceKey()
        {
            return IdDeviceConnection;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.DEVICE_CONNECTION;
        }

        #endregion

        #region IOpDescription Members
        /// <summary>
        /// The culture argument is not used, so the text is the same in every culture.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            return string.Format($"DeviceConnection [{IdDeviceConnection.ToString()}]");
        }

        #endregion

        #region IOpObject members
        /// <summary>
        /// Kept out of XML serialization. The setter converts with Convert.ToInt64, so 42 or "42"
        /// both set id 42, a null sets 0, and text that is not a number throws FormatException.
        /// </summary>
        [XmlIgnore]
        public object IdObject { get { return this.IdDeviceConnection; } set { this.IdDeviceConnection = Convert.ToInt64(value); } }

        #endregion

        #region IOpCustomFormatString

        public string CustomFormatString { get; set; }

        #endregion

    }
}
