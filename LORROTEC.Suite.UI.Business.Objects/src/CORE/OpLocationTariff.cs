/*
 * Wraps a row that assigns a tariff to a location over a time span. ConvertList reads the
 * provider's current time once and turns rows into objects. It then loads each row's location and
 * tariff, and writes the tariff onto the location as CurrentTariff when the span covers that time.
 * Display text and sorting use NOTES, and typed equality compares only IdLocationTariff.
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
    #region OpLocationTariff

    [Serializable()]
    [DataContract]
    public class OpLocationTariff : DB_LOCATION_TARIFF, IComparable, IEquatable<OpLocationTariff>, IOpChangeState
    {

        #region Implements interface IOpLocationTariff

        public int IdLocationTariff { get { return ID_LOCATION_TARIFF; } set { ID_LOCATION_TARIFF = value; } }

        public long IdLocation { get { return ID_LOCATION; } set { ID_LOCATION = value; } }

        public int IdTariff { get { return ID_TARIFF; } set { ID_TARIFF = value; } }

        public DateTime StartTime { get { return START_TIME; } set { START_TIME = value; } }

        public DateTime? EndTime { get { return END_TIME; } set { END_TIME = value; } }

        public String Notes { get { return NOTES; } set { NOTES = value; } }

        /// <summary>
        /// The loaded location travels with data-contract serialization through this private field.
        /// </summary>
        [DataMember]
        private OpLocation _Location;
        /// <summary>
        /// Setting Location also sets ID_LOCATION; null resets it to 0.
        /// </summary>
        public OpLocation Location { get { return _Location; } set { _Location = value; ID_LOCATION = value == null ? 0 : value.ID_LOCATION; } }

        [DataMember]
        private OpTariff _Tariff;
        /// <summary>
        /// Setting Tariff also sets ID_TARIFF; a tariff lookup that returns null zeroes it.
        /// </summary>
        public OpTariff Tariff { get { return _Tariff; } set { _Tariff = value; ID_TARIFF = value == null ? 0 : value.ID_TARIFF; } }

        #endregion



        [DataMember]
        public OpChangeState OpState { get; set; }




        public OpLocationTariff() : base() { }

        public OpLocationTariff(DB_LOCATION_TARIFF clone) : base(clone) { }


        #region OpLocationTariff ICloneable

        #endregion

        #region OpLocationTariff ToString

        public override string ToString()
        {
            return NOTES;
        }

        #endregion



        #region OpLocationTariff Cast

        public static List<OpLocationTariff> ConvertList(DB_LOCATION_TARIFF[] list, IDataProvider dataProvider)
        {
            // The short overload always loads navigation properties.
            return ConvertList(list, dataProvider, true);
        }
        public static List<OpLocationTariff> ConvertList(DB_LOCATION_TARIFF[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpLocationTariff> ret = new List<OpLocationTariff>(list.Length);

			// Read once before the loop, so every row is tested against the same instant, taken
			// from the provider rather than the local clock.
			DateTime currentTime = dataProvider.DateTimeNow;

            foreach (DB_LOCATION_TARIFF db_LOCATION_TARIFF in list)
            {
                OpLocationTariff t = new OpLocationTariff(db_LOCATION_TARIFF);

                if (loadNavigationProperties)
                {
                    t.Location = dataProvider.GetLocation(db_LOCATION_TARIFF.ID_LOCATION);
                    t.Tariff = dataProvider.GetTariff(db_LOCATION_TARIFF.ID_TARIFF);

                    if (t.Location != null)
                    {
                        // With currentTime 10:00, a row starting 09:00 with no end is current, and
                        // one that ended at 09:59 is not. When several rows qualify for one
                        // location object, the last one processed wins.
                        if (IsCurrentLocationTariff(dataProvider, t, currentTime))
                        {
                            t.Location.CurrentTariff = t.Tariff;
                        }
                    }
                }
                ret.Add(t);
            }

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

		private static Boolean IsCurrentLocationTariff(IDataProvider dataProvider, OpLocationTariff locationTariff, DateTime currentTime)
		{
			// Both bounds are inclusive, and a null EndTime means open-ended. The lifted >=
			// comparison is false for null, which is why the null test is needed.
			return (locationTariff.StartTime <= currentTime && 
					(locationTariff.EndTime >= currentTime || locationTariff.EndTime == null));
		}


		private static void LoadCustomData(ref List<OpLocationTariff> list, IDataProvider dataProvider)
        {

        }


        #endregion




        #region IComparable

        public int CompareTo(Object obj)
        {
            if (obj is OpLocationTariff)
            {
                // Sorts by NOTES. A null on this side, or an argument of another type, yields 0. A
                // non-null NOTES compares greater than a null one.
                return ToString() != null ? ToString().CompareTo((obj as OpLocationTariff).ToString()) : 0;
            }
            else
            {
                return 0;
            }
        }

        #endregion



        #region IEquatable<OpLocationTariff>

        /// <summary>
        /// Only ids are compared, so different notes or periods do not make two rows unequal.
        /// </summary>
        public bool Equals(OpLocationTariff other)
        {
            if (other == null)
                return false;
            return IdLocationTariff.Equals(other.IdLocationTariff);
        }
        #endregion
    }

    #endregion
}
