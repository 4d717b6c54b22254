/*
 * Wraps a calibration test row as a serializable business object with no navigation properties.
 * The row ties a test to a session, meter and location, and optionally to a module and a parent
 * test. ConvertList clones each row. Equality and hashing use IdCalibrationTest, and ordering
 * compares the names.
 */
using LORROTEC.Suite.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    [Serializable]
    [DataContract]
    public class OpCalibrationTest : LORROTEC.Suite.Data.DB.DW.DB_CALIBRATION_TEST, IComparable, IEquatable<OpCalibrationTest>, IOpChangeState
    {
        #region Db Properties

        public long IdCalibrationTest
        {
            get { return ID_CALIBRATION_TEST; }
            set { ID_CALIBRATION_TEST = value; }
        }
        /// <summary>
        /// Nullable: a test may have no module.
        /// </summary>
        public int? IdCalibrationModule
        {
            get { return ID_CALIBRATION_MODULE; }
            set { ID_CALIBRATION_MODULE = value; }
        }
        public int IdCalibrationSession
        {
            get { return ID_CALIBRATION_SESSION; }
            set { ID_CALIBRATION_SESSION = value; }
        }
        public int IdMeter
        {
            get { return ID_METER; }
            set { ID_METER = value; }
        }
        public int IdLocation
        {
            get { return ID_LOCATION; }
            set { ID_LOCATION = value; }
        }
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }
        /// <summary>
        /// Nullable id of another calibration test, held only as a number; no object is loaded for
        /// it here.
        /// </summary>
        public long? IdCalibrationTestParent
        {
            get { return ID_CALIBRATION_TEST_PARENT; }
            set { ID_CALIBRATION_TEST_PARENT = value; }
        }

        #endregion

        #region Navigation Properties

        #endregion

        #region Constructors

        public OpCalibrationTest()
            : base()
        {
        }

        public OpCalibrationTest(LORROTEC.Suite.Data.DB.DW.DB_CALIBRATION_TEST clone)
            : base(clone)
        {
        }

        #endregion

        /// <summary>
        /// Returns Name, which may be null.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        [DataMember]
        public OpChangeState OpState
        {
            get;
            set;
        }

        /// <summary>
        /// A null array throws at Length; an empty array gives an empty list.
        /// </summary>
        public static List<OpCalibrationTest> ConvertList(LORROTEC.Suite.Data.DB.DW.DB_CALIBRATION_TEST[] db_objects)
        {
            var ret = new List<OpCalibrationTest>(db_objects.Length);
            db_objects.ToList().ForEach(
                db_object => ret.Add(new OpCalibrationTest(db_object))
            );
            return ret;
        }

        #region IComparable Members

        /// <summary>
        /// Culture-aware comparison of names. If this name is null the result is 0, and a non-null
        /// name sorts after a null one. Arguments that are not OpCalibrationTest give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpCalibrationTest)
            {
                if (ToString() == null)
                    return 0;
                return ToString().CompareTo((obj as OpCalibrationTest).ToString());
            }
            return 0;
        }

        #endregion

        #region IEquatable<OpCalibrationTest> Members

        /// <summary>
        /// Only IdCalibrationTest decides equality; the session, meter, location and parent links
        /// are ignored.
        /// </summary>
        public bool Equals(OpCalibrationTest other)
        {
            if (other == null)
            {
                return false;
            }
            return this.IdCalibrationTest.Equals(other.IdCalibrationTest);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpCalibrationTest)
            {
                return this.IdCalibrationTest == (obj as OpCalibrationTest).IdCalibrationTest;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Null on the left is equal only to null on the right; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(OpCalibrationTest left, OpCalibrationTest right)
        {
            if ((object)left == null)
                return (object)right == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpCalibrationTest left, OpCalibrationTest right)
        {
            if ((object)left == null)
                return (object)right != null;
            return !left.Equals(right);
        }

        /// <summary>
        /// Consistent with Equals because both use IdCalibrationTest.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdCalibrationTest.GetHashCode();
        }

        #endregion
    }
}
