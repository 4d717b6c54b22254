/*
 * Wraps a device order number row in a business object that adds a list of attached data values, a
 * readable description and a reference key. ConvertList wraps database rows and, by default, fills
 * every object's DataList from a single batched provider query keyed by the row ids and the
 * provider's configured data types. The text from GetDescription drives ToString, ComboBoxString
 * and the ordering in CompareTo, while equality rests only on the numeric id.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpDeviceOrderNumber : DB_DEVICE_ORDER_NUMBER, IComparable, IEquatable<OpDeviceOrderNumber>, IReferenceType, IOpDescription, IOpObject<OpDeviceOrderNumberData>, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// Each typed property reads and writes the inherited row field directly, so the property
        /// and the row value are always the same.
        /// </summary>
        [XmlIgnore()]
        public Int32 IdDeviceOrderNumber
        {
            get { return this.ID_DEVICE_ORDER_NUMBER; }
            set { this.ID_DEVICE_ORDER_NUMBER = value; }
        }

        [XmlIgnore()]
        public String Name
        {
            get { return this.NAME; }
            set { this.NAME = value; }
        }

        [XmlIgnore()]
        public String FirstQuarter
        {
            get { return this.FIRST_QUARTER; }
            set { this.FIRST_QUARTER = value; }
        }

        [XmlIgnore()]
        public String SecondQuarter
        {
            get { return this.SECOND_QUARTER; }
            set { this.SECOND_QUARTER = value; }
        }

        [XmlIgnore()]
        public String ThirdQuarter
        {
            get { return this.THIRD_QUARTER; }
            set { this.THIRD_QUARTER = value; }
        }

        /// <summary>
        /// Starts empty in both constructors and is filled only by LoadCustomData, which appends
        /// records with Add.
        /// </summary>
        [DataMember]
        public OpDataList<OpDeviceOrderNumberData> DataList { get; set; }

        public String ComboBoxString
        {
            get { return ToString(); }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion

        #region Constructors

        public OpDeviceOrderNumber()
        {
            DataList = new OpDataList<OpDeviceOrderNumberData>();
        }

        /// <summary>
        /// The base constructor copies the row fields; DataList is not part of the row, so it is
        /// created empty here as well.
        /// </summary>
        public OpDeviceOrderNumber(DB_DEVICE_ORDER_NUMBER clone)
            : base(clone)
        {
            DataList = new OpDataList<OpDeviceOrderNumberData>();
        }

        #endregion

        #region ToString

        public override String ToString()
        {
            return GetDescription();
        }

        #endregion

        #region ConvertList

        #region Convert

        public static List<OpDeviceOrderNumber> ConvertList(DB_DEVICE_ORDER_NUMBER[] list, IDataProvider dataProvider)
        {
            // The short overload always loads custom data, with no automatic transaction,
            // ReadUncommitted isolation and a zero command timeout.
            return ConvertList(list, dataProvider, true, true);
        }

        public static List<OpDeviceOrderNumber> ConvertList(DB_DEVICE_ORDER_NUMBER[] list, IDataProvider dataProvider, Boolean loadNavigationProperties, Boolean loadCustomData = true, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            // The list is sized to the row count, so the input array must not be null.
            var ret = new List<OpDeviceOrderNumber>(list.Length);
            foreach (var l in list)
            {
                var orderNumber = new OpDeviceOrderNumber(l);
                ret.Add(orderNumber);
            }

            // Custom data is fetched only after every row is wrapped, so that one query covers the
            // whole batch instead of one query per object.
            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }
            return ret;
        }

        #endregion

        #region CustomData

        private static void LoadCustomData(ref List<OpDeviceOrderNumber> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            // No query runs for a null or empty list, or when the provider's configured data-type
            // list is null; an empty configured list also skips the query below.
            if (list != null && list.Count > 0 && dataProvider.IDeviceOrderNumberDataTypes != null)
            {
                var orderNumbersIDs = list.Select(l => l.IdDeviceOrderNumber).ToList();
                if (dataProvider.IDeviceOrderNumberDataTypes.Count > 0)
                {
                    // Requests data for every listed order number, limited to the configured data
                    // types, and passes the caller's transaction settings through unchanged.
                    var temp = dataProvider.GetDeviceOrderNumberDataFilter(applyMandatory: true, condOp: false, idDeviceOrderNumbers: orderNumbersIDs.ToArray(),
                        idDataTypes: dataProvider.IDeviceOrderNumberDataTypes.ToArray(),
                        autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout);

                    if (temp != null && temp.Count > 0)
                    {
                        // ToDictionary requires distinct ids in the list and throws on a
                        // duplicate. Each returned record is appended to the object with the same
                        // IdDeviceOrderNumber; for example, two records for id 7 both land in that
                        // object's DataList.
                        var orderNumbersById = list.ToDictionary(l => l.IdDeviceOrderNumber);
                        foreach (var t in temp)
                        {
                            orderNumbersById[t.IdDeviceOrderNumber].DataList.Add(t);
                        }
                    }
                }
            }
        }

        #endregion

        #endregion

        #region ToString

        /// <summary>
        /// Orders by description text, so "A 1-2-3" sorts before "B". A non-matching argument, or a
        /// null description on this object, compares as equal (0).
        /// </summary>
        public Int32 CompareTo(Object obj)
        {
            if (obj is OpDeviceOrderNumber)
            {
                if (ToString() != null)
                {
                    return ToString().CompareTo((obj as OpDeviceOrderNumber).ToString());
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Equality uses the id alone, so two objects with id 5 are equal even when their names
        /// differ.
        /// </summary>
        public Boolean Equals(OpDeviceOrderNumber other)
        {
            if ((Object) other == null)
            {
                return false;
            }
            return IdDeviceOrderNumber.Equals(other.IdDeviceOrderNumber);
        }

        #endregion

        #region IReferenceType

        public Object GetReferenceKey()
        {
            return ID_DEVICE_ORDER_NUMBER;
        }

        public Object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.DEVICE_ORDER_NUMBER;
        }

        #endregion IReferenceType
        #region IOpDescription

        /// <summary>
        /// Returns Name alone when all three quarters are null or empty. Otherwise Name "ABC" with
        /// quarters "1", "2" and "3" gives "ABC 1-2-3", and an empty middle quarter gives "ABC
        /// 1--3".
        /// </summary>
        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            if (String.IsNullOrEmpty(FirstQuarter) && String.IsNullOrEmpty(SecondQuarter) && String.IsNullOrEmpty(ThirdQuarter))
            {
                return Name;
            }
            return String.Format("{0} {1}-{2}-{3}", Name, FirstQuarter, SecondQuarter, ThirdQuarter);
        }

        #endregion IOpDescription

        #region IOpObject
        [XmlIgnore()]
        public object IdObject
        {
            get
            {
                return this.IdDeviceOrderNumber;
            }
            set
            {
                // Convert.ToInt32 accepts any convertible value, such as a long 12 or the string
                // "12", turns null into 0, and throws when the value cannot be parsed or does not
                // fit.
                this.IdDeviceOrderNumber = Convert.ToInt32(value);
            }
        }
        public string CustomFormatString { get; set; }
        #endregion IOpObject
    }
}
