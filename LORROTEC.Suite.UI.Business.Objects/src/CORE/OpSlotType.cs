/*
 * Wraps a slot type row that holds a name and an optional descriptor id, and uses the name as its
 * description, display text and sort key. ConvertList wraps each row and, when asked, loads Descr
 * only for rows that have a descriptor id. The reference methods identify the object by IdSlotType
 * under ReferenceType.OpSlotType.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpSlotType : DB_SLOT_TYPE, IComparable, IReferenceType
    , IOpDescription
    , IOpChangeState
    {
        #region Properties

        #region Db properties

        /// <summary>
        /// The wrapped row properties carry XmlIgnore, so XmlSerializer skips them.
        /// </summary>
        [XmlIgnore]
        public int IdSlotType
        {
            get
            {
                return ID_SLOT_TYPE;
            }
            set
            {
                ID_SLOT_TYPE = value;
            }
        }

        [XmlIgnore]
        public String Name
        {
            get
            {
                return NAME;
            }
            set
            {
                NAME = value;
            }
        }

        [XmlIgnore]
        public Int64? IdDescr
        {
            get
            {
                return ID_DESCR;
            }
            set
            {
                ID_DESCR = value;
            }
        }

        [DataMember]
        private OpDescr _Descr;
        public OpDescr Descr
        {
            get
            {
                return _Descr;
            }
            set
            {
                _Descr = value;
                // Clearing Descr leaves ID_DESCR null, unlike OpSla, which stores 0.
                ID_DESCR = value == null ? null : (Int64?)value.ID_DESCR;
            }
        }

        #endregion Db properties

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpSlotType()
        {

        }
        public OpSlotType(DB_SLOT_TYPE clone)
            : base(clone)
        {
        }

        #endregion Constructors

        #region Methods

        #region ToString

        public override String ToString()
        {
            return GetDescription();
        }

        #endregion ToString

        #region ConvertList

        public static List<OpSlotType> ConvertList(DB_SLOT_TYPE[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }
        public static List<OpSlotType> ConvertList(DB_SLOT_TYPE[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpSlotType> ret = new List<OpSlotType>(list.Length);
            foreach (DB_SLOT_TYPE oItem in list)
            {
                OpSlotType nItem = new OpSlotType(oItem);
                if (loadNavigationProperties)
                {
                    // Rows with no descriptor id make no provider call and keep Descr null.
                    if (oItem.ID_DESCR.HasValue) nItem.Descr = dataProvider.GetDescr((long)oItem.ID_DESCR);
                }
                ret.Add(nItem);
            }

            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        private static void LoadCustomData(ref List<OpSlotType> list, IDataProvider dataProvider)
        {
        }

        #endregion ConvertList

        #region Interface Implementations

        public int CompareTo(object obj)
        {
            if (obj is OpSlotType)
            {
                // Compares names through ToString with the culture-sensitive string.CompareTo. A
                // null name, or an argument that is not an OpSlotType, gives 0.
                return ToString() != null ? ToString().CompareTo((obj as OpSlotType).ToString()) : 0;
            }
            return 0;
        }

        public object GetReferenceKey()
        {
            return this.IdSlotType;
        }
        public object GetReferenceValue()
        {
            return this;
        }
        public ReferenceType GetReferenceType()
        {
            return ReferenceType.OpSlotType;
        }

        /// <summary>
        /// cultureInfo is ignored; the result is Name as stored, possibly null.
        /// </summary>
        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            return Name;
        }

        #endregion Interface Implementations

        #endregion Methods


    }
}
