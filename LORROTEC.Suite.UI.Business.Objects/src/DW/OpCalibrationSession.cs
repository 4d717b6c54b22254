/*
 * Wraps a calibration session row, with its name, time span, reporter and status, as a
 * serializable business object with no navigation properties. ConvertList clones each row. The
 * Status property maps the stored integer to and from the CalibrationStatus enum. Equality and
 * hashing use IdCalibrationSession, and ordering compares the names.
 */
using LORROTEC.Suite.Common.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    [Serializable]
    [DataContract]
    public class OpCalibrationSession : LORROTEC.Suite.Data.DB.DW.DB_CALIBRATION_SESSION, IComparable, IEquatable<OpCalibrationSession>, IOpChangeState
    {
        #region Db Properties

        public int IdCalibrationSession
        {
            get { return ID_CALIBRATION_SESSION; }
            set { ID_CALIBRATION_SESSION = value; }
        }
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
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
        public String ReporterName
        {
            get { return REPORTER_NAME; }
            set { REPORTER_NAME = value; }
        }
        /// <summary>
        /// The casts accept any integer. A stored STATUS with no matching CalibrationStatus member
        /// still comes back as that numeric enum value without error, and writing the enum stores
        /// its underlying int.
        /// </summary>
        public CalibrationStatus Status
        {
            get { return (CalibrationStatus)STATUS; }
            set { STATUS = (int)value; }
        }

        #endregion

        #region Navigation Properties

        #endregion

        #region Constructors

        public OpCalibrationSession()
            : base()
        {
        }

        public OpCalibrationSession(LORROTEC.Suite.Data.DB.DW.DB_CALIBRATION_SESSION clone)
            : base(clone)
        {
        }

        #endregion

        /// <summary>
        /// Returns Name, which may be null; CompareTo treats a null name on this side as equal to
        /// anything.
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
        public static List<OpCalibrationSession> ConvertList(LORROTEC.Suite.Data.DB.DW.DB_CALIBRATION_SESSION[] db_objects)
        {
            var ret = new List<OpCalibrationSession>(db_objects.Length);
            db_objects.ToList().ForEach(
                db_object => ret.Add(new OpCalibrationSession(db_object))
            );
            return ret;
        }

        #region IComparable Members

        /// <summary>
        /// Culture-aware comparison of names. Two sessions with equal names compare as 0 even when
        /// their ids differ. Arguments that are not sessions also give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpCalibrationSession)
            {
                if (ToString() == null)
                    return 0;
                return ToString().CompareTo((obj as OpCalibrationSession).ToString());
            }
            return 0;
        }

        #endregion

        #region IEquatable<OpCalibrationSession> Members

        /// <summary>
        /// Only the session id counts, so a renamed copy of a session is still equal to the
        /// original.
        /// </summary>
        public bool Equals(OpCalibrationSession other)
        {
            if (other == null)
            {
                return false;
            }
            return this.IdCalibrationSession.Equals(other.IdCalibrationSession);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpCalibrationSession)
            {
                return this.IdCalibrationSession == (obj as OpCalibrationSession).IdCalibrationSession;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Two nulls are equal; otherwise the left operand's Equals decides, and it returns false
        /// for a null right side.
        /// </summary>
        public static bool operator ==(OpCalibrationSession left, OpCalibrationSession right)
        {
            if ((object)left == null)
                return (object)right == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpCalibrationSession left, OpCalibrationSession right)
        {
            if ((object)left == null)
                return (object)right != null;
            return !left.Equals(right);
        }

        /// <summary>
        /// Hashes the id that Equals compares, so the object can be used as a dictionary key as
        /// long as IdCalibrationSession does not change.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdCalibrationSession.GetHashCode();
        }

        #endregion
    }
}
