/*
 * Wraps one custom data value attached to a SIM card: its row id, owning card id, data type, index
 * and value. The optional SimCard and DataType objects have setters that keep the matching id
 * fields in step. ConvertList wraps raw rows and batch-loads DataType, Copy and Clone build
 * duplicates at different depths, and AssignReferences loads the data type for a single item.
 * Equals, GetHashCode and the == and != operators all use IdSimCardData, while ordering compares
 * ToString text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpSimCardData : DB_SIM_CARD_DATA, IComparable, IEquatable<OpSimCardData>
    , IOpData
    , IOpChangeState
    , IOpDataProvider
    {
        #region Properties

        #region DB Fields

        /// <summary>
        /// These setters write the row fields directly with no change tracking; only Index goes
        /// through OpDataUtil.
        /// </summary>
        public long IdSimCardData
        {
            get
            {
                return ID_SIM_CARD_DATA;
            }
            set
            {
                ID_SIM_CARD_DATA = value;
            }
        }

        public int IdSimCard
        {
            get
            {
                return ID_SIM_CARD;
            }
            set
            {
                ID_SIM_CARD = value;
            }
        }

        public long IdDataType
        {
            get
            {
                return ID_DATA_TYPE;
            }
            set
            {
                ID_DATA_TYPE = value;
            }
        }

        /// <summary>
        /// IndexNbr and Index both read and write INDEX_NBR. IndexNbr assigns directly, while Index
        /// passes the value through OpDataUtil.SetNewIndex.
        /// </summary>
        public int IndexNbr
        {
            get
            {
                return INDEX_NBR;
            }
            set
            {
                INDEX_NBR = value;
            }
        }

        public Object Value
        {
            get
            {
                return VALUE;
            }
            set
            {
                VALUE = value;
            }
        }

        #endregion DB Fields

        #region Navigation Properties

        [DataMember]
        private OpSimCard _SimCard;
        public OpSimCard SimCard
        {
            get
            {
                return _SimCard;
            }
            set
            {
                _SimCard = value;
                // Null gives an id of 0. Setting IdSimCard does not update this object, so SimCard
                // keeps whatever card it held.
                ID_SIM_CARD = (value == null ? 0 : value.ID_SIM_CARD);
            }
        }

        [DataMember]
        private OpDataType _DataType;
        public OpDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;

                ID_DATA_TYPE = (value == null ? 0 : value.ID_DATA_TYPE);
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Navigation Properties

        #region Custom Properties [NotMapped]
        /// <summary>
        /// This value is not a row field; Copy carries it over only when includeCustomProperties is
        /// set.
        /// </summary>
        public Object ReferencedObject { get; set; }

        #endregion Custom Properties [NotMapped]

        #endregion Properties

        public OpSimCardData()
        {
        }
        public OpSimCardData(DB_SIM_CARD_DATA clone)
            : base(clone)
        {
        }

        #region Methods

        public override string ToString()
        {
            // For example, IdSimCardData 42 gives "SimCardData [42]". CompareTo compares these
            // strings as text, so id 100 sorts before id 42.
            return "SimCardData [" + IdSimCardData.ToString() + "]";
        }

        public static List<OpSimCardData> ConvertList(DB_SIM_CARD_DATA[] db_objects, IDataProvider dataProvider)
        {
            // By default this loads DataType, with no automatic transaction, ReadUncommitted and a
            // timeout of 0.
            return ConvertList(db_objects, dataProvider, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        public static List<OpSimCardData> ConvertList(DB_SIM_CARD_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpSimCardData> ret = new List<OpSimCardData>(db_objects.Length);

            db_objects.ToList().ForEach(db_object => ret.Add(new OpSimCardData(db_object)));

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpSimCardData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Makes one GetDataType call with distinct ids; items with types 3, 3 and 8
                // request [3, 8]. ToDictionary throws if the provider returns two types with the
                // same id.
                Dictionary<long, OpDataType> dataTypeDictionary = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);
                foreach (OpSimCardData item in list)
                {
                    // The DataType setter rewrites ID_DATA_TYPE from the result, so a null lookup
                    // sets it to 0.
                    item.DataType = dataTypeDictionary.TryGetValue(item.ID_DATA_TYPE);
                }
            }
        }

        private static void LoadCustomData(ref List<OpSimCardData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }

        /// <summary>
        /// includeDataList and includeDynamicValues matter here only as flags passed on to
        /// DataType.Copy, and SimCard is not copied.
        /// </summary>
        public void Copy(OpSimCardData toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null) return;

            if (includeNavigationProperties)
            {
                // When the source has no DataType, or navigation properties are excluded, this
                // object's existing DataType is kept.
                if (toCopy.DataType != null)
                {
                    DataType = new OpDataType();
                    DataType.Copy(toCopy.DataType, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                }
            }

            if (includeCustomProperties)
            {
                ReferencedObject = toCopy.ReferencedObject;
            }

            IdSimCardData = toCopy.IdSimCardData;
            IdSimCard = toCopy.IdSimCard;
            // This runs after the DataType copy, whose setter also writes ID_DATA_TYPE, so the
            // final id is the source's IdDataType.
            IdDataType = toCopy.IdDataType;
            // Goes through Index, so OpDataUtil.SetNewIndex decides the stored INDEX_NBR.
            Index = toCopy.Index;
            Value = toCopy.Value;
            OpState = toCopy.OpState;
        }

        public int CompareTo(object obj)
        {
            if (obj is OpSimCardData)
            {
                return ToString() != null ? ToString().CompareTo((obj as OpSimCardData).ToString()) : 0;
            }
            return 0;
        }
        public bool Equals(OpSimCardData other)
        {
            if (other == null) return false;
            return this.IdSimCardData.Equals(other.IdSimCardData);
        }

        public long IdData
        {
            get
            {
                return IdSimCardData;
            }
            set
            {
                IdSimCardData = value;
            }
        }
        public int Index
        {
            get
            {
                return INDEX_NBR;
            }
            set
            {
                INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this);
            }
        }

        /// <summary>
        /// Without a provider, the clone holds only the row fields and OpState. With one, it is
        /// replaced by the ConvertList result: a fresh object wrapping the copied row, with
        /// DataType loaded.
        /// </summary>
        public object Clone(IDataProvider dataProvider = null)
        {
            OpSimCardData ret = new OpSimCardData();

            ret.IdData = IdData;
            ret.IdSimCard = IdSimCard;
            ret.IdDataType = IdDataType;
            ret.Index = Index;
            ret.Value = Value;

            if (dataProvider != null)
            {
                ret = ConvertList(new DB_SIM_CARD_DATA[] { ret }, dataProvider)[0];
            }

            // Set after the optional ConvertList step, because that step returns a different
            // object, which would otherwise lack this item's state.
            ret.OpState = this.OpState;

            return ret;
        }

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Loads the data type for this one item. The setter then rewrites ID_DATA_TYPE from
            // the result, or sets it to 0 if the result is null.
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }

        #endregion Methods

        #region Overrides

        public override bool Equals(object obj)
        {
            if (obj is OpSimCardData)
            {
                return (IdSimCardData == ((OpSimCardData)obj).IdSimCardData);
            }
            // Arguments that are not OpSimCardData fall back to base.Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpSimCardData left, OpSimCardData right)
        {
            // Casting to object keeps the null checks from calling this operator recursively. Two
            // nulls are equal, and null never equals an instance.
            if (((object)left) == null)
                return (((object)right) == null);

            return left.Equals(right);
        }
        public static bool operator !=(OpSimCardData left, OpSimCardData right)
        {
            if (((object)left) == null)
                return (((object)right) != null);

            return !left.Equals(right);
        }
        public override int GetHashCode()
        {
            // Hashes on the same id that Equals uses, so equal items land in the same bucket; two
            // items that both have IdSimCardData 0 are equal and hash alike.
            return IdSimCardData.GetHashCode();
        }

        #endregion Overrides

    }
}
