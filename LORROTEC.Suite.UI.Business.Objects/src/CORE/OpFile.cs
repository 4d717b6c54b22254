/*
 * Wraps a FILE record in properties for its id, name, bytes, size, insert date and description,
 * and tracks a change state that starts as New in code and Loaded from a record. Equality and
 * hashing use IdFile, while ordering and display use PhysicalFileName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// A stored file (FILE row): its name, content and size.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpFile : DB_FILE, IComparable, IEquatable<OpFile>, IOpChangeState
    {
        #region Properties

        [XmlIgnore]
        public long IdFile { get { return ID_FILE; } set { ID_FILE = value; } }
        [XmlIgnore]
        public string PhysicalFileName { get { return PHYSICAL_FILE_NAME; } set { PHYSICAL_FILE_NAME = value; } }
        /// <summary>
        /// The getter returns null when FILE_BYTES holds anything other than a byte array. Setting
        /// the bytes does not update Size, which is kept separately.
        /// </summary>
        [XmlIgnore]
        public byte[] FileBytes { get { return FILE_BYTES as byte[]; } set { FILE_BYTES = value; } }
        [XmlIgnore]
        public long? Size { get { return SIZE; } set { SIZE = value; } }
        [XmlIgnore]
        public DateTime InsertDate { get { return INSERT_DATE; } set { INSERT_DATE = value; } }
        [XmlIgnore]
        public string Description { get { return DESCRIPTION; } set { DESCRIPTION = value; } }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Properties

        #region Constructors

        public OpFile()
        {
            OpState = OpChangeState.New;
        }

        public OpFile(DB_FILE clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns PhysicalFileName unchanged, which may be null.
        /// </summary>
        public override string ToString()
        {
            return PhysicalFileName;
        }

        /// <summary>
        /// Compares by file name text. A null name on this side gives 0, and a null name only on
        /// the other side gives a positive result. Any other type compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpFile)
                return ToString() != null ? ToString().CompareTo((obj as OpFile).ToString()) : 0;
            return 0;
        }

        /// <summary>
        /// Files sharing an id are equal even when their names or bytes differ, and a null other is
        /// never equal.
        /// </summary>
        public bool Equals(OpFile other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdFile.Equals(other.IdFile);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpFile)
                return Equals((obj as OpFile));
            return base.Equals(obj);
        }

        /// <summary>
        /// A null left side equals only a null right side; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(OpFile left, OpFile right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpFile left, OpFile right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The hash follows IdFile, as Equals does, so a hashed collection finds the file only
        /// under the id it had when added.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdFile.GetHashCode();
        }

        #endregion Methods
    }
}
