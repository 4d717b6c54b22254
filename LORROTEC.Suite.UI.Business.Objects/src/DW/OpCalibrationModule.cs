/*
 * Wraps a calibration module row, which has an id and a name, as a serializable business object
 * with no navigation properties. ConvertList clones each row. Equality and hashing use
 * IdCalibrationModule, and ordering compares the names.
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
    public class OpCalibrationModule : LORROTEC.Suite.Data.DB.DW.DB_CALIBRATION_MODULE, IComparable, IEquatable<OpCalibrationModule>, IOpChangeState
    {
        #region Db Properties

        public int IdCalibrationModule
        {
            get { return ID_CALIBRATION_MODULE; }
            set { ID_CALIBRATION_MODULE = value; }
        }
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }

        #endregion

        #region Navigation Properties

        #endregion

        #region Constructors

        public OpCalibrationModule()
            : base()
        {
        }

        public OpCalibrationModule(LORROTEC.Suite.Data.DB.DW.DB_CALIBRATION_MODULE clone)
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
        public static List<OpCalibrationModule> ConvertList(LORROTEC.Suite.Data.DB.DW.DB_CALIBRATION_MODULE[] db_objects)
        {
            var ret = new List<OpCalibrationModule>(db_objects.Length);
            db_objects.ToList().ForEach(
                db_object => ret.Add(new OpCalibrationModule(db_object))
            );
            return ret;
        }

        #region IComparable Members

        /// <summary>
        /// Culture-aware comparison of names. If this name is null the result is 0 whatever the
        /// other name is, and a non-null name sorts after a null one. Arguments that are not
        /// modules give 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpCalibrationModule)
            {
                if (ToString() == null)
                    return 0;
                return ToString().CompareTo((obj as OpCalibrationModule).ToString());
            }
            return 0;
        }

        #endregion

        #region IEquatable<OpCalibrationModule> Members

        /// <summary>
        /// Two modules with the same id are equal even if their names differ.
        /// </summary>
        public bool Equals(OpCalibrationModule other)
        {
            if (other == null)
            {
                return false;
            }
            return this.IdCalibrationModule.Equals(other.IdCalibrationModule);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpCalibrationModule)
            {
                return this.IdCalibrationModule == (obj as OpCalibrationModule).IdCalibrationModule;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Handles null on either side before delegating to Equals.
        /// </summary>
        public static bool operator ==(OpCalibrationModule left, OpCalibrationModule right)
        {
            if ((object)left == null)
                return (object)right == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpCalibrationModule left, OpCalibrationModule right)
        {
            if ((object)left == null)
                return (object)right != null;
            return !left.Equals(right);
        }

        /// <summary>
        /// Consistent with Equals because both use the module id.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdCalibrationModule.GetHashCode();
        }

        #endregion
    }
}
