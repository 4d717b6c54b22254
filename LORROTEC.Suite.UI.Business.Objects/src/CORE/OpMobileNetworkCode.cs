/*
 * Wraps a mobile network code row, exposing its code, operator, brand, bands and SMS centre and
 * APN settings as pass-through properties. ConvertList copy-constructs one object per row and then
 * runs the custom data step over the list. GetDescription joins operator, brand and code into
 * display text. ToString returns that text and CompareTo orders by it. The code serves as the
 * IReferenceType key.
 */
using System;
using System.Collections.Generic;
using System.Text;
#region USING DIRECTIVES

using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

#endregion

/// <summary>
/// Business Objects namespace
/// </summary>
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    #region CLASS OpMobileNetworkCode

    /// <summary>
    /// User Defined Class
    /// </summary>
    [DataContract]
    public class OpMobileNetworkCode : DB_MOBILE_NETWORK_CODE, IComparable, IOpChangeState, IReferenceType, IOpDescription
    {
        #region Identificators
        /// <summary>
        /// Returned by GetReferenceKey; it is also the only part that always appears in the
        /// description.
        /// </summary>
        public int Code
        {
            get { return CODE; }
            set { CODE = value; }
        }
        public String Mmc
        {
            get { return MMC; }
            set { MMC = value; }
        }
        public String Mnc
        {
            get { return MNC; }
            set { MNC = value; }
        }
        public String Brand
        {
            get { return BRAND; }
            set { BRAND = value; }
        }
        public String Operator
        {
            get { return OPERATOR; }
            set { OPERATOR = value; }
        }
        public String Bands
        {
            get { return BANDS; }
            set { BANDS = value; }
        }
        public String SmsServiceCenter
        {
            get { return SMS_SERVICE_CENTER; }
            set { SMS_SERVICE_CENTER = value; }
        }
        public String ApnAddress
        {
            get { return APN_ADDRESS; }
            set { APN_ADDRESS = value; }
        }
        public String ApnLogin
        {
            get { return APN_LOGIN; }
            set { APN_LOGIN = value; }
        }
        public String ApnPassword
        {
            get { return APN_PASSWORD; }
            set { APN_PASSWORD = value; }
        }

        /// <summary>
        /// Neither constructor sets this, so it keeps the enum's default value until it is
        /// assigned.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion // Identificators

        #region Constructors

        public OpMobileNetworkCode()
            : base()
        {
        }

        public OpMobileNetworkCode(DB_MOBILE_NETWORK_CODE clone)
            : base(clone)
        {
        }

        #endregion // Constructors

        #region ToString

        public override String ToString()
        {
            return this.GetDescription();
        }

        #endregion // ToString

        #region Convert DB Objects

        public static List<OpMobileNetworkCode> ConvertList(DB_MOBILE_NETWORK_CODE[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        public static List<OpMobileNetworkCode> ConvertList(DB_MOBILE_NETWORK_CODE[] list, IDataProvider dataProvider, Boolean loadNavigationProperties)
        {
            // A null array throws at list.Length, and an empty one gives an empty list.
            List<OpMobileNetworkCode> ret = new List<OpMobileNetworkCode>(list.Length);

            foreach (DB_MOBILE_NETWORK_CODE db_MOBILE_NETWORK_CODE in list)
            {
                // Each row is copied through the copy constructor, in input order.
                OpMobileNetworkCode op_pns_auxiliar = new OpMobileNetworkCode(db_MOBILE_NETWORK_CODE);
                ret.Add(op_pns_auxiliar);
            }

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        #endregion

        #region Load Custom Data

        private static void LoadCustomData(ref List<OpMobileNetworkCode> list, IDataProvider dataProvider)
        {
        }

        #endregion

        #region Comparable

        /// <summary>
        /// Compares description text with the current culture, so codes sort as text. With no
        /// operator or brand, "(100)" sorts before "(20)". Objects of any other type compare as 0.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj is OpMobileNetworkCode)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpMobileNetworkCode).ToString());
                }
                else return 0;
            }

            return 0;
        }

        #endregion

        #region IReferenceType

        /// <summary>
        /// The integer code is boxed as the key.
        /// </summary>
        public object GetReferenceKey()
        {
            return Code;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType()
        {
            return LORROTEC.Suite.Common.Enums.ReferenceType.OpMobileNetworkCode;
        }

        #endregion // IReferenceType

        #region IOpDescription

        /// <summary>
        /// Builds "operator [brand] (code)" and leaves out any part whose text is null, empty or
        /// whitespace. For operator "North", brand "N1" and code 26001 the result is "North [N1]
        /// (26001)". With both blank it is just "(26001)".
        /// </summary>
        public String GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            StringBuilder ret = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(this.Operator))
            {
                ret.AppendFormat("{0} ", this.Operator);
            }
            if (!string.IsNullOrWhiteSpace(this.Brand))
            {
                ret.AppendFormat("[{0}] ", this.Brand);
            }
            ret.AppendFormat("({0})", Code);

            return ret.ToString();
        }

        #endregion // IOpDescription
    }

    #endregion // CLASS OpMobileNetworkCode
}
