/*
 * Wraps a DB_SEAL row, exposing its id, serial number and description as pass-through properties
 * that write the base fields directly. ConvertList wraps each row in input order, and ToString and
 * CompareTo both rest on the serial number.
 */
using System;
using System.Collections.Generic;
using LORROTEC.Suite.Data.DB;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [DataContract]
    public class OpSeal : DB_SEAL, IComparable, IOpChangeState
    {
        #region Properties
        /// <summary>Identyfikator tabeli plomb [ID_SEAL]. Pole nie dopuszcza wartości NULL.</summary>
        public Int64 IdSeal
        {
            get { return ID_SEAL; }
            set { ID_SEAL = value; }
        }
        ///<summary>Nr fabryczny plomby [SERIAL_NBR]. Pole nie dopuszcza wartości NULL.</summary>
        public String SerialNbr
        {
            get { return SERIAL_NBR; }
            set { SERIAL_NBR = value; }
        }
        ///<summary>Opis plomby [DESCRIPTION]. Pole dopuszcza wartości NULL.</summary>
        public String Description
        {
            get { return DESCRIPTION; }
            set { DESCRIPTION = value; }
        }

        ///<summary>Stan danego obiektu.</summary>
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion Properties

        //Constructor
        public OpSeal() { }
        /// <summary>
        /// Neither constructor sets OpState, so it keeps the enum's default value until a caller
        /// sets it.
        /// </summary>
        public OpSeal(DB_SEAL clone) : base(clone) { }

        #region ToString
        public override string ToString()
        {
            return SERIAL_NBR;
        }
        #endregion ToString

        #region ConvertList
        public static List<OpSeal> ConvertList(DB_SEAL[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        public static List<OpSeal> ConvertList(DB_SEAL[] list, IDataProvider dataProvider, Boolean loadNavigationProperties)
        {
            // list must not be null, because its Length sizes the result.
            var ret = new List<OpSeal>(list.Length);

            foreach (var item in list)
            {
                var add = new OpSeal(item);
                ret.Add(add);
            }

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        private static void LoadCustomData(ref List<OpSeal> list, IDataProvider dataProvider)
        {

        } 
        #endregion ConvertList

        #region Implement IEquatable
        public int CompareTo(object obj)
        {
            if (obj is OpSeal)
            {
                // Sorts by serial number text. If this seal's serial is null the result is 0,
                // while a non-null serial compares greater than a null one. Objects of other types
                // compare as equal.
                return this.ToString() == null ? 0 : ToString().CompareTo((obj as OpSeal).ToString());
            }

            return 0;
        }
        #endregion Implement IEquatable
    }
}
