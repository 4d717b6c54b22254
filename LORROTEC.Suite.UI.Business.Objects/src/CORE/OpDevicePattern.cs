/*
 * Wraps a device pattern row (a named pattern with serial number, creator, creation date, template
 * and optional distributor) in a business object that also holds the pattern's data records.
 * ConvertList wraps rows and can resolve the distributor, template and creating operator with one
 * provider query per kind. It then replaces each object's DataList with a separate provider query
 * per pattern. The navigation setters write the referenced object's id back into the row field,
 * ordering follows the name, and equality, hashing and the operators use IdPattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System.Xml.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpDevicePattern : DB_DEVICE_PATTERN, IComparable, IEquatable<OpDevicePattern>, IOpChangeState
    {
        #region Properties

        [XmlIgnore()]
        public Int64 IdPattern
        {
            get { return this.ID_PATTERN; }
            set { this.ID_PATTERN = value; }
        }

        [XmlIgnore()]
        public Int64 SerialNbr
        {
            get { return this.SERIAL_NBR; }
            set { this.SERIAL_NBR = value; }
        }

        /// <summary>
        /// This id is nullable because a pattern may have no distributor, and both the distributor
        /// lookup and its setter respect that.
        /// </summary>
        [XmlIgnore()]
        public Int32? IdDistributor
        {
            get { return this.ID_DISTRIBUTOR; }
            set { this.ID_DISTRIBUTOR = value; }
        }

        [XmlIgnore()]
        public String Name
        {
            get { return this.NAME; }
            set { this.NAME = value; }
        }

        [XmlIgnore()]
        public DateTime CreationDate
        {
            get { return this.CREATION_DATE; }
            set { this.CREATION_DATE = value; }
        }

        [XmlIgnore()]
        public Int32 CreatedBy
        {
            get { return this.CREATED_BY; }
            set { this.CREATED_BY = value; }
        }

        [XmlIgnore()]
        public Int32 IdTemplate
        {
            get { return this.ID_TEMPLATE; }
            set { this.ID_TEMPLATE = value; }
        }

        #endregion

        #region Element Properties

        [DataMember]
        private OpDistributor _Distributor;

        /// <summary>
        /// Assigning null stores a null ID_DISTRIBUTOR rather than 0, unlike Template and
        /// CreatedOperator.
        /// </summary>
        [XmlIgnore()]
        public OpDistributor Distributor
        {
            get { return _Distributor; }
            set
            {
                _Distributor = value;
                ID_DISTRIBUTOR = value != null ? value.ID_DISTRIBUTOR : default(Int32?);
            }
        }

        [DataMember]
        private OpDeviceTemplate _Template;

        /// <summary>
        /// Assigning a template copies its ID_TEMPLATE, and null resets the id to 0.
        /// </summary>
        [XmlIgnore()]
        public OpDeviceTemplate Template
        {
            get { return _Template; }
            set
            {
                _Template = value;
                ID_TEMPLATE = value == null ? 0 : value.ID_TEMPLATE;
            }
        }

        [DataMember]
        private OpOperator _CreatedOperator;

        /// <summary>
        /// CREATED_BY takes the operator's ID_OPERATOR, or 0 for null.
        /// </summary>
        public OpOperator CreatedOperator
        {
            get { return _CreatedOperator; }
            set
            {
                _CreatedOperator = value;
                CREATED_BY = value == null ? 0 : value.ID_OPERATOR;
            }
        }

        /// <summary>
        /// This is a plain list, and LoadCustomData replaces it as a whole with the provider's list
        /// instead of appending to it.
        /// </summary>
        [DataMember]
        public List<OpDevicePatternData> DataList { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion

        #region Constructors

        public OpDevicePattern()
        {
            DataList = new List<OpDevicePatternData>();
        }

        public OpDevicePattern(DB_DEVICE_PATTERN clone)
            : base(clone)
        {
            DataList = new List<OpDevicePatternData>();
        }

        #endregion

        #region ToString

        public override String ToString()
        {
            // Returns the raw NAME, which may be null; in that case CompareTo reports this object
            // as equal to every other pattern.
            return NAME;
        }

        #endregion

        #region ConvertList

        #region Convert

        public static List<OpDevicePattern> ConvertList(DB_DEVICE_PATTERN[] db_objects, IDataProvider dataProvider)
        {
            // The short overload resolves navigation properties by default.
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpDevicePattern> ConvertList(DB_DEVICE_PATTERN[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            var ret = new List<OpDevicePattern>(db_objects.Length);
            db_objects.ToList().ForEach(delegate (DB_DEVICE_PATTERN db_object) { ret.Add(new OpDevicePattern(db_object)); });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            // Custom data is loaded whether or not navigation properties were.
            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        #endregion

        #region NavigationProperties

        public static void LoadNavigationProperties(ref List<OpDevicePattern> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Only non-null distributor ids are requested, so patterns without a distributor
                // add nothing to the query. Each dictionary needs distinct keys from the provider,
                // because ToDictionary throws on a duplicate.
                var atDistributor = dataProvider.GetDistributor(list.Where(l => l.ID_DISTRIBUTOR.HasValue).Select(l => l.ID_DISTRIBUTOR.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DISTRIBUTOR);
                var atDeviceTemplate = dataProvider.GetDeviceTemplate(list.Select(l => l.ID_TEMPLATE).Distinct().ToArray(), false).ToDictionary(l => l.ID_TEMPLATE);
                var atOperator = dataProvider.GetOperator(list.Select(l => l.CREATED_BY).Distinct().ToArray()).ToDictionary(l => l.ID_OPERATOR);
                foreach (var l in list)
                {
                    // The distributor is set only when the pattern has one, so a null id stays
                    // null.
                    if (l.ID_DISTRIBUTOR != null) l.Distributor = atDistributor.TryGetValue(l.ID_DISTRIBUTOR.Value);
                    // The template is set only when the lookup finds one; otherwise the setter is
                    // skipped and ID_TEMPLATE keeps its row value instead of being reset to 0.
                    if (atDeviceTemplate.TryGetValue(l.ID_TEMPLATE) != null) l.Template = atDeviceTemplate.TryGetValue(l.ID_TEMPLATE);
                    // Unlike the template, the operator is assigned whatever the lookup returns,
                    // so a null result makes the setter store 0 in CREATED_BY.
                    l.CreatedOperator = atOperator.TryGetValue(l.CREATED_BY);
                }
            }
        }

        #endregion

        #region CustomData

        private static void LoadCustomData(ref List<OpDevicePattern> list, IDataProvider dataProvider)
        {
            foreach (var l in list)
            {
                // Runs one provider query per pattern, so 50 patterns mean 50 calls, and each
                // returned list replaces DataList outright.
                l.DataList = dataProvider.GetDevicePatternData(l.IdPattern, false);
            }
        }

        #endregion

        #endregion

        #region ToString

        /// <summary>
        /// Orders by name text; a non-matching argument, or a null own name, gives 0.
        /// </summary>
        public Int32 CompareTo(Object obj)
        {
            if (obj is OpDevicePattern)
            {
                if (ToString() != null)
                {
                    return ToString().CompareTo((obj as OpDevicePattern).ToString());
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// The null test goes through the overloaded ==, whose inner Equals call with null ends in
        /// the operator's null branch. Otherwise equality uses IdPattern alone.
        /// </summary>
        public Boolean Equals(OpDevicePattern other)
        {
            if (other == null)
            {
                return false;
            }
            return IdPattern.Equals(other.IdPattern);
        }

        #endregion

        #region NEW METHODS

        #region Clone objects

        public OpDevicePattern Clone(IDataProvider dataProvider)
        {
            OpDevicePattern opDevPat = new OpDevicePattern();
            opDevPat.IdPattern = this.IdPattern;
            opDevPat.SerialNbr = this.SerialNbr;
            opDevPat.IdDistributor = this.IdDistributor;
            opDevPat.Name = this.Name;
            opDevPat.CreationDate = this.CreationDate;
            opDevPat.CreatedBy = this.CreatedBy;
            opDevPat.IdTemplate = this.IdTemplate;
            // Without a provider, the copy and the original share this same list object, so adding
            // a record to one shows in the other.
            opDevPat.DataList = this.DataList;
            if (dataProvider != null)
            {
                // With a provider, ConvertList wraps the copy again: navigation properties are
                // resolved, and DataList is replaced by a fresh provider query, which leaves the
                // original's list untouched.
                opDevPat = OpDevicePattern.ConvertList(new DB_DEVICE_PATTERN[] { opDevPat }, dataProvider)[0];
            }
            return opDevPat;
        }

        #endregion

        #endregion NEW METHODS

        #region Overrides

        public override Boolean Equals(Object obj)
        {
            if (obj is OpDevicePattern)
            {
                // Another pattern compares by IdPattern; a non-pattern argument, including null,
                // goes to the base class comparison.
                return this.IdPattern == (obj as OpDevicePattern).IdPattern;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public static Boolean operator ==(OpDevicePattern left, OpDevicePattern right)
        {
            // The object casts avoid calling this operator again. Two nulls are equal, and one
            // null against an instance is not.
            if ((object)left == null)
            {
                return ((object)right == null);
            }

            return left.Equals(right);
        }

        public static Boolean operator !=(OpDevicePattern left, OpDevicePattern right)
        {
            if ((object)left == null)
            {
                return ((object)right != null);
            }
            return !(left.Equals(right));
        }

        public override Int32 GetHashCode()
        {
            // The hash uses the same id as Equals, so patterns that are equal by id share a hash
            // code.
            return this.IdPattern.GetHashCode();
        }

        #endregion
    }
}
