/*
 * Wraps a DB_METER_TYPE row as a meter type object whose description and type class are resolved
 * as objects and whose extra data items are held in DataList. ConvertList builds types from rows,
 * optionally resolves Descr (in the provider's user language) and MeterTypeClass, and then
 * attaches data items for the provider's IMeterTypeDataTypes whatever the navigation flag says.
 * The display text is the Descr description, falling back to Name, and OpMeter's description
 * embeds it. Equality and hashing use IdMeterType only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Data;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Unlike OpMeter, the id setters assign columns directly, with no change check, and neither
    /// constructor sets OpState.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpMeterType : DB_METER_TYPE, IComparable, IReferenceType, IOpDescription, IEquatable<OpMeterType>, IOpChangeState
    {
        #region Fields, constructors and Properties
        [DataMember]
        private OpDescr _Descr;
        [DataMember]
        private OpMeterTypeClass _MeterTypeClass;

        [XmlIgnore]
        public int IdMeterType
        {
            get { return ID_METER_TYPE; }
            set { ID_METER_TYPE = value; }
        }
        [XmlIgnore]
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }
        [XmlIgnore]
        public long? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }
        [XmlIgnore]
        public int IdMeterTypeClass
        {
            get { return ID_METER_TYPE_CLASS; }
            set { ID_METER_TYPE_CLASS = value; }
        }
        public OpDescr Descr
        {
            get { return _Descr; }
            set
            {
                _Descr = value;
                // Clearing Descr makes ID_DESCR null, while clearing MeterTypeClass below writes 0
                // because that id is not nullable.
                this.ID_DESCR = value == null ? null : (long?)value.ID_DESCR;
            }
        }

        [XmlIgnore]
        public OpMeterTypeClass MeterTypeClass
        {
            get { return _MeterTypeClass; }
            set
            {
                _MeterTypeClass = value;
                this.ID_METER_TYPE_CLASS = value == null ? 0 : value.ID_METER_TYPE_CLASS;
            }
        }
        [DataMember]
        public OpChangeState OpState { get; set; }

        [DataMember]
        public OpDataList<OpMeterTypeData> DataList { get; set; }

        public OpMeterType()
        {
            DataList = new OpDataList<OpMeterTypeData>();
        }

        public OpMeterType(DB_METER_TYPE clone)
            : base(clone)
        {
            DataList = new OpDataList<OpMeterTypeData>();
        }

        public override string ToString()
        {
            return GetDescription();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Shorthand that always loads navigation properties and uses the default transaction
        /// settings.
        /// </summary>
        public static List<OpMeterType> ConvertList(DB_METER_TYPE[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpMeterType> ConvertList(DB_METER_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            List<OpMeterType> ret = new List<OpMeterType>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpMeterType(db_object)); });

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            // Runs whatever loadNavigationProperties says; only the provider's IMeterTypeDataTypes
            // decides which items are fetched.
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpMeterType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Only non-null description ids are requested, and the descriptions come in
                // dataProvider.UserLanguage. One provider call per reference kind covers the whole
                // list.
                Dictionary<long, OpDescr> descrs =
                    dataProvider.GetDescr((list.Where(l => l.ID_DESCR != null).Select(l => l.ID_DESCR.Value).Distinct())
                        .ToArray(), false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DESCR);

                Dictionary<int, OpMeterTypeClass> meterTypeClasses =
                    dataProvider.GetMeterTypeClass((list.Select(l => l.ID_METER_TYPE_CLASS).Distinct()).ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_METER_TYPE_CLASS);

                foreach (OpMeterType obj in list)
                {
                    // A null ID_DESCR leaves Descr as it was rather than clearing it.
                    if (obj.ID_DESCR != null)
                        obj.Descr = descrs.TryGetValue(obj.ID_DESCR.Value);
                    obj.MeterTypeClass = meterTypeClasses.TryGetValue(obj.ID_METER_TYPE_CLASS);
                }
            }
        }

        private static void LoadCustomData(ref List<OpMeterType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Does nothing when the provider's IMeterTypeDataTypes is null or empty; otherwise one
            // GetMeterTypeDataFilter call covers every type in the list. IdMeterType values must
            // be unique for ToDictionary, and each returned item must belong to a listed type,
            // because the indexer is used without checks.
            if (list != null && list.Count > 0 && dataProvider.IMeterTypeDataTypes != null)
            {
                List<int> idMeterTypes = list.Select(l => l.IdMeterType).ToList();

                if (dataProvider.IMeterTypeDataTypes.Count > 0)
                {
                    List<OpMeterTypeData> datas = dataProvider.GetMeterTypeDataFilter(true, false, null, idMeterTypes.ToArray(), dataProvider.IMeterTypeDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);

                    if (datas != null && datas.Count > 0)
                    {
                        Dictionary<int, OpMeterType> mt = list.ToDictionary(l => l.IdMeterType);
                        foreach (OpMeterTypeData ele in datas)
                            mt[ele.IdMeterType].DataList.Add(ele);
                    }
                }
            }
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by display text. For an argument that is not an OpMeterType it returns 0, whereas
        /// OpMeter.CompareTo returns -1 in that case.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpMeterType)
            {
                if (ToString() != null)
                    return ToString().CompareTo((obj as OpMeterType).ToString());
                else
                    return 0;
            }
            else
                return 0;
        }
        #endregion

        #region IReferenceType Members

        public object GetReferenceKey()
        {
            return IdMeterType;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.OpMeterType;
        }
        #endregion

        #region IOpDescription Members

        /// <summary>
        /// Descr text wins over Name. cultureInfo is not used, so the language is whichever one
        /// Descr was loaded in, such as UserLanguage through LoadNavigationProperties.
        /// </summary>
        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            if (this.Descr != null)
                return this.Descr.Description;

            return this.Name;
        }

        #endregion

        #region IEquatable Members

        /// <summary>
        /// The cast makes obj != null use the overloaded operator. For a non-null obj, that
        /// operator calls back into this method with null, where the null check fails and
        /// base.Equals(null) returns false, so the recursion stops after one level.
        /// </summary>
        public bool Equals(OpMeterType obj)
        {
            if (obj != (OpMeterType)null)
                return IdMeterType == obj.IdMeterType;
            else
                return base.Equals(obj);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpMeterType)
                return IdMeterType == (obj as OpMeterType).IdMeterType;
            else
                return base.Equals(obj);
        }

        public static bool operator ==(OpMeterType left, OpMeterType right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return Object.ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpMeterType left, OpMeterType right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return !Object.ReferenceEquals(right, null);
            }

            return (!left.Equals(right));
        }
        /// <summary>
        /// Hashes IdMeterType to match Equals, so changing the id while the object is a dictionary
        /// key or is held in a hash set loses it there.
        /// </summary>
        public override int GetHashCode()
        {
            return IdMeterType.GetHashCode();
        }

        #endregion
    }
}
