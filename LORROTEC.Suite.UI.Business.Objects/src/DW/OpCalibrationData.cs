/*
 * Wraps a calibration data row, which is one typed value recorded within a calibration session, as
 * a serializable business object. The row can optionally be linked to a calibration module and a
 * calibration test. Unlike the alarm types, ConvertList only clones the rows; a caller who needs
 * the session, module and test objects must call LoadNavigationProperties afterwards. That method
 * makes one provider call per reference kind and assigns the results through setters that keep the
 * id columns in step. Equality and hashing use IdCalibrationData, and ordering compares the
 * ToString text.
 */
using LORROTEC.Suite.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    [Serializable]
    [DataContract]
    public class OpCalibrationData : LORROTEC.Suite.Data.DB.DW.DB_CALIBRATION_DATA, IComparable, IEquatable<OpCalibrationData>, IOpChangeState
    {
        #region Db Properties

        public long IdCalibrationData
        {
            get { return ID_CALIBRATION_DATA; }
            set { ID_CALIBRATION_DATA = value; }
        }
        public int IdCalibrationSession
        {
            get { return ID_CALIBRATION_SESSION; }
            set { ID_CALIBRATION_SESSION = value; }
        }
        public int? IdCalibrationModule
        {
            get { return ID_CALIBRATION_MODULE; }
            set { ID_CALIBRATION_MODULE = value; }
        }
        public long? IdCalibrationTest
        {
            get { return ID_CALIBRATION_TEST; }
            set { ID_CALIBRATION_TEST = value; }
        }
        public int IndexNbr
        {
            get { return INDEX_NBR; }
            set { INDEX_NBR = value; }
        }
        public long IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = value; }
        }
        /// <summary>
        /// Holds an untyped value whose meaning is given by IdDataType; ToString formats it through
        /// Convert.ToString.
        /// </summary>
        public Object Value
        {
            get { return VALUE; }
            set { VALUE = value; }
        }
        public DateTime StartTime
        {
            get { return START_TIME; }
            set { START_TIME = value; }
        }
        public DateTime? EndTime
        {
            get { return END_TIME; }
            set { END_TIME = value; }
        }
        public int Status
        {
            get { return STATUS; }
            set { STATUS = value; }
        }

        #endregion

        #region Navigation Properties

        [DataMember]
        private OpCalibrationSession _CalibrationSession;

        public OpCalibrationSession CalibrationSession
        {
            get { return _CalibrationSession; }
            // The session id is not nullable, so assigning null stores 0.
            set 
            {
                _CalibrationSession = value;
                this.ID_CALIBRATION_SESSION = value == null ? 0 : value.ID_CALIBRATION_SESSION;
            }
        }

        [DataMember]
        private OpCalibrationModule _CalibrationModule;

        public OpCalibrationModule CalibrationModule
        {
            get { return _CalibrationModule; }
            // The module id is nullable, so assigning null clears ID_CALIBRATION_MODULE to null
            // rather than to 0.
            set 
            {
                _CalibrationModule = value;
                this.ID_CALIBRATION_MODULE = value == null ? (int?)null:
                    (int?)value.ID_CALIBRATION_MODULE;
            }
        }

        [DataMember]
        private OpCalibrationTest _CalibrationTest;

        public OpCalibrationTest CalibrationTest
        {
            get { return _CalibrationTest; }
            // Works like the module setter: null clears ID_CALIBRATION_TEST, and a test copies its
            // long id.
            set 
            {
                _CalibrationTest = value;
                this.ID_CALIBRATION_TEST = value == null ? (long?)null:
                    (long?)value.ID_CALIBRATION_TEST;
            }
        }


        #endregion

        [DataMember]
        public OpChangeState OpState
        {
            get;
            set;
        }

        /// <summary>
        /// Does nothing for a null or empty list. Otherwise it issues three provider requests, one
        /// each for sessions, modules and tests, and fills every item from the resulting
        /// dictionaries.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpCalibrationData> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Every row has a session id, so all rows contribute to this request.
                var calibrationsessionById = dataProvider.GetCalibrationSessions(
                    list.Select(l => l.ID_CALIBRATION_SESSION).Distinct().ToArray()
                    ).ToDictionary(l => l.ID_CALIBRATION_SESSION);

                // Rows without a module id are filtered out first. Rows with module ids null, 2, 2
                // and 4 request only 2 and 4.
                var calibrationmoduleById = dataProvider.GetCalibrationModules(
                    list.Where(l => l.ID_CALIBRATION_MODULE.HasValue)
                    .Select(l => l.ID_CALIBRATION_MODULE.Value).Distinct().ToArray()
                    ).ToDictionary(l => l.ID_CALIBRATION_MODULE);

                // Uses the same filtering for tests: only rows with a test id are sent,
                // de-duplicated. ToDictionary throws if the provider returns a repeated id.
                var calibrationtestById = dataProvider.GetCalibrationTests(
                    list.Where(l => l.ID_CALIBRATION_TEST.HasValue)
                    .Select(l => l.ID_CALIBRATION_TEST.Value).Distinct().ToArray()
                    ).ToDictionary(l => l.ID_CALIBRATION_TEST);

                foreach (var item in list)
                {
                    item.CalibrationSession = calibrationsessionById.TryGetValue(item.ID_CALIBRATION_SESSION);
                    // Rows without a module id are skipped, so any CalibrationModule already set
                    // on them is left untouched rather than cleared.
                    if (item.ID_CALIBRATION_MODULE.HasValue)
                    {
                        item.CalibrationModule = calibrationmoduleById.TryGetValue(item.ID_CALIBRATION_MODULE.Value);
                    }
                    // Rows without a test id keep whatever CalibrationTest they already had.
                    if (item.ID_CALIBRATION_TEST.HasValue)
                    {
                        item.CalibrationTest = calibrationtestById.TryGetValue(item.ID_CALIBRATION_TEST.Value);
                    }
                }
            }
        }

        #region Constructors

        public OpCalibrationData()
            : base()
        {
        }

        public OpCalibrationData(LORROTEC.Suite.Data.DB.DW.DB_CALIBRATION_DATA clone)
            : base(clone)
        {
        }

        #endregion

        public override string ToString()
        {
            // Builds "type: value", e.g. 5 and 12.3 give "5: 12.3"; a null Value gives "5: ".
            return this.IdDataType.ToString() + ": " + Convert.ToString(this.Value);
        }

        /// <summary>
        /// Takes no provider and loads no navigation properties. A null array throws at Length.
        /// </summary>
        public static List<OpCalibrationData> ConvertList(LORROTEC.Suite.Data.DB.DW.DB_CALIBRATION_DATA[] db_objects)
        {
            var ret = new List<OpCalibrationData>(db_objects.Length);
            db_objects.ToList().ForEach(
                db_object => ret.Add(new OpCalibrationData(db_object))
            );
            return ret;
        }

        #region IComparable Members

        /// <summary>
        /// Compares the "type: value" strings from ToString, which are never null. The comparison
        /// is on text, not numbers: "5: 10" sorts before "5: 9". Arguments that are not
        /// OpCalibrationData give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpCalibrationData)
            {
                if (ToString() == null)
                    return 0;
                return ToString().CompareTo((obj as OpCalibrationData).ToString());
            }
            return 0;
        }

        #endregion

        #region IEquatable<OpCalibrationData> Members

        /// <summary>
        /// Only IdCalibrationData decides equality; the value, times and status are ignored.
        /// </summary>
        public bool Equals(OpCalibrationData other)
        {
            if (other == null)
            {
                return false;
            }
            return this.IdCalibrationData.Equals(other.IdCalibrationData);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpCalibrationData)
            {
                return this.IdCalibrationData == (obj as OpCalibrationData).IdCalibrationData;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal; otherwise Equals on the id decides.
        /// </summary>
        public static bool operator ==(OpCalibrationData left, OpCalibrationData right)
        {
            if ((object)left == null)
                return (object)right == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpCalibrationData left, OpCalibrationData right)
        {
            if ((object)left == null)
                return (object)right != null;
            return !left.Equals(right);
        }

        /// <summary>
        /// Uses the same id as Equals, so equal objects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdCalibrationData.GetHashCode();
        }

        #endregion
    }
}
