/*
 * Wraps a location-type row as an object with an optional localized description and a string-keyed
 * bag of dynamic values. ConvertList builds objects from rows and loads each description by id,
 * with one provider call per row that has an ID_DESCR. Display text, ComboBoxString and sorting
 * all use GetDescription, which prefers Descr over Name. Copy overwrites this object's stored
 * fields from another instance. The IOpDynamic members expose the id as Key, the dictionary, and
 * the object itself as Owner.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

using ReferenceType = LORROTEC.Suite.Common.Enums.ReferenceType;


namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    #region OpLocationType

    [Serializable()]
    [DataContract]
    public class OpLocationType : DB_LOCATION_TYPE, IComparable, IReferenceType, IOpDescription, IOpChangeState, IOpDynamic
    {

        #region Implements interface IOpLocationType

        [XmlIgnore]
        public int IdLocationType { get { return ID_LOCATION_TYPE; } set { ID_LOCATION_TYPE = value; } }

        [XmlIgnore]
        public String Name { get { return NAME; } set { NAME = value; } }

        [XmlIgnore]
        public long? IdDescr { get { return ID_DESCR; } set { ID_DESCR = value; } }

        /// <summary>
        /// The loaded description travels with data-contract serialization through this private
        /// field.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;
        /// <summary>
        /// Setting Descr keeps ID_DESCR in step: null clears it to null, otherwise the descriptor's
        /// id is copied.
        /// </summary>
        public OpDescr Descr { get { return _Descr; } set { _Descr = value; ID_DESCR = value == null ? (long?)null : value.ID_DESCR; } }


        /// <summary>
        /// Identify an op state obj
        /// Need to inherith OpChangeState
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion




        [XmlIgnore]
        public string ComboBoxString
        {
            get
            {
                // Same text as ToString: the description when loaded, else Name.
                return ToString(); 
            }
        }


        public OpLocationType() : base() 
        {
            // Both constructors start with an empty dictionary so DynamicValues is non-null on new
            // objects. Data-contract deserialization skips constructors, so there the serialized
            // dynamicValues is used instead.
            dynamicValues = new Dictionary<String, Object>();
        }

        public OpLocationType(DB_LOCATION_TYPE clone) : base(clone) 
        {
            dynamicValues = new Dictionary<String, Object>();
        }


        #region OpLocationType ICloneable

        #endregion

        #region OpLocationType ToString

        public override string ToString()
        {
            return GetDescription();
        }

        #endregion



        #region OpLocationType Cast

        public static List<OpLocationType> ConvertList(DB_LOCATION_TYPE[] list, IDataProvider dataProvider)
        {
            // The short overload loads descriptions, with no automatic transaction, at
            // ReadUncommitted and with timeout 0.
            return ConvertList(list, dataProvider, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        public static List<OpLocationType> ConvertList(DB_LOCATION_TYPE[] list, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            List<OpLocationType> ret = new List<OpLocationType>(list.Length);

            foreach (DB_LOCATION_TYPE db_LOCATION_TYPE in list)
            {
                OpLocationType t = new OpLocationType(db_LOCATION_TYPE);

                // Rows without ID_DESCR keep Descr null, so display falls back to Name.
                if (loadNavigationProperties && db_LOCATION_TYPE.ID_DESCR != null)
                {
                    // This single-id call passes no transaction or timeout arguments. A null
                    // result also clears ID_DESCR through the setter.
                    t.Descr = dataProvider.GetDescr((long)db_LOCATION_TYPE.ID_DESCR);
                }


                ret.Add(t);
            }

            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        private static void LoadCustomData(ref List<OpLocationType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {

        }


        #endregion




		/// <summary>
		///  Copy the values from toCopy 
		/// </summary>
		/// <param name="toCopy"></param>
		/// <param name="includeNavigationProperties">copy navigation properties?</param>
		/// <param name="includeCustomProperties">copy custom properties?</param>
		/// <param name="includeDataList">copy data list type specific properties?</param>
		/// <param name="includeDynamicValues">copy OpDynamic values?</param>
		public void Copy(OpLocationType toCopy, Boolean includeNavigationProperties, Boolean includeCustomProperties, Boolean includeDataList, Boolean includeDynamicValues)
		{
			// A null source leaves this object unchanged.
			if (toCopy == null)
				return;

			// The dictionary is copied into a new instance, so adding or removing keys on one side
			// does not affect the other. The value objects are shared. When the source has no
			// dictionary, this object keeps its own.
			if (includeDynamicValues && toCopy.DynamicValues != null)
				this.DynamicValues = new Dictionary<string, object>(toCopy.DynamicValues);

			// Id, Name and IdDescr are copied whatever the flags.
			IdLocationType = toCopy.IdLocationType;
			Name = toCopy.Name;
			IdDescr = toCopy.IdDescr;
			// A cached description that belongs to a different id is dropped, so stale text is not
			// shown. It is cleared through the field because the Descr setter would also null the
			// IdDescr just copied.
			if (_Descr != null && _Descr.ID_DESCR != IdDescr)
				_Descr = null;
			OpState = toCopy.OpState;
		}


        #region IComparable

        public int CompareTo(Object obj)
        {

            if (obj is OpLocationType)
            {
                // Orders by display text. A null text on this side, or an argument of another
                // type, gives -1.
                return ToString() != null ? ToString().CompareTo((obj as OpLocationType).ToString()) : -1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
        #region IReferenceType Members

        /// <summary>
        /// The key is the boxed id, the same value the IOpDynamic Key returns.
        /// </summary>
        public Object GetReferenceKey()
        {
            return IdLocationType;
        }

        public Object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.OpLocationType;
        }

        #endregion

        #region Custom

        /// <summary>
        /// cultureInfo is not read. A set Descr wins even if its Description is null or empty.
        /// </summary>
        public String GetDescription(CultureInfo cultureInfo = null)
        {
            return Descr != null
                ? Descr.Description
                : Name;
        }

        #endregion
        #region OpPopo

        /// <summary>
        /// Serialized with the object, so dynamic values survive a data-contract round trip.
        /// </summary>
        [DataMember]
        Dictionary<String, Object> dynamicValues;

        [XmlIgnore]
        public Object Key { get { return IdLocationType; } }
        
        [XmlIgnore]
        public Dictionary<String, Object> DynamicValues { get { return dynamicValues; } set { dynamicValues = value; } }
        
        [XmlIgnore]
        public Object Owner { get { return this; } }

        #endregion

        #region Enum

        [Serializable()]
        [DataContract]
        public enum Enum : int
        {
            CUSTOMER = 1,
            DEPOSITORY = 2,
            SERVICE = 3,
            GROUPING = 4,
            RELATED = 5,
            DRAFT = 6,
            UNIDENTIFIED = 7,
            /// <summary>
            /// INST has no explicit value and takes 8, one more than UNIDENTIFIED.
            /// </summary>
            INST,
        }

        #endregion
    }

    #endregion
}
