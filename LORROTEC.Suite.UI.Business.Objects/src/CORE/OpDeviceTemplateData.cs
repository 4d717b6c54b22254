/*
 * Wraps a device template data row, a value of a given data type at an index within a template, as
 * a business object with change tracking. Column fields are exposed through wrapper properties.
 * ConvertList can load the data type object in one batch, and its setter keeps it in step with
 * ID_DATA_TYPE. Constructors mark items created in code New and items built from rows Loaded, and
 * Clone carries over the source's state. Equality, hashing and ordering all depend only on the
 * template ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpDeviceTemplateData : DB_DEVICE_TEMPLATE_DATA, IComparable, IEquatable<OpDeviceTemplateData>, IOpData, IOpChangeState
    {
        [XmlIgnore]
        public int IdTemplate
        {
            get { return ID_TEMPLATE; }
            set { ID_TEMPLATE = value; }
        }
        [XmlIgnore]
        public long IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
        }
        [XmlIgnore]
        public int Index
        {
            get { return INDEX_NBR; }
            set { INDEX_NBR = value; }
        }
        /// <summary>
        /// Assignment goes through OpDataUtil.SetNewValue with the old value, the new value and
        /// this item, and VALUE receives that call's result rather than the assigned value
        /// directly.
        /// </summary>
        [XmlIgnore]
        public object Value
        {
            get { return VALUE; }
            set { VALUE = OpDataUtil.SetNewValue<object, OpDeviceTemplateData>(VALUE, value, this); }
        }

        [DataMember]
        private OpDataType _DataType;

        /// <summary>
        /// Maps onto ID_TEMPLATE rather than a separate column; Convert.ToInt32 throws
        /// OverflowException for values outside the int range, such as 3000000000.
        /// </summary>
        public long IdData
        {
            get { return ID_TEMPLATE; }
            set { ID_TEMPLATE = Convert.ToInt32(value); }
        }
        public object ReferencedObject { get; set; }
        [XmlIgnore]
        public OpDataType DataType
        {
            get { return _DataType; }
            set
            {
                // Null stores 0 in ID_DATA_TYPE; otherwise the type's own ID is copied so the
                // object and the ID agree.
                _DataType = value;
                if (value == null)
                    ID_DATA_TYPE = 0;
                else
                    ID_DATA_TYPE = value.ID_DATA_TYPE;
            }
        }
        [DataMember]
        public OpChangeState OpState { get; set; }
        [DataMember]
        public DataStatus DataStatus { get; set; }

        #region constructors

        public OpDeviceTemplateData()
            : base()
        {
            // Items created in code start as New, while the copy constructor below marks database
            // rows as Loaded.
            OpState = OpChangeState.New;
        }

        public OpDeviceTemplateData(DB_DEVICE_TEMPLATE_DATA clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion

        public override string ToString()
        {
            return "DeviceTemplateData [" + IdTemplate.ToString() + "]";
        }

        #region List<>

        public static List<OpDeviceTemplateData> ConvertList(DB_DEVICE_TEMPLATE_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }
        /// <summary>
        /// Wraps each row in order with state Loaded, then optionally loads DataType through one
        /// batched GetDataType call over distinct IDs; LoadCustomData is called but has no body.
        /// </summary>
        public static List<OpDeviceTemplateData> ConvertList(DB_DEVICE_TEMPLATE_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpDeviceTemplateData> ret = new List<OpDeviceTemplateData>(db_objects.Length);

            db_objects.ToList().ForEach(db_object => { ret.Add(new OpDeviceTemplateData(db_object)); });

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDeviceTemplateData> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                //***LOAD_NAVIGATION***

                Dictionary<long, OpDataType> ddataTypeDictionary = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);

                foreach (OpDeviceTemplateData l in list)
                {
                    l.DataType = ddataTypeDictionary.TryGetValue(l.ID_DATA_TYPE);

                    //***END_NAVIGATION***
                }
            }
        }

        private static void LoadCustomData(ref List<OpDeviceTemplateData> list, IDataProvider dataProvider)
        {
            //***LOAD_CUSTOM***
        }

        #endregion

        /// <summary>
        /// Copies the columns and DataStatus. With a provider, the copy is rebuilt through
        /// ConvertList, whose new object has state Loaded and no DataStatus, so both are assigned
        /// again afterwards. Without a provider, the constructor's New state is likewise
        /// overwritten with the source's state.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpDeviceTemplateData dt = new OpDeviceTemplateData();
            dt.IdTemplate = this.IdTemplate;
            dt.IdDataType = this.IdDataType;
            dt.Index = this.Index;
            dt.Value = this.Value;
            dt.DataStatus = this.DataStatus;

            if (dataProvider != null)
                dt = OpDeviceTemplateData.ConvertList(new DB_DEVICE_TEMPLATE_DATA[] { dt }, dataProvider)[0];

            dt.OpState = this.OpState;
            dt.DataStatus = this.DataStatus;
            return dt;
        }

        #region IComparable Members

        /// <summary>
        /// Compares the ToString texts, which contain only the template ID, as strings, so ID 12
        /// sorts before ID 9 because the character 1 precedes 9.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDeviceTemplateData)
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpDeviceTemplateData).ToString());
            else
                return 0;
        }

        #endregion

        #region IEquatable<OpDeviceTemplateData> Members

        /// <summary>
        /// Only IdTemplate is compared, so all data rows of one template are equal to each other
        /// and share a hash code, whatever their data type or index.
        /// </summary>
        public bool Equals(OpDeviceTemplateData other)
        {
            if (other == null)
                return false;

            return this.IdTemplate.Equals(other.IdTemplate);
        }

        #endregion

        #region equality operators
        public override bool Equals(System.Object obj)
        {
            if (obj is OpDeviceTemplateData)
                return this.IdTemplate == ((OpDeviceTemplateData)obj).IdTemplate;

            return base.Equals(obj);
        }
        /// <summary>
        /// Object casts stop the operator from calling itself; null equals only null.
        /// </summary>
        public static bool operator ==(OpDeviceTemplateData left, OpDeviceTemplateData right)
        {
            if (((object)left) == null) return ((object)right) == null;
            return left.Equals(right);
        }
        public static bool operator !=(OpDeviceTemplateData left, OpDeviceTemplateData right)
        {
            if (((object)left) == null) return ((object)right) != null;
            return !left.Equals(right);
        }
        public override int GetHashCode()
        {
            return this.IdTemplate.GetHashCode();
        }
        #endregion

    }
}
