/*
 * Wraps a location-state-type database row in an object that the UI can show, sort, compare and
 * look up by reference key. ConvertList turns an array of rows into objects. When asked, it
 * fetches each row's description through the data provider in the user's language, with one call
 * for each row that has an ID_DESCR. Display text, ComboBoxString and sorting all go through
 * GetDescription, so a loaded Descr wins over Name. Equality and hashing use only
 * IdLocationStateType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

using ReferenceType = LORROTEC.Suite.Common.Enums.ReferenceType;


namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    #region OpLocationStateType

    [Serializable()]
    [DataContract]
    public class OpLocationStateType : DB_LOCATION_STATE_TYPE, IComparable, IReferenceType, IOpDescription, IEquatable<OpLocationStateType>, IOpChangeState
    {

        #region Implements interface IOpLocationStateType

        /// <summary>
        /// These Xml-ignored wrappers read and write the inherited columns directly, so setting one
        /// changes the underlying row values.
        /// </summary>
        [XmlIgnore]
        public int IdLocationStateType { get { return ID_LOCATION_STATE_TYPE; } set { ID_LOCATION_STATE_TYPE = value; } }

        [XmlIgnore]
        public String Name { get { return NAME; } set { NAME = value; } }

        [XmlIgnore]
        public long? IdDescr { get { return ID_DESCR; } set { ID_DESCR = value; } }

        [XmlIgnore]
        public String Description { get { return DESCRIPTION; } set { DESCRIPTION = value; } }

        /// <summary>
        /// The loaded description travels with data-contract serialization through this private
        /// field.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;
        /// <summary>
        /// Setting Descr keeps ID_DESCR in step: null clears ID_DESCR to null, otherwise the
        /// descriptor's ID_DESCR is copied. Setting IdDescr alone does not touch _Descr.
        /// </summary>
        public OpDescr Descr { get { return _Descr; } set { _Descr = value; ID_DESCR = value == null ? (long?)null : value.ID_DESCR; } }

        #endregion



        [DataMember]
        public OpChangeState OpState { get; set; }




        /// <summary>
        /// Same text as ToString: the description when one is loaded, else Name.
        /// </summary>
        [XmlIgnore]
        public string ComboBoxString
        {
            get
            {
                return ToString(); 
            }
        }


        public OpLocationStateType() : base() { }

        /// <summary>
        /// Descr stays null after this constructor until ConvertList or a caller assigns it.
        /// </summary>
        public OpLocationStateType(DB_LOCATION_STATE_TYPE clone) : base(clone) { }


        #region OpLocationStateType ICloneable

        #endregion

        #region OpLocationStateType ToString

        public override string ToString()
        {
            return GetDescription();
        }

        #endregion



        #region OpLocationStateType Cast

        public static List<OpLocationStateType> ConvertList(DB_LOCATION_STATE_TYPE[] list, IDataProvider dataProvider)
        {
            // The short overload loads descriptions, with no automatic transaction, at
            // ReadUncommitted and with command timeout 0.
            return ConvertList(list, dataProvider, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        public static List<OpLocationStateType> ConvertList(DB_LOCATION_STATE_TYPE[] list, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            // Capacity equals the input length because each row yields one object. A null array
            // throws here.
            List<OpLocationStateType> ret = new List<OpLocationStateType>(list.Length);

            foreach (DB_LOCATION_STATE_TYPE db_LOCATION_STATE_TYPE in list)
            {
                OpLocationStateType t = new OpLocationStateType(db_LOCATION_STATE_TYPE);

                // Rows without ID_DESCR, or calls with loadNavigationProperties false, keep Descr
                // null, so GetDescription falls back to Name.
                if (loadNavigationProperties && db_LOCATION_STATE_TYPE.ID_DESCR != null)
                {
                    // FirstOrDefault gives null when no description comes back, and the Descr
                    // setter then also clears the row's ID_DESCR.
                    t.Descr = dataProvider.GetDescr(new long [] {(long)db_LOCATION_STATE_TYPE.ID_DESCR}, false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).FirstOrDefault();
                }


                ret.Add(t);
            }

            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        private static void LoadCustomData(ref List<OpLocationStateType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {

        }


        #endregion




        #region IComparable

        public int CompareTo(Object obj)
        {

            if (obj is OpLocationStateType)
            {
                // Orders by display text using string CompareTo. For example, a Descr "Active"
                // sorts before a Name "Deleted". A null display text on this side gives -1, and so
                // does any argument that is not an OpLocationStateType.
                return ToString() != null ? ToString().CompareTo((obj as OpLocationStateType).ToString()) : -1;
            }
            else
            {
                return -1;
            }
        }

        #endregion
        #region IReferenceType Members

        /// <summary>
        /// The key is the boxed numeric id, so reference lookups match on IdLocationStateType only.
        /// </summary>
        public Object GetReferenceKey()
        {
            return IdLocationStateType;
        }

        public Object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.OpLocationStateType;
        }

        #endregion

        #region Custom

        /// <summary>
        /// cultureInfo is not read, so the language is whatever the loaded Descr holds. When Descr
        /// is set, its Description is returned even if null or empty; Name is used only when Descr
        /// is null.
        /// </summary>
        public String GetDescription(CultureInfo cultureInfo = null)
        {
            return Descr != null
                ? Descr.Description
                : Name;
        }

        #endregion



        #region IEquatable<OpLocationStateType>

        /// <summary>
        /// Only ids are compared. For example, two objects with id 5 and different names are equal.
        /// </summary>
        public bool Equals(OpLocationStateType other)
        {
            if (other != null)
                return IdLocationStateType.Equals(other.IdLocationStateType);
            else
                return false;
        }

        public override bool Equals(object obj)
        {
            if (obj is OpLocationStateType)
                return (IdLocationStateType == ((OpLocationStateType)obj).IdLocationStateType);

            // Arguments of any other type fall back to the base Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpLocationStateType left, OpLocationStateType right)
        {
            // The casts to object stop the null checks from calling this operator recursively.
            if ((object)left == null)
                return ((object)right == null);

            return left.Equals(right);
        }

        public static bool operator !=(OpLocationStateType left, OpLocationStateType right)
        {
            if ((object)left == null)
                return ((object)right != null);

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // The hash uses the same id as Equals, so equal objects hash alike as long as the id
            // is not changed while the object is stored as a key.
            return IdLocationStateType.GetHashCode();
        }
        #endregion

        #region Enum

        [Serializable()]
        [DataContract]
        public enum Enum : int
        {
            NEW = 1,
            SCHEDULED = 2,
            INTERVENTION = 3,
            PENDING = 4,
            OPERATIONAL = 5,
            SUSPENDED = 6,
            UNUSED = 7,
            DELETED = 8,
            APPROVED = 9,
        }

        #endregion
    }

    #endregion
}
