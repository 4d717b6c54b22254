/*
 * Wraps a row that links a location to a distributor supplier for an account over a time span.
 * ConvertList turns rows into objects and by default loads each row's location and distributor
 * supplier, one provider call each per row. A link with no end time is written back onto its
 * location as CurrentSupplier. Display text and sorting use NOTES, and typed equality compares
 * only IdLocationSupplier.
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
    #region OpLocationSupplier

    [Serializable()]
    [DataContract]
    public class OpLocationSupplier : DB_LOCATION_SUPPLIER, IComparable, IEquatable<OpLocationSupplier>, IOpChangeState
    {

        #region Implements interface IOpLocationSupplier

        public int IdLocationSupplier { get { return ID_LOCATION_SUPPLIER; } set { ID_LOCATION_SUPPLIER = value; } }

        public long IdLocation { get { return ID_LOCATION; } set { ID_LOCATION = value; } }

        public int IdDistributorSupplier { get { return ID_DISTRIBUTOR_SUPPLIER; } set { ID_DISTRIBUTOR_SUPPLIER = value; } }

        public int AccountNo { get { return ACCOUNT_NO; } set { ACCOUNT_NO = value; } }

        public DateTime StartTime { get { return START_TIME; } set { START_TIME = value; } }

        public DateTime? EndTime { get { return END_TIME; } set { END_TIME = value; } }

        public String Notes { get { return NOTES; } set { NOTES = value; } }

        /// <summary>
        /// The loaded location travels with data-contract serialization through this private field.
        /// </summary>
        [DataMember]
        private OpLocation _Location;
        /// <summary>
        /// Setting Location also sets ID_LOCATION; null resets it to 0, so a lookup that finds
        /// nothing zeroes the row's location id.
        /// </summary>
        public OpLocation Location { get { return _Location; } set { _Location = value; ID_LOCATION = value == null ? 0 : value.ID_LOCATION; } }

        [DataMember]
        private OpDistributorSupplier _DistributorSupplier;
        /// <summary>
        /// Same rule: a null distributor supplier sets ID_DISTRIBUTOR_SUPPLIER to 0.
        /// </summary>
        public OpDistributorSupplier DistributorSupplier { get { return _DistributorSupplier; } set { _DistributorSupplier = value; ID_DISTRIBUTOR_SUPPLIER = value == null ? 0 : value.ID_DISTRIBUTOR_SUPPLIER; } }

        #endregion



        [DataMember]
        public OpChangeState OpState { get; set; }




        public OpLocationSupplier() : base() { }

        public OpLocationSupplier(DB_LOCATION_SUPPLIER clone) : base(clone) { }


        #region OpLocationSupplier ICloneable

        #endregion

        #region OpLocationSupplier ToString

        public override string ToString()
        {
            return NOTES;
        }

        #endregion



        #region OpLocationSupplier Cast

        public static List<OpLocationSupplier> ConvertList(DB_LOCATION_SUPPLIER[] list, IDataProvider dataProvider)
        {
            // The short overload always loads navigation properties.
            return ConvertList(list, dataProvider, true);
        }
        public static List<OpLocationSupplier> ConvertList(DB_LOCATION_SUPPLIER[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpLocationSupplier> ret = new List<OpLocationSupplier>(list.Length);

            foreach (DB_LOCATION_SUPPLIER db_LOCATION_SUPPLIER in list)
            {
                OpLocationSupplier t = new OpLocationSupplier(db_LOCATION_SUPPLIER);

                if (loadNavigationProperties)
                {
                    // Two provider calls per row. Their results replace the ids the row came with,
                    // through the setters.
                    t.Location = dataProvider.GetLocation(db_LOCATION_SUPPLIER.ID_LOCATION);
                    t.DistributorSupplier = dataProvider.GetDistributorSupplier(db_LOCATION_SUPPLIER.ID_DISTRIBUTOR_SUPPLIER);

                    if (t.Location != null)
                    {
                        // An open-ended link (EndTime null) marks its supplier as the location's
                        // current one. When several open links reach the same location object, the
                        // last one processed wins.
                        if (t.EndTime == null)
                        {
                            t.Location.CurrentSupplier = t.DistributorSupplier;
                        }
                    }
                }
                ret.Add(t);
            }

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        private static void LoadCustomData(ref List<OpLocationSupplier> list, IDataProvider dataProvider)
        {

        }


        #endregion




        #region IComparable

        public int CompareTo(Object obj)
        {
            if (obj is OpLocationSupplier)
            {
                // Sorts by NOTES with string CompareTo. A null NOTES on this side, or an argument
                // of another type, gives 0. A non-null NOTES compares greater than a null one on
                // the other side.
                return ToString() != null ? ToString().CompareTo((obj as OpLocationSupplier).ToString()) : 0;
            }
            else
            {
                return 0;
            }
        }

        #endregion



        #region IEquatable<OpLocationSupplier>

        /// <summary>
        /// Only ids are compared, so rows with the same IdLocationSupplier and different notes or
        /// dates count as equal.
        /// </summary>
        public bool Equals(OpLocationSupplier other)
        {
            if (other == null)
                return false;
            return IdLocationSupplier.Equals(other.IdLocationSupplier);
        }
        #endregion
    }

    #endregion
}
