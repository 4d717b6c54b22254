/*
 * Adapts a DB_WMBUS_TRANSMISSION_TYPE row into a business object that exposes its columns as
 * properties, resolves its optional description reference, and defines identity, ordering and
 * display. ConvertList wraps each row, then LoadNavigationProperties fetches all referenced
 * descriptions in one provider call and attaches them through the Descr setter, which keeps
 * ID_DESCR in step with the attached object. Equality and hashing rest only on
 * IdWmbusTransmissionType, while display text and sort order both come from NAME.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using System.Globalization;

using LORROTEC.Suite.Data.DB;
namespace LORROTEC.Suite.UI.Business.Objects.CORE

{ 
	[Serializable]
	[DataContract]
	public  class OpWmbusTransmissionType : LORROTEC.Suite.Data.DB.DB_WMBUS_TRANSMISSION_TYPE , IComparable, IReferenceType, IOpDescription , IEquatable<OpWmbusTransmissionType>, IOpChangeState
	{

        #region Collections

        #endregion Collections


	    #region ForeignKeys
        /// <summary>
        /// Holds the description object attached by LoadNavigationProperties or the Descr setter,
        /// and is serialized alongside the inherited columns.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;
        #endregion ForeignKeys


	    #region PropertyMembers

	    [XmlIgnore]
	    public long IdWmbusTransmissionType { get { return ID_WMBUS_TRANSMISSION_TYPE; } set { ID_WMBUS_TRANSMISSION_TYPE = value; } }
	    [XmlIgnore]
	    public string Name { get { return NAME; } set { NAME = value; } }

	    [XmlIgnore]
	    public long? IdDescr { get { return ID_DESCR; } set { ID_DESCR = value; } }

        public OpDescr Descr 
        {
            get 
            { 
                return _Descr; 
            }
            set 
            { 
                _Descr = value; 
                // Setting the reference also rewrites the foreign key: null clears ID_DESCR to
                // null, otherwise it takes the description's own ID_DESCR, so key and object agree
                // after every set.
                ID_DESCR = (value==null)? (long?)null: value.ID_DESCR;
            }
        }


        [DataMember]
        public OpChangeState OpState { get; set; }

	    #endregion PropertyMembers

	    

        #region Constructors

        public OpWmbusTransmissionType() : base() { }

        public OpWmbusTransmissionType(LORROTEC.Suite.Data.DB.DB_WMBUS_TRANSMISSION_TYPE clone) : base(clone) { }

        #endregion Constructors

        public override string ToString()
        {
		    return GetDescription();
        }


        #region Import / Export Conversion
        public static List<OpWmbusTransmissionType> ConvertList(LORROTEC.Suite.Data.DB.DB_WMBUS_TRANSMISSION_TYPE[] db_objects, IDataProvider dataProvider) 
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpWmbusTransmissionType> ConvertList(LORROTEC.Suite.Data.DB.DB_WMBUS_TRANSMISSION_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // db_objects must not be null because its Length sizes the list; an empty array yields
            // an empty list, and the navigation loader then returns at once.
            List<OpWmbusTransmissionType> ret = new List<OpWmbusTransmissionType>(db_objects.Length);
			db_objects.ToList<LORROTEC.Suite.Data.DB.DB_WMBUS_TRANSMISSION_TYPE>().ForEach(db_object => ret.Add(new OpWmbusTransmissionType(db_object)));
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);
            LoadCustomData(ref ret, dataProvider);
            return ret;
        }



        public static void LoadNavigationProperties(ref List<OpWmbusTransmissionType> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Requests only distinct non-null ids, e.g. ID_DESCR values 5, 5, null and 7 give
                // one request for 5 and 7, and indexes the results by id for the loop below.
                Dictionary<long, OpDescr> descriptions = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DESCR);
                foreach (var item in list)
                {
                    // Rows without a description id are skipped, so their Descr stays as it was.
                    if (item.ID_DESCR.HasValue)
                        item.Descr = descriptions.TryGetValue(item.ID_DESCR.Value);
                }
            }
        }

        private static void LoadCustomData(ref List<OpWmbusTransmissionType> list, IDataProvider dataProvider)
        {
            
        }
        #endregion
        #region IComparabe
        public int CompareTo(object obj)
        {
            if(obj is OpWmbusTransmissionType)
            {
                // Orders by ToString, which is NAME, so "Alpha" sorts before "Beta"; a null own
                // name, or an object of another type, compares as 0.
                return (this.ToString() != null) ? this.ToString().CompareTo((obj as OpWmbusTransmissionType).ToString()) : 0;
            }
            return 0;
        }
        #endregion
        #region IEquatable

        public bool Equals(OpWmbusTransmissionType other)
        {
            if (other == null) return false;
            return (this.IdWmbusTransmissionType.Equals(other.IdWmbusTransmissionType));
        }
        #endregion
        #region IReferenceType

        /// <summary>
        /// The boxed row id is the reference key, while the whole object is returned as the
        /// reference value.
        /// </summary>
        public object GetReferenceKey()
        {
            return IdWmbusTransmissionType;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.DbWmbusTransmissionType;
        }
        #endregion

        #region IOpDescription
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            // The result is NAME for every culture; cultureInfo does not change it.
            return NAME;
        }
        #endregion

        #region Equals,GetHashCode
        /// <summary>
        /// Another instance of this type is equal when the ids match, whatever its NAME; any other
        /// object is handed to the base class Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpWmbusTransmissionType)
            {
                return IdWmbusTransmissionType == ((OpWmbusTransmissionType)obj).IdWmbusTransmissionType;
            }
            else
            {
                return base.Equals(obj);
            }
        }

        /// <summary>
        /// Two nulls are equal and null never equals a non-null instance; otherwise the typed
        /// Equals decides by id.
        /// </summary>
        public static bool operator ==(OpWmbusTransmissionType left, OpWmbusTransmissionType right)
        {
            if (System.Object.ReferenceEquals(left, null))
            {
                return System.Object.ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpWmbusTransmissionType left, OpWmbusTransmissionType right)
        {
            if (System.Object.ReferenceEquals(left, null))
            {
                return !System.Object.ReferenceEquals(right, null);
            }

            return !left.Equals(right);
        }

        /// <summary>
        /// Generates hash code value ussing  IdWmbusTransmissionType.GetHashCode()
        /// </summary>
        public override int GetHashCode()
        {
            return IdWmbusTransmissionType.GetHashCode();
        }
        #endregion  Equals,GetHashCode


    }

}
