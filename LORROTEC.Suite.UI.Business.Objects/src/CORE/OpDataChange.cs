using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// This class has no equality override, so two change records with the same IdDataChange are
    /// still different objects for Equals and hashing.
    /// </summary>
    public class OpDataChange : DB_DATA_CHANGE, IComparable, IOpChangeState
    {
        #region Navigation
        #endregion

        #region Properties
        /// <summary>
        /// identifier
        /// </summary>
        public Int64 IdDataChange
        {
            get { return ID_DATA_CHANGE; }
            set { ID_DATA_CHANGE = value; }
        }
        /// <summary>
        /// table name
        /// </summary>
        public String TableName
        {
            get { return TABLE_NAME; }
            set { TABLE_NAME = value; }
        }
        /// <summary>
        /// change id 
        /// </summary>
        public Int64? ChangedId
        {
            get { return CHANGED_ID; }
            set { CHANGED_ID = value; }
        }
        /// <summary>
        /// change id 
        /// </summary>
        public Int64? ChangedId2
        {
            get { return CHANGED_ID2; }
            set { CHANGED_ID2 = value; }
        }
        /// <summary>
        /// change id 
        /// </summary>
        public Int64? ChangedId3
        {
            get { return CHANGED_ID3; }
            set { CHANGED_ID3 = value; }
        }
        /// <summary>
        /// change id 
        /// </summary>
        public Int64? ChangedId4
        {
            get { return CHANGED_ID4; }
            set { CHANGED_ID4 = value; }
        }
        /// <summary>
        /// index number 
        /// </summary>
        public Int32 IndexNbr
        {
            get { return INDEX_NBR; }
            set { INDEX_NBR = value; }
        }
        /// <summary>
        /// data change type table data
        /// </summary>
        public Int32 ChangeType
        {
            get { return CHANGE_TYPE; }
            set { CHANGE_TYPE = value; }
        }
        /// <summary>
        /// timestamp of data
        /// </summary>
        public DateTime Time
        {
            get { return TIME; }
            set { TIME = value; }
        }
        /// <summary>
        /// user
        /// </summary>
        public String User
        {
            get { return USER; }
            set { USER = value; }
        }
        /// <summary>
        /// host
        /// </summary>
        public String Host
        {
            get { return HOST; }
            set { HOST = value; }
        }

        /// <summary>
        /// Operation member of this class
        /// </summary>        
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public OpDataChange()
        {
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="clone">Cloned instance object of type LORROTEC.Suite.Data.DB.DB_DATA_CHANGE</param>
        public OpDataChange(DB_DATA_CHANGE clone)
            : base(clone)
        {
        }
        #endregion //end constructor

        #region public

        #region ToString()
        /// <summary>
        /// default implemetations of ToString()
        /// </summary>
        /// <returns>string description of object</returns>
        public override string ToString()
        {
            // ToString returns only the table name, which can be null, and CompareTo relies on it.
            return TABLE_NAME;
        }
        #endregion


        #region convert list

        /// <summary>
        /// Conversion list of DB_DATA_CHANGE to list OpDataChange
        /// </summary>
        /// <param name="list">list of DB_DATA_CHANGE</param>
        /// <param name="dataProvider">Data Provider (needed to load navigation)</param>
        /// <returns>List of OpDataChange</returns>
        public static List<OpDataChange> ConvertList(DB_DATA_CHANGE[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// Conversion list of DB_DATA_CHANGE to list OpDataChange
        /// </summary>
        /// <param name="list">list of DB_DATA_CHANGE</param>
        /// <param name="dataProvider">Data Provider (needed to load navigation)</param>
        /// <param name="loadNavigationProperties">boolean to indicate whether to perform navigation loading</param>
        /// <returns>List of OpDataChange</returns>
        public static List<OpDataChange> ConvertList(DB_DATA_CHANGE[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // A null array throws here; an empty array gives an empty list.
            List<OpDataChange> opList = new List<OpDataChange>(list.Length);
            foreach (DB_DATA_CHANGE temp in list)
            {
                OpDataChange opObject = new OpDataChange(temp);
                opList.Add(opObject);
            }
            // The loadNavigationProperties flag is accepted but has no effect, since this class
            // has no navigation properties to load.
            LoadCustomData(ref opList, dataProvider);
            return opList;
        }

        /// <summary>
        /// This method is used to load the rest of non-standard Business Object properties
        /// </summary>
        /// <param name="list">the list of OpDataChange to append the navigation properties to</param>
        /// <param name="dataProvider">IDataProvider implementation - provides data</param>
        private static void LoadCustomData(ref List<OpDataChange> list, IDataProvider dataProvider)
        {
        }
        #endregion

        #region Transform
        #endregion


        #endregion //end public






        #region interface


        #region IComparable

        public int CompareTo(object obj)
        {
            // Records are ordered by table name alone, so changes to the same table compare as
            // equal whatever their time or ids. A record with a null table name compares as equal
            // to everything, and any object that is not an OpDataChange also gives 0.
            if (obj is OpDataChange)
                return this.ToString()
                        != null ? this.ToString().CompareTo((obj as OpDataChange).ToString())
                                : 0;
            else return 0;
        }

        #endregion //end IComparable

        #endregion //end interface


    }

}
