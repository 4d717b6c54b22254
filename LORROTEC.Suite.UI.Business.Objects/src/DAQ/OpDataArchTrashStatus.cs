/*
 * Wraps a DB_DATA_ARCH_TRASH_STATUS row as a business object whose PascalCase properties share
 * storage with the inherited uppercase fields. ConvertList builds instances from rows and, through
 * LoadNavigationProperties, attaches each one's Descr with a single batched provider call. The
 * Descr setter keeps ID_DESCR in step with the object. Equality and hashing use the status id,
 * while ordering and display use NAME.
 */
using System;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB.DAQ;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using System.Collections.Generic;
using System.Linq;

namespace LORROTEC.Suite.UI.Business.Objects.DAQ
{
    /// <summary>
    /// Instances are what OpDataArchTrash.DataArchTrashStatus holds and serializes together with
    /// the trash row.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpDataArchTrashStatus : DB_DATA_ARCH_TRASH_STATUS, IComparable, IEquatable<OpDataArchTrashStatus>, IOpChangeState
    {
        [DataMember]
        private OpDescr _Descr;

        /// <summary>
        /// This id is non-nullable here, while OpDataArchTrash keeps the matching id as int?, with
        /// null meaning no status.
        /// </summary>
        public new int IdDataArchTrashStatus
        {
            get { return base.ID_DATA_ARCH_TRASH_STATUS; }
            set { base.ID_DATA_ARCH_TRASH_STATUS = value; }
        }
        public new string Name
        {
            get { return base.NAME; }
            set { base.NAME = value; }
        }
        public new Nullable<long> IdDescr
        {
            get { return base.ID_DESCR; }
            set { base.ID_DESCR = value; }
        }

        /// <summary>
        /// Assigning null clears ID_DESCR to null; otherwise the id is taken from the object, so
        /// the id and the object stay in step.
        /// </summary>
        public OpDescr Descr
        {
            get
            {
                return _Descr;
            }
            set
            {
                _Descr = value;
                base.ID_DESCR = (value == null ? new Nullable<long>() : value.ID_DESCR);
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpDataArchTrashStatus()
            : base()
        {
        }

        public OpDataArchTrashStatus(DB_DATA_ARCH_TRASH_STATUS clone) : base(clone) { }

        /// <summary>
        /// NAME may be null, and CompareTo below handles that case.
        /// </summary>
        public override string ToString()
        {
            return NAME;
        }

        public static List<OpDataArchTrashStatus> ConvertList(DB_DATA_ARCH_TRASH_STATUS[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// db_objects must not be null. Descr objects are attached only when
        /// loadNavigationProperties is true, while LoadCustomData runs either way.
        /// </summary>
        public static List<OpDataArchTrashStatus> ConvertList(DB_DATA_ARCH_TRASH_STATUS[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            var ret = new List<OpDataArchTrashStatus>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpDataArchTrashStatus(db_object)));

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);

            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        /// <summary>
        /// Metodo da utilizzare solo con caricamenti multipli
        /// (utilizzo per caricamenti singoli eccessivamente onerosi in termini di prestazioni e di complessità del codice)
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpDataArchTrashStatus> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Only statuses with a description id are requested, each distinct id once, and
                // the results are indexed by ID_DESCR for the loop below.
                var objects__Descr = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DESCR);

                foreach (var obj in list)
                {
                    // A status without ID_DESCR keeps its current Descr untouched.
                    if (obj.ID_DESCR.HasValue)
                        obj.Descr = objects__Descr.TryGetValue(obj.ID_DESCR.Value);
                }
            }
        }

        private static void LoadCustomData(ref List<OpDataArchTrashStatus> list, IDataProvider dataProvider)
        {
        }

        //
        // Confronto
        //
        #region IComparable
        public int CompareTo(object obj)
        {
            // Confronto di due DataArchTrashStatus
            if (obj is OpDataArchTrashStatus)
            {
                // Orders by NAME with culture-aware string comparison. A null name on this object
                // gives 0. A null name on the other object gives 1, because any string compares
                // greater than null. Arguments of other types give 0.
                return (this.ToString() == null) ? 0 : this.ToString().CompareTo((obj as OpDataArchTrashStatus).ToString());
            }
            return 0;
        }
        #endregion

        #region IEquatable
        public bool Equals(OpDataArchTrashStatus other)
        {
            if (other == null)
                return false;
            // Identity is the int status id alone, so two objects with id 3 are equal whatever
            // their names.
            return this.IdDataArchTrashStatus.Equals(other.IdDataArchTrashStatus);
        }
        #endregion

        #region Override
        // If you override Equals for a specific type, you must also override GetHashCode.
        public override bool Equals(object obj)
        {
            // Other types, including null, go to the base class's Equals.
            if (obj is OpDataArchTrashStatus)
                return (this.IdDataArchTrashStatus == (obj as OpDataArchTrashStatus).IdDataArchTrashStatus);
            else
                return base.Equals(obj);
        }

        // == operator
        public static bool operator ==(OpDataArchTrashStatus left, OpDataArchTrashStatus right)
        {
            // Two nulls are equal and a single null is not; otherwise
            // Equals(OpDataArchTrashStatus) compares ids.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right); // Uses IEquatable<DataArchTrashStatus>
        }

        // != operator
        public static bool operator !=(OpDataArchTrashStatus left, OpDataArchTrashStatus right)
        {
            if (object.ReferenceEquals(left, null))
                return !object.ReferenceEquals(right, null);
            return !left.Equals(right); // Uses IEquatable<DataArchTrashStatus> but need to negate it
        }

        public override Int32 GetHashCode()
        {
            // Hashes the same id that Equals compares, which keeps equal statuses in one hash
            // bucket.
            return this.IdDataArchTrashStatus.GetHashCode();
        }
        #endregion
    }
}
