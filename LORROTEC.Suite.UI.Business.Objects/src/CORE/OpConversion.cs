/*
 * Wraps a conversion row that ties a reference type and reference value to a data type, with Slope
 * and Bias values, and tracks edits through OpState. Every setter acts only when the new value
 * differs from the stored one. It then moves an object in the Loaded or New state to Modified and
 * leaves other states as they are. ConvertList copies rows and, unless told not to, fetches
 * reference types and data types with one batched call each before attaching them. Equality and
 * hashing use IdConversion alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using LORROTEC.Suite.Common;
using System.Data;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpConversion : DB_CONVERSION, IComparable, IEquatable<OpConversion>, IOpChangeState
    {
        [DataMember]
        private OpReferenceType _ReferenceType;
        [DataMember]
        private OpDataType _DataType;


        public long IdConversion
        {
            // Assigning the stored value changes nothing, e.g. a Loaded object with id 5 stays
            // Loaded when set to 5, but becomes Modified when set to 6.
            set { if (this.ID_CONVERSION != value) { this.ID_CONVERSION = value; if (this.OpState == OpChangeState.Loaded || this.OpState == OpChangeState.New) this.OpState = OpChangeState.Modified; } }
            get { return this.ID_CONVERSION; }
        }

        public int IdReferenceType
        {
            set { if (this.ID_REFERENCE_TYPE != value) { this.ID_REFERENCE_TYPE = value; if (this.OpState == OpChangeState.Loaded || this.OpState == OpChangeState.New) this.OpState = OpChangeState.Modified; } }
            get { return this.ID_REFERENCE_TYPE; }
        }

        public long ReferenceValue
        {
            set { if (this.REFERENCE_VALUE != value) { this.REFERENCE_VALUE = value; if (this.OpState == OpChangeState.Loaded || this.OpState == OpChangeState.New) this.OpState = OpChangeState.Modified; } }
            get { return this.REFERENCE_VALUE; }
        }

        public long IdDataType
        {
            set { if (this.ID_DATA_TYPE != value) { this.ID_DATA_TYPE = value; if (this.OpState == OpChangeState.Loaded || this.OpState == OpChangeState.New) this.OpState = OpChangeState.Modified; } }
            get { return this.ID_DATA_TYPE; }
        }

        public int IndexNbr
        {
            set { if (this.INDEX_NBR != value) { this.INDEX_NBR = value; if (this.OpState == OpChangeState.Loaded || this.OpState == OpChangeState.New) this.OpState = OpChangeState.Modified; } }
            get { return this.INDEX_NBR; }
        }

        public double Slope
        {
            // Compared as exact doubles, so any change in the stored value, however small, counts
            // as an edit; NaN never equals itself, so writing NaN over NaN still marks the object.
            set { if (this.SLOPE != value) { this.SLOPE = value; if (this.OpState == OpChangeState.Loaded || this.OpState == OpChangeState.New) this.OpState = OpChangeState.Modified; } }
            get { return this.SLOPE; }
        }

        public double Bias
        {
            set { if (this.BIAS != value) { this.BIAS = value; if (this.OpState == OpChangeState.Loaded || this.OpState == OpChangeState.New) this.OpState = OpChangeState.Modified; } }
            get { return this.BIAS; }
        }


        public OpReferenceType ReferenceType
        {
            set
            {
                // Compared with OpReferenceType's != operator. On a change, the id field is
                // written directly, to 0 for null, and the state tracking is done here instead of
                // through IdReferenceType.
                if (this._ReferenceType != value)
                {
                    this._ReferenceType = value;
                    this.ID_REFERENCE_TYPE = value == null ? 0 : value.ID_REFERENCE_TYPE;
                    if (this.OpState == OpChangeState.Loaded || this.OpState == OpChangeState.New)
                        this.OpState = OpChangeState.Modified;
                }
            }
            get { return this._ReferenceType; }
        }
        public OpDataType DataType
        {
            set
            {
                // Same pattern as ReferenceType: on a change, sets the id to 0 for null or to the
                // object's id, and marks a Loaded or New object Modified.
                if (this._DataType != value)
                {
                    this._DataType = value;
                    this.ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE;
                    if (this.OpState == OpChangeState.Loaded || this.OpState == OpChangeState.New)
                        this.OpState = OpChangeState.Modified;
                }
            }
            get { return this._DataType; }
        }

        /// <summary>
        /// Neither constructor sets this, so new and converted objects start at the enum's default
        /// value.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpConversion()
        {
        }

        public OpConversion(DB_CONVERSION clone)
            : base(clone)
        {
        }

        /// <summary>
        /// Display and sort text built from the id, e.g. "Conversion [7]".
        /// </summary>
        public override string ToString()
        {
            return "Conversion [" + IdConversion.ToString() + "]";
        }

        public static List<OpConversion> ConvertList(DB_CONVERSION[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }
        /// <summary>
        /// Unlike the loaders of the other classes, this one takes no transaction, isolation or
        /// timeout arguments.
        /// </summary>
        public static List<OpConversion> ConvertList(DB_CONVERSION[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpConversion> ret = new List<OpConversion>(db_objects.Length);
            db_objects.ToList().ForEach(delegate(DB_CONVERSION db_object)
            {
                ret.Add(new OpConversion(db_object));
            });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpConversion> list, IDataProvider dataProvider)
        {
            // A null or empty list makes no provider call.
            if (list != null && list.Count > 0)
            {
                // One call fetches all distinct reference type ids and another fetches all
                // distinct data type ids; each result is keyed by its id.
                Dictionary<int, OpReferenceType> ReferenceTypeDic = dataProvider.GetReferenceType(list.Select(l => l.ID_REFERENCE_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_REFERENCE_TYPE);
                Dictionary<long, OpDataType> DataTypeDic = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);

                foreach (OpConversion p in list)
                {
                    // These go through the tracking setters, so objects already Loaded or New
                    // become Modified when the found object differs from the one cached.
                    p.ReferenceType = ReferenceTypeDic.TryGetValue(p.ID_REFERENCE_TYPE);
                    p.DataType = DataTypeDic.TryGetValue(p.ID_DATA_TYPE);
                }
            }
        }

        private static void LoadCustomData(ref List<OpConversion> list, IDataProvider dataProvider)
        {
        }

        /// <summary>
        /// Arguments that are not OpConversion, including null, compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpConversion)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpConversion).ToString());
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Equality is by IdConversion only, ignoring slope, bias and references.
        /// </summary>
        public bool Equals(OpConversion other)
        {
            if (other == null)
            {
                return false;
            }
            else
            {
                return this.IdConversion.Equals(other.IdConversion);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is OpConversion)
            {
                return IdConversion == ((OpConversion)obj).IdConversion;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// The casts to object keep this operator from calling itself; two nulls are equal.
        /// </summary>
        public static bool operator ==(OpConversion left, OpConversion right)
        {
            if (((object)left) == null)
            {
                return ((object)right) == null;
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpConversion left, OpConversion right)
        {
            if (((object)left) == null)
            {
                return ((object)right) != null;
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes only IdConversion, matching Equals; editing the id of an object held as a
        /// dictionary key makes it unfindable.
        /// </summary>
        public override int GetHashCode()
        {
            return IdConversion.GetHashCode();
        }

    }
}
