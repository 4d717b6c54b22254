/*
 * Wraps one data transfer row as a UI object, exposing each column through a typed property and
 * adding list conversion, equality and ordering. ConvertList copies every row with the copy
 * constructor, then runs the navigation and custom-data loaders, passing each the transaction
 * flag, isolation level and command timeout. Identity and hashing use IdDataTransfer alone, while
 * ToString and ordering use TABLE_NAME.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using System.Data;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary> 
    /// Represents a DataTransfer object (ID_DATA_TRANSFER) for UI manipulation. 
    /// </summary> 
    [Serializable]
    [DataContract]
    public class OpDataTransfer : Data.DB.DB_DATA_TRANSFER, IComparable, IEquatable<OpDataTransfer>, IOpChangeState
    {
        #region Public Properities

        /// <summary>
        /// ID_DATA_TRANSFER
        /// </summary>
        public long IdDataTransfer
        {
            get { return ID_DATA_TRANSFER; }
            set { ID_DATA_TRANSFER = value; }
        }

        /// <summary>
        /// BATCH_ID
        /// </summary>
        public long BatchId
        {
            get { return BATCH_ID; }
            set { BATCH_ID = value; }
        }

        /// <summary>
        /// CHANGE_TYPE
        /// </summary>
        public int ChangeType
        {
            get { return CHANGE_TYPE; }
            set { CHANGE_TYPE = value; }
        }

        /// <summary>
        /// CHANGE_DIRECTION
        /// </summary>
        public int ChangeDirection
        {
            get { return CHANGE_DIRECTION; }
            set { CHANGE_DIRECTION = value; }
        }

        /// <summary>
        /// ID_SOURCE_SERVER
        /// </summary>
        public int? IdSourceServer
        {
            // Both server ids are nullable, so a row may carry neither, one or both of them.
            get { return ID_SOURCE_SERVER; }
            set { ID_SOURCE_SERVER = value; }
        }

        /// <summary>
        /// ID_DESTINATION_SERVER
        /// </summary>
        public int? IdDestinationServer
        {
            get { return ID_DESTINATION_SERVER; }
            set { ID_DESTINATION_SERVER = value; }
        }

        /// <summary>
        /// TABLE_NAME
        /// </summary>
        public string TableName
        {
            get { return TABLE_NAME; }
            set { TABLE_NAME = value; }
        }

        /// <summary>
        /// KEY1
        /// </summary>
        public long? Key1
        {
            // The six keys are independent nullable longs; any of them may be null, and no code
            // here requires them to be filled in order.
            get { return KEY1; }
            set { KEY1 = value; }
        }

        /// <summary>
        /// KEY2
        /// </summary>
        public long? Key2
        {
            get { return KEY2; }
            set { KEY2 = value; }
        }

        /// <summary>
        /// KEY3
        /// </summary>
        public long? Key3
        {
            get { return KEY3; }
            set { KEY3 = value; }
        }

        /// <summary>
        /// KEY4
        /// </summary>
        public long? Key4
        {
            get { return KEY4; }
            set { KEY4 = value; }
        }

        /// <summary>
        /// KEY5
        /// </summary>
        public long? Key5
        {
            get { return KEY5; }
            set { KEY5 = value; }
        }

        /// <summary>
        /// KEY6
        /// </summary>
        public long? Key6
        {
            get { return KEY6; }
            set { KEY6 = value; }
        }

        /// <summary>
        /// COLUMN_NAME
        /// </summary>
        public string ColumnName
        {
            get { return COLUMN_NAME; }
            set { COLUMN_NAME = value; }
        }

        /// <summary>
        /// OLD_VALUE
        /// </summary>
        public Object OldValue
        {
            // OldValue and NewValue are typed Object, so each holds a boxed value of any runtime
            // type. Callers must cast or check that type before use.
            get { return OLD_VALUE; }
            set { OLD_VALUE = value; }
        }

        /// <summary>
        /// NEW_VALUE
        /// </summary>
        public Object NewValue
        {
            get { return NEW_VALUE; }
            set { NEW_VALUE = value; }
        }

        /// <summary>
        /// INSERT_TIME
        /// </summary>
        public DateTime InsertTime
        {
            get { return INSERT_TIME; }
            set { INSERT_TIME = value; }
        }

        /// <summary>
        /// PROCEED_TIME
        /// </summary>
        public DateTime? ProceedTime
        {
            // Unlike InsertTime, ProceedTime is nullable, so null is a valid value for a row that
            // has none.
            get { return PROCEED_TIME; }
            set { PROCEED_TIME = value; }
        }

        /// <summary>
        /// USER
        /// </summary>
        public string User
        {
            get { return USER; }
            set { USER = value; }
        }

        /// <summary>
        /// HOST
        /// </summary>
        public string Host
        {
            get { return HOST; }
            set { HOST = value; }
        }

        public string Application
        {
            get { return APPLICATION; }
            set { APPLICATION = value; }
        }

        /// <summary>
        /// Serialized as a data member. Neither constructor in this class assigns it, so it starts
        /// at the default value of OpChangeState.
        /// </summary>
        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion //Public Properities

        #region Constructors

        /// <summary>
        /// Creates an blank instance of an OpDataTransfer object.
        /// </summary>
        public OpDataTransfer()
            : base()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="clone"></param>
        public OpDataTransfer(Data.DB.DB_DATA_TRANSFER clone)
            : base(clone)
        {
        }

        #endregion //Constructors

        #region Public Methods

        public override string ToString()
        {
            // TABLE_NAME serves as both the display text and the sort key for CompareTo. Many
            // transfers can share a table name, so many print and sort alike.
            return TABLE_NAME;
        }

        #region NavigationProperty and CustomData

        #region NavigationProperty

        /// <summary>
        /// A two-argument call resolves to this overload rather than the one with five optional
        /// parameters, because it needs no defaults filled in. It then uses the defaults
        /// autoTransaction false, ReadUncommitted and timeout 0.
        /// </summary>
        public static List<OpDataTransfer> ConvertList(Data.DB.DB_DATA_TRANSFER[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Convert an array of DB_ objects to a OpUI_ list
        /// </summary>
        /// <param name="db_objects">Array of DB_ objects</param>
        /// <param name="dataProvider">Filled data provider</param>
        /// <param name="loadNavigationProperties"></param>
        /// <param name="loadCustomData"></param>
        /// <param name="autoTransaction"></param>
        /// <param name="transactionLevel"></param>
        /// <param name="commandTimeout"></param>
        /// <returns>Converted list</returns>
        public static List<OpDataTransfer> ConvertList(Data.DB.DB_DATA_TRANSFER[] db_objects, IDataProvider dataProvider, 
          bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, 
          IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // db_objects must not be null, because its Length is read first. An empty array yields
            // an empty list.
            List<OpDataTransfer> ret = new List<OpDataTransfer>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpDataTransfer(db_object)); });
            // The transaction flag, isolation level and timeout are handed unchanged to both
            // loaders, so a caller sets them once for the whole conversion.
            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData) LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            return ret;
        }

        #endregion //NavigationProperty

        #region CustomData

        public static void LoadNavigationProperties(ref List<OpDataTransfer> list, IDataProvider dataProvider, 
          bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null or empty list returns at once without touching the provider.
            if (list != null && list.Count > 0)
            {
                foreach (var op in list)
                {

                }
            }
        }

        private static void LoadCustomData(ref List<OpDataTransfer> list, IDataProvider dataProvider, 
          bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }


        #endregion //CustomData
        #endregion //NavigationProperty and CustomData

        #region Comparer

        public int CompareTo(object obj)
        {
            if (obj is OpDataTransfer)
            {
                // Uses the culture-sensitive string.CompareTo on table names, so "ALPHA" sorts
                // before "BETA". A null own table name returns 0, a non-null name sorts after a
                // null one, and objects of other types compare as 0.
                return ToString() != null ? ToString().CompareTo((obj as OpDataTransfer).ToString()) : 0;
            }
            return 0;
        }

        public bool Equals(OpDataTransfer other)
        {
            // A null other makes operator == return true at once. A non-null other leads operator
            // == to call Equals(null) once, which ends at the reference check, so this test yields
            // false.
            if (other == (OpDataTransfer)null) return false;
            return IdDataTransfer.Equals(other.IdDataTransfer);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpDataTransfer)
                return IdDataTransfer == ((OpDataTransfer)obj).IdDataTransfer;
            return base.Equals(obj);
        }

        /// <summary>
        /// Casting to object checks for null references without calling this operator again. Two
        /// nulls are equal, and a null and a non-null value are not.
        /// </summary>
        public static bool operator ==(OpDataTransfer left, OpDataTransfer right)
        {
            if (((object)left) == null)
                return ((object)right) == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpDataTransfer left, OpDataTransfer right)
        {
            if (((object)left) == null)
                return ((object)right) != null;
            return !left.Equals(right);
        }

        /// <summary>
        /// long.GetHashCode XORs the low and high 32 bits, so id 5 hashes to 5 and id 4294967296
        /// hashes to 1. Equal ids always give equal hashes, as Equals requires, but changing
        /// IdDataTransfer while the object is a key in a hashed collection makes it unreachable
        /// there.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdDataTransfer.GetHashCode();
        }

        #endregion //Comparer

        #endregion //Public Methods
    }
}
