/*
 * Wraps a database unique-type row in a business object that adds a linked description, a
 * change-state marker and ordering by procedure name. ConvertList turns an array of rows into
 * these objects and can fetch each row's description through the data provider, one row at a time.
 * It then passes the whole list to a custom-data hook whose body is empty. Sorting compares the
 * text from ToString, which is the procedure name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [System.Runtime.Serialization.DataContract()]
    public class OpUniqueType : LORROTEC.Suite.Data.DB.DB_UNIQUE_TYPE, System.IComparable, IOpChangeState
    {
        /// <summary>
        /// Holds the loaded description object and is serialized as part of the data contract.
        /// </summary>
        [System.Runtime.Serialization.DataMember] private OpDescr _Descr;

        [System.Xml.Serialization.XmlIgnore] public int IdUniqueType { get { return ID_UNIQUE_TYPE; } set { ID_UNIQUE_TYPE = value; } }
        [System.Xml.Serialization.XmlIgnore] public long? IdDescr { get { return ID_DESCR; } set { ID_DESCR = value; } }
        [System.Xml.Serialization.XmlIgnore] public string ProcName { get { return PROC_NAME; } set { PROC_NAME = value; } }
        /// <summary>
        /// Setting Descr also overwrites ID_DESCR with the description's id, or with null when the
        /// description is null, so the two stay in step.
        /// </summary>
        public OpDescr Descr { get { return _Descr; } set { _Descr = value; ID_DESCR = (value == null) ? (long?)null : value.ID_DESCR; } }

        [System.Runtime.Serialization.DataMember] public OpChangeState OpState { get; set; }

        public OpUniqueType()
        { }
        public OpUniqueType(LORROTEC.Suite.Data.DB.DB_UNIQUE_TYPE clone)
            : base(clone)
        { }

        public override string ToString()
        { return PROC_NAME; }

        /// <summary>
        /// Short overload that always loads navigation properties, with no automatic transaction,
        /// read-uncommitted isolation and a command timeout of 0.
        /// </summary>
        public static List<OpUniqueType> ConvertList(LORROTEC.Suite.Data.DB.DB_UNIQUE_TYPE[] list, IDataProvider dataProvider)
        { return ConvertList(list, dataProvider, true, false, System.Data.IsolationLevel.ReadUncommitted, 0); }

        public static List<OpUniqueType> ConvertList(LORROTEC.Suite.Data.DB.DB_UNIQUE_TYPE[] list, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Capacity is preset to the input length; a null list throws here.
            List<OpUniqueType> convertedList = new List<OpUniqueType>(list.Length);
            foreach (LORROTEC.Suite.Data.DB.DB_UNIQUE_TYPE dbItem in list)
            {
                OpUniqueType opItem = new OpUniqueType(dbItem);

                if (loadNavigationProperties)
                {
                    // Makes one GetDescr call for each row with a non-null ID_DESCR. If the lookup
                    // returns nothing, FirstOrDefault gives null, and the Descr setter then also
                    // clears the copied ID_DESCR.
                    if (dbItem.ID_DESCR.HasValue) { opItem.Descr = dataProvider.GetDescr(new[] { dbItem.ID_DESCR.Value }, false, dataProvider.UserLanguage, autoTransaction, transactionLevel, commandTimeout).FirstOrDefault(); }
                }

                convertedList.Add(opItem);
            }

            // Runs only after every row is converted, so the hook sees the complete list.
            LoadCustomData(ref convertedList, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return convertedList;
        }

        /// <summary>
        /// Carica gli eventuali dati utente nella lista convertita. Per questa classe non esiste alcuna implementazione specifica.
        /// Il metodo sarà richiamato ogni volta che viene effettuato il caricamento standard
        /// </summary>
        /// <param name="list">Lista da aggiornare</param>
        /// <param name="dataProvider">Provider per il caricamento dei dati</param>
        private static void LoadCustomData(ref List<OpUniqueType> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {

        }

        #region "IComparable Members"
        /// <summary>
        /// Compares procedure names with string.CompareTo, so "A" against "B" gives a negative
        /// result. A null own name, or an argument that is not an OpUniqueType, gives 0 and counts
        /// as equal. A non-null name against a null name gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpUniqueType)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpUniqueType).ToString());
                }
                else
                {
                    return 0;
                }
            }
            else
            { return 0; }
        }
        #endregion
    }
}
