/*
 * Wraps a code row as a business object that tracks edits and links to its meter, location and
 * code type. The editable value properties set OpState to Modified only when the assigned value
 * differs, and the reference properties keep each linked object and its foreign-key field in step.
 * A new object starts as New, and one copied from a row starts as Loaded. ConvertList builds the
 * list and fills the references with one batched provider call per referenced kind, while
 * AssignReferences fills them for a single object with individual calls. Equality uses IdCode and
 * ordering uses the code text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpCode : DB_CODE, IOpChangeState, IComparable, IEquatable<OpCode>
    {
        #region business object properties

        /// <summary>
        /// XmlIgnore keeps this wrapper property out of XmlSerializer output. The key properties
        /// write straight through without touching OpState, so changing an id does not mark the
        /// object Modified.
        /// </summary>
        [XmlIgnore]
        public long IdCode
        {
            get { return ID_CODE; }
            set { this.ID_CODE = value; }
        }

        [XmlIgnore]
        public long? SerialNbr
        {
            get { return SERIAL_NBR; }
            set { this.SERIAL_NBR = value; }
        }

        [XmlIgnore]
        public long? IdMeter
        {
            get { return ID_METER; }
            set { this.ID_METER = value; }
        }

        [XmlIgnore]
        public long? IdLocation
        {
            get { return ID_LOCATION; }
            set { this.ID_LOCATION = value; }
        }

        [XmlIgnore]
        public int IdCodeType
        {
            get { return ID_CODE_TYPE; }
            set { this.ID_CODE_TYPE = value; }
        }

        [XmlIgnore]
        public int CodeNbr
        {
            get { return CODE_NBR; }
            set
            {
                // The inequality check means that assigning 5 when CODE_NBR already holds 5 leaves
                // OpState unchanged.
                if (CODE_NBR != value)
                {
                    CODE_NBR = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public string Code
        {
            get { return CODE; }
            set
            {
                // Strings are compared by value here, so assigning an equal string does not mark
                // the object. Changing null to empty, or empty to null, does count as a change.
                if (CODE != value)
                {
                    CODE = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public bool IsActive
        {
            get { return IS_ACTIVE; }
            set
            {
                if (IS_ACTIVE != value)
                {
                    IS_ACTIVE = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        [XmlIgnore]
        public DateTime? ActivationTime
        {
            get { return ACTIVATION_TIME; }
            set
            {
                // This is a lifted nullable comparison. Null to null counts as unchanged, while
                // null to a time or a time to null counts as a change.
                if (ACTIVATION_TIME != value)
                {
                    ACTIVATION_TIME = value;
                    OpState = OpChangeState.Modified;
                }
            }
        }

        /// <summary>
        /// Setting the meter also rewrites ID_METER from it, and assigning null clears the id.
        /// OpState is not touched, so filling references leaves a Loaded object Loaded.
        /// </summary>
        [XmlIgnore]
        public OpMeter Meter
        {
            get { return _Meter; }
            set
            {
                this._Meter = value;
                this.ID_METER = value == null ? null : (long?)value.ID_METER;
            }
        }

        /// <summary>
        /// The linked objects are carried as private data-contract members, while their public
        /// properties are excluded from XML serialization.
        /// </summary>
        [DataMember]
        private OpMeter _Meter;

        [XmlIgnore]
        public OpLocation Location
        {
            get { return _Location; }
            set
            {
                this._Location = value;
                // As with Meter, assigning null clears the location id and leaves OpState alone.
                this.ID_LOCATION = value == null ? null : (long?)value.ID_LOCATION;
            }
        }

        [DataMember]
        private OpLocation _Location;

        [XmlIgnore]
        public OpCodeType CodeType
        {
            get { return _CodeType; }
            set
            {
                this._CodeType = value;
                // ID_CODE_TYPE is not nullable, so a null code type stores 0.
                this.ID_CODE_TYPE = value == null ? 0 : value.ID_CODE_TYPE;
            }
        }

        [DataMember]
        private OpCodeType _CodeType;

        #endregion

        #region constructors

        public OpCode()
            : base()
        {
            // Objects built from scratch start as New.
            OpState = OpChangeState.New;
        }

        public OpCode(DB_CODE clone)
            : base(clone)
        {
            // Objects copied from a row start as Loaded. The reference loading in ConvertList goes
            // through setters that leave OpState alone, so converted objects stay Loaded.
            OpState = OpChangeState.Loaded;
        }

        #endregion

        #region business object IOpChangeState implementation

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion

        #region business object overrides

        public override string ToString()
        {
            // The code text is the sort key for CompareTo and may be null.
            return CODE;
        }

        #endregion

        #region static methods

        public static List<OpCode> ConvertList(DB_CODE[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// Each row becomes a Loaded OpCode in input order. A null array throws at list.Length.
        /// Reference loading is optional, but LoadCustomData always runs.
        /// </summary>
        public static List<OpCode> ConvertList(DB_CODE[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpCode> ret = new List<OpCode>(list.Length);
            foreach (DB_CODE db_object in list)
            {
                OpCode ob = new OpCode(db_object);
                ret.Add(ob);
            }

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        /// <summary>
        /// Collects the distinct non-null ids of each kind and fetches each kind in one provider
        /// call. For example, 100 codes pointing at 3 meters cost one meter request with 3 ids
        /// rather than 100 requests. ToDictionary throws if the provider returns two records with
        /// the same id.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpCode> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                var meters = dataProvider.GetMeter(
                    list.Where(l => l.ID_METER != null).Select(l => l.ID_METER.Value).Distinct().ToArray()).ToDictionary(l => l.ID_METER);

                var locations = dataProvider.GetLocation(
                    list.Where(l => l.ID_LOCATION != null).Select(l => l.ID_LOCATION.Value).Distinct().ToArray()).ToDictionary(l => l.ID_LOCATION);

                var code_types = dataProvider.GetCodeType(
                    list.Select(l => l.ID_CODE_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_CODE_TYPE);

                // Items with a null meter or location id keep their current reference. Every item
                // gets a code type, because its id is not nullable. If a lookup yields null, the
                // setter also clears the matching id field.
                foreach (OpCode item in list)
                {
                    if (item.ID_METER != null)
                    {
                        item.Meter = meters.TryGetValue(item.ID_METER.Value);
                    }
                    if (item.ID_LOCATION != null)
                    {
                        item.Location = locations.TryGetValue(item.ID_LOCATION.Value);
                    }

                    item.CodeType = code_types.TryGetValue(item.ID_CODE_TYPE);
                }
            }
        }

        private static void LoadCustomData(ref List<OpCode> list, IDataProvider dataProvider)
        {
        }

        #endregion

        #region public methods

        /// <summary>
        /// Fetches each reference separately by id, one provider call per reference. Location and
        /// meter are skipped when their id is null, and the code type is always fetched. Going
        /// through the setters keeps the id fields in step and leaves OpState unchanged.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            if (ID_LOCATION != null)
                Location = dataProvider.GetLocation((long)ID_LOCATION);

            if (ID_METER != null)
                Meter = dataProvider.GetMeter((long)ID_METER);

            CodeType = dataProvider.GetCodeType(ID_CODE_TYPE);
        }

        #endregion

        #region comparison methods

        /// <summary>
        /// Orders by code text with culture-sensitive comparison. An argument that is not an
        /// OpCode, or a receiver with a null code, compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpCode)
            {
                return (this.ToString() != null ? this.ToString().CompareTo((obj as OpCode).ToString()) : 0);
            }
            else return 0;
        }

        /// <summary>
        /// Identity is IdCode alone, so two unsaved objects both holding 0 are equal.
        /// </summary>
        public bool Equals(OpCode other)
        {
            if (other == null)
            {
                return false;
            }

            return this.IdCode.Equals(other.IdCode);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpCode)
            {
                return this.IdCode == (obj as OpCode).IdCode;
            }
            else
            {
                // An argument that is not an OpCode falls back to the base class Equals.
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// The casts to object test for null without re-entering this operator. A null right side
        /// reaches Equals(OpCode) and yields false.
        /// </summary>
        public static bool operator ==(OpCode left, OpCode right)
        {
            if ((object)left == null)
                return (object)right == null;

            return left.Equals(right);
        }

        public static bool operator !=(OpCode left, OpCode right)
        {
            if ((object)left == null)
                return (object)right != null;

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashes the id that Equals compares. Changing IdCode while the object is stored in a
            // hashed collection strands it under its old hash.
            return this.IdCode.GetHashCode();
        }

        #endregion
    }
}
