/*
 * Wraps a device template database row as a business object, exposing its columns through
 * PascalCase properties and holding the related device type, pattern template, and creating and
 * confirming operators, plus the template's data rows. ConvertList builds these objects from raw
 * rows. It can then fill the related objects in batches, and it always loads each template's data
 * list from the data provider. Navigation setters keep the matching ID column in step with the
 * assigned object. Equality and hashing use only the template ID, while ordering uses the name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpDeviceTemplate : DB_DEVICE_TEMPLATE, IComparable, IEquatable<OpDeviceTemplate>, IOpChangeState
    {
        /// <summary>
        /// The wrappers read and write the inherited column fields directly, so each column has a
        /// single stored value; XmlIgnore keeps them out of XML output.
        /// </summary>
        [XmlIgnore]
        public int IdTemplate
        {
            get { return ID_TEMPLATE; }
            set { ID_TEMPLATE = value; }
        }
        [XmlIgnore]
        public Int32? IdTemplatePattern
        {
            get { return ID_TEMPLATE_PATTERN; }
            set { ID_TEMPLATE_PATTERN = value; }
        }
        [XmlIgnore]
        public int IdDeviceType
        {
            get { return ID_DEVICE_TYPE; }
            set { ID_DEVICE_TYPE = value; }
        }
        [XmlIgnore]
        public string FirmwareVersion
        {
            get { return FIRMWARE_VERSION; }
            set { FIRMWARE_VERSION = value; }
        }
        [XmlIgnore]
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }
        [XmlIgnore]
        public int CreatedBy
        {
            get { return CREATED_BY; }
            set { CREATED_BY = value; }
        }
        [XmlIgnore]
        public DateTime CreationDate
        {
            get { return CREATION_DATE; }
            set { CREATION_DATE = value; }
        }
        [XmlIgnore]
        public Int32? ConfirmedBy
        {
            get { return CONFIRMED_BY; }
            set { CONFIRMED_BY = value; }
        }
        [XmlIgnore]
        public DateTime? ConfirmDate
        {
            get { return CONFIRM_DATE; }
            set { CONFIRM_DATE = value; }
        }

        /// <summary>
        /// Related objects filled by LoadNavigationProperties or by the setters below; unlike the
        /// ID wrappers above, they are data contract members.
        /// </summary>
        [DataMember]
        private OpDeviceType _DeviceType;
        [DataMember]
        private OpDeviceTemplate _TemplatePattern;
        [DataMember]
        private OpOperator _CreatedOperator;
        [DataMember]
        private OpOperator _ConfirmedOperator;

        [XmlIgnore]
        public OpDeviceType DeviceType
        {
            get { return _DeviceType; }
            // Assigning the object also rewrites ID_DEVICE_TYPE, so the ID matches the assigned
            // type; null stores 0 because ID_DEVICE_TYPE is a plain int.
            set {
                _DeviceType = value;
                if (value == null)
                    ID_DEVICE_TYPE = 0;
                else
                    ID_DEVICE_TYPE = value.ID_DEVICE_TYPE;
            }
        }
        public OpDeviceTemplate TemplatePattern
        {
            get { return _TemplatePattern; }
            // A null pattern sets ID_TEMPLATE_PATTERN to null; otherwise the pattern's own
            // ID_TEMPLATE becomes this template's pattern ID.
            set {
                _TemplatePattern = value;
                ID_TEMPLATE_PATTERN = value == null ? (int?)null : value.ID_TEMPLATE;
            }
        }
        public OpOperator CreatedOperator
        {
            get { return _CreatedOperator; }
            // Same rule as DeviceType: null gives CREATED_BY 0, otherwise the operator's
            // ID_OPERATOR.
            set {
                _CreatedOperator = value;
                if (value == null)
                    CREATED_BY = 0;
                else
                    CREATED_BY = value.ID_OPERATOR;
            }
        }
        public OpOperator ConfirmedOperator
        {
            get { return _ConfirmedOperator; }
            // CONFIRMED_BY is nullable, so a null operator clears it instead of writing 0.
            set {
                _ConfirmedOperator = value;
                CONFIRMED_BY = value == null ? (int?)null : value.ID_OPERATOR;
            }
        }

        /// <summary>
        /// Starts empty in both constructors and is replaced in ConvertList by the rows returned
        /// from GetDeviceTemplateData.
        /// </summary>
        [DataMember]
        public List<OpDeviceTemplateData> DataList { get; set; }
        [DataMember]
        public OpChangeState OpState { get; set; }

        #region constructors

        public OpDeviceTemplate()
            : base()
        {
            DataList = new List<OpDeviceTemplateData>();
        }

        public OpDeviceTemplate(DB_DEVICE_TEMPLATE clone)
            : base(clone)
        {
            DataList = new List<OpDeviceTemplateData>();
        }

        #endregion

        public override string ToString()
        {
            return NAME;
        }

        #region List<>

        /// <summary>
        /// Defaults to loading navigation properties.
        /// </summary>
        public static List<OpDeviceTemplate> ConvertList(DB_DEVICE_TEMPLATE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }
        /// <summary>
        /// Each row is wrapped through the copy constructor in input order, so result index matches
        /// input index, which Clone relies on when it takes element 0. Navigation loading is
        /// optional, but LoadCustomData runs in every case, making one GetDeviceTemplateData call
        /// per template.
        /// </summary>
        public static List<OpDeviceTemplate> ConvertList(DB_DEVICE_TEMPLATE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpDeviceTemplate> ret = new List<OpDeviceTemplate>(db_objects.Length);

            db_objects.ToList().ForEach(db_object => { ret.Add(new OpDeviceTemplate(db_object)); });

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        /// <summary>
        /// Fetches each kind of related object once for the whole list using distinct IDs, then
        /// assigns them from dictionaries keyed by ID; for example three templates sharing device
        /// type 5 cause one GetDeviceType call with the single ID 5. A null or empty list does
        /// nothing.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpDeviceTemplate> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                //***LOAD_NAVIGATION***

                Dictionary<int, OpDeviceType> ddeviceTypeDictionary = dataProvider.GetDeviceType(list.Select(l => l.ID_DEVICE_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DEVICE_TYPE);
                // Only templates that have a pattern ID contribute IDs here; confirming operators
                // are filtered the same way below.
                Dictionary<int, OpDeviceTemplate> dtemplatePatternDictionary = dataProvider.GetDeviceTemplate(list.Where(l => l.ID_TEMPLATE_PATTERN.HasValue).Select(l => l.ID_TEMPLATE_PATTERN.Value).Distinct().ToArray(), false).ToDictionary(l => l.ID_TEMPLATE);
                Dictionary<int, OpOperator> dcreatedOperatorDictionary = dataProvider.GetOperator(list.Select(l => l.CREATED_BY).Distinct().ToArray()).ToDictionary(l => l.ID_OPERATOR);
                Dictionary<int, OpOperator> dconfirmedOperatorDictionary = dataProvider.GetOperator(list.Where(l => l.CONFIRMED_BY.HasValue).Select(l => l.CONFIRMED_BY.Value).Distinct().ToArray()).ToDictionary(l => l.ID_OPERATOR);

                foreach (OpDeviceTemplate l in list)
                {
                    l.DeviceType = ddeviceTypeDictionary.TryGetValue(l.ID_DEVICE_TYPE);
                    // Templates without a pattern or confirmer are skipped, so those properties
                    // keep whatever they held.
                    if (l.ID_TEMPLATE_PATTERN.HasValue)
                        l.TemplatePattern = dtemplatePatternDictionary.TryGetValue(l.ID_TEMPLATE_PATTERN.Value);
                    l.CreatedOperator = dcreatedOperatorDictionary.TryGetValue(l.CREATED_BY);
                    if (l.CONFIRMED_BY.HasValue)
                        l.ConfirmedOperator = dconfirmedOperatorDictionary.TryGetValue(l.CONFIRMED_BY.Value);

                    //***END_NAVIGATION***
                }
            }
        }

        /// <summary>
        /// Replaces DataList on every item with the list returned by the provider, discarding the
        /// list it held before.
        /// </summary>
        private static void LoadCustomData(ref List<OpDeviceTemplate> list, IDataProvider dataProvider)
        {
            //***LOAD_CUSTOM***
            foreach (OpDeviceTemplate l in list)
            {
                l.DataList = dataProvider.GetDeviceTemplateData(l.IdTemplate,false);
            }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by name through ToString and string.CompareTo; for example "Alpha" against "Beta"
        /// gives a negative result. A null own name, or an argument that is not a template, yields
        /// 0, meaning equal order.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDeviceTemplate)
                return this.ToString() == null ? 0 : this.ToString().CompareTo((obj as OpDeviceTemplate).ToString());
            else
                return 0;
        }

        #endregion

        #region IEquatable<OpDeviceTemplate> Members

        /// <summary>
        /// Identity is the template ID alone, so two instances with the same ID but different names
        /// or data are equal; GetHashCode follows the same rule.
        /// </summary>
        public bool Equals(OpDeviceTemplate other)
        {
            if (other == null)
                return false;

            return this.IdTemplate.Equals(other.IdTemplate);
        }

        /// <summary>
        /// Copies the column values, and DataList is shared by reference rather than duplicated.
        /// With a provider the copy is rebuilt through ConvertList, which reloads related objects
        /// and replaces DataList with a freshly loaded list, so the shared list remains only when
        /// no provider is given.
        /// </summary>
        public OpDeviceTemplate Clone(IDataProvider dataProvider)
        {
            OpDeviceTemplate item = new OpDeviceTemplate();
            item.IdTemplate = this.IdTemplate;
            item.IdTemplatePattern = this.IdTemplatePattern;
            item.IdDeviceType = this.IdDeviceType;
            item.FirmwareVersion = this.FirmwareVersion;
            item.Name = this.Name;
            item.CreatedBy = this.CreatedBy;
            item.CreationDate = this.CreationDate;
            item.ConfirmedBy = this.ConfirmedBy;
            item.ConfirmDate = this.ConfirmDate;
            item.DataList = this.DataList;
            
            if (dataProvider != null)
                item = OpDeviceTemplate.ConvertList(new DB_DEVICE_TEMPLATE[] { item }, dataProvider)[0];

            return item;
        }

        #endregion

        #region equality operators

        /// <summary>
        /// Arguments that are not templates fall through to the base class comparison.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            if (obj is OpDeviceTemplate)
                return this.IdTemplate == ((OpDeviceTemplate)obj).IdTemplate;

            return base.Equals(obj);
        }

        public static bool operator ==(OpDeviceTemplate left, OpDeviceTemplate right)
        {
            // Casting to object avoids calling this operator recursively; two nulls are equal, and
            // one null against a non-null is not.
            if (((object)left) == null) return ((object)right) == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpDeviceTemplate left, OpDeviceTemplate right)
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
