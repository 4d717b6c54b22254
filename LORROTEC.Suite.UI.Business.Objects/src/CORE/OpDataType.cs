/*
 * Wraps a DB_DATA_TYPE row as an editable business object. Typed properties front the base-class
 * columns and switch OpState to Modified only when a value actually changes, while the
 * constructors set New or Loaded. ConvertList turns an array of rows into objects and, by default,
 * has LoadNavigationProperties fill Descr, class, reference type, format and unit, with one
 * batched provider call per related table. Setting a navigation object also writes its id, so ids
 * and objects stay in step. Identity, equality and hashing rest on IdDataType alone, while sorting
 * and display use the description text, falling back to Name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Globalization;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [DataContract]
    [Serializable]
    public class OpDataType : DB_DATA_TYPE, IComparable, IReferenceType, IOpDescription, IOpChangeState
    {
        /// <summary>
        /// Navigation objects behind the property setters below; DataMember lets data contract
        /// serialization carry them along with the id columns.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;
        [DataMember]
        private OpDataTypeClass _DataTypeClass;
        [DataMember]
        private OpReferenceType _ReferenceType;
        [DataMember]
        private OpDataTypeFormat _DataTypeFormat;
        [DataMember]
        private OpUnit _Unit;

        #region Custom Properties

        [XmlIgnore()]
        public Int64 IdDataType
        {
            get { return ID_DATA_TYPE; }
            // Each setter compares first, so assigning the same value leaves OpState untouched and
            // only a real change marks the object Modified; this lets LoadNavigationProperties
            // reassign matching ids without dirtying loaded rows.
            set { if (ID_DATA_TYPE != value) { ID_DATA_TYPE = value; OpState = OpChangeState.Modified; } }
        }

        [XmlIgnore()]
        public String Name
        {
            get { return NAME; }
            set { if (NAME != value) { NAME = value; OpState = OpChangeState.Modified; } }
        }

        [XmlIgnore()]
        public Nullable<Int64> IdDescr
        {
            get { return ID_DESCR; }
            set { if (ID_DESCR != value) { ID_DESCR = value; OpState = OpChangeState.Modified; } }
        }
        
        [XmlIgnore()]
        public Int32 IdDataTypeClass
        {
            get { return ID_DATA_TYPE_CLASS; }
            set { if (ID_DATA_TYPE_CLASS != value) { ID_DATA_TYPE_CLASS = value; OpState = OpChangeState.Modified; } }
        }
        
        [XmlIgnore()]
        public Nullable<Int32> IdReferenceType
        {
            get { return ID_REFERENCE_TYPE; }
            set { if (ID_REFERENCE_TYPE != value) { ID_REFERENCE_TYPE = value; OpState = OpChangeState.Modified; } }
        }
        
        [XmlIgnore()]
        public Nullable<Int32> IdDataTypeFormat
        {
            get { return ID_DATA_TYPE_FORMAT; }
            set { if (ID_DATA_TYPE_FORMAT != value) { ID_DATA_TYPE_FORMAT = value; OpState = OpChangeState.Modified; } }
        }

        [XmlIgnore()]
        public Boolean IsArchiveOnly
        {
            get { return IS_ARCHIVE_ONLY; }
            set { if (IS_ARCHIVE_ONLY != value) { IS_ARCHIVE_ONLY = value; OpState = OpChangeState.Modified; } }
        }
        
        [XmlIgnore()]
        public Boolean IsRemoteRead
        {
            get { return IS_REMOTE_READ; }
            set { if (IS_REMOTE_READ != value) { IS_REMOTE_READ = value; OpState = OpChangeState.Modified; } }
        }
        
        [XmlIgnore()]
        public Boolean IsRemoteWrite
        {
            get { return IS_REMOTE_WRITE; }
            set { if (IS_REMOTE_WRITE != value) { IS_REMOTE_WRITE = value; OpState = OpChangeState.Modified; } }
        }
        
        [XmlIgnore()]
        public Boolean IsEditable
        {
            get { return IS_EDITABLE; }
            set { if (IS_EDITABLE != value) { IS_EDITABLE = value; OpState = OpChangeState.Modified; } }
        }

        [XmlIgnore()]
        public Int32 IdUnit
        {
            get { return ID_UNIT; }
            set { if (ID_UNIT != value) { ID_UNIT = value; OpState = OpChangeState.Modified; } }
        }

        public OpDescr Descr
        {
            get { return _Descr; }
            // Assigning the object also routes its id through IdDescr, so a null Descr clears the
            // id, and a Descr with a different id marks the object Modified. Descr lacks
            // XmlIgnore, so unlike the other navigation objects it is written by XML
            // serialization.
            set { _Descr = value; IdDescr = (value == null) ? (Nullable<Int64>)null : value.ID_DESCR; }
        }

        [XmlIgnore()]
        public OpDataTypeClass DataTypeClass
        {
            get { return _DataTypeClass; }
            // A null class writes id 0 because the column is not nullable; if that changes the id,
            // OpState becomes Modified.
            set { _DataTypeClass = value; IdDataTypeClass = (value == null) ? 0 : value.ID_DATA_TYPE_CLASS; }
        }

        [XmlIgnore()]
        public OpReferenceType ReferenceType
        {
            get { return _ReferenceType; }
            set { _ReferenceType = value; IdReferenceType = (value == null) ? (Nullable<int>)null : value.ID_REFERENCE_TYPE; }
        }

        [XmlIgnore()]
        public OpDataTypeFormat DataTypeFormat
        {
            get { return _DataTypeFormat; }
            set { _DataTypeFormat = value; IdDataTypeFormat = (value == null) ? (Nullable<int>)null : value.ID_DATA_TYPE_FORMAT; }
        }
        [XmlIgnore()]
        public OpUnit Unit
        {
            get { return _Unit; }
            // As with DataTypeClass, a null unit writes id 0 and marks the object Modified when
            // the id was not already 0.
            set { _Unit = value; IdUnit = (value == null) ? 0 : value.ID_UNIT; }
        }

        [XmlIgnore()]
        [DataMember]
        public OpChangeState OpState
        { get; set; }

        /// <summary>
        /// Not a base-class column; it lives in memory and in the data contract, and Copy transfers
        /// it only when includeCustomProperties is set.
        /// </summary>
        [DataMember]
        [XmlIgnore()]
        public Object DefaultValue
        { get; set; }
        #endregion

        public OpDataType()
        {
            // A fresh object starts as New so callers can tell it apart from rows read from the
            // database.
            OpState = OpChangeState.New;
        }


        public OpDataType(DB_DATA_TYPE clone)
            : base(clone)
        {
            // Built from a database row, so it starts as Loaded rather than New.
            OpState = OpChangeState.Loaded;
        }


        public override string ToString()
        {
            return GetDescription();
        }


        public static List<OpDataType> ConvertList(DB_DATA_TYPE[] db_objects, IDataProvider dataProvider)
        {
            // Shortcut that loads navigation properties with no automatic transaction,
            // read-uncommitted isolation and command timeout 0.
            return ConvertList(db_objects, dataProvider, true, false, IsolationLevel.ReadUncommitted, 0);
        }


        public static List<OpDataType> ConvertList(DB_DATA_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Preallocates for the input size; a null array fails here when Length is read.
            List<OpDataType> ret = new List<OpDataType>(db_objects.Length);

            db_objects.ToList().ForEach(delegate(DB_DATA_TYPE db_object)
            {
                ret.Add(new OpDataType(db_object));
            });
            
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            // Runs whether or not navigation properties were requested.
            LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDataType> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // Descriptions are fetched in the provider's UserLanguage and only for rows that
                // have an id. Distinct keeps repeats out of the request, but ToDictionary would
                // still throw if the provider returned two rows with the same id.
                Dictionary<Int64, OpDescr> dictDescr = dataProvider.GetDescr
                    (
                    list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray(),
                        false, dataProvider.UserLanguage,
                        autoTransaction, transactionLevel, commandTimeout
                    )
                                                               .ToDictionary(l => l.ID_DESCR);

                Dictionary<Int32, OpDataTypeClass> dictDataTypeClass = dataProvider.GetDataTypeClass(list.Select(l => l.ID_DATA_TYPE_CLASS).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE_CLASS);

                Dictionary<Int32, OpReferenceType> dictReferenceType = dataProvider.GetReferenceType(
                    list.Where(l => l.ID_REFERENCE_TYPE.HasValue).Select(l => l.ID_REFERENCE_TYPE.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_REFERENCE_TYPE);

                Dictionary<Int32, OpDataTypeFormat> dictDataTypeFormat = dataProvider.GetDataTypeFormat(
                    list.Where(l => l.ID_DATA_TYPE_FORMAT.HasValue).Select(l => l.ID_DATA_TYPE_FORMAT.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE_FORMAT);

                // Class and unit ids are non-nullable, so every row contributes one; rows with
                // units 5, 5 and 9 send GetUnit the array [5, 9].
                Dictionary<Int32, OpUnit> dictUnits = dataProvider.GetUnit(list.Select(l => l.ID_UNIT).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_UNIT);

                // Assignment goes through the navigation setters, so each id is rewritten with the
                // id of the object found. When the class or unit lookup comes back null, that id
                // becomes 0 and the row is marked Modified.
                foreach (OpDataType dataType in list)
                {
                    OpDescr descr;
                    // A missing description leaves Descr and IdDescr as they were; reference type
                    // and format are touched only when the row has an id for them.
                    if (dataType.ID_DESCR.HasValue && dictDescr.TryGetValue(dataType.ID_DESCR.Value, out descr)) dataType.Descr = descr;
                    dataType.DataTypeClass = dictDataTypeClass.TryGetValue(dataType.ID_DATA_TYPE_CLASS);
                    if (dataType.ID_REFERENCE_TYPE.HasValue) dataType.ReferenceType = dictReferenceType.TryGetValue(dataType.ID_REFERENCE_TYPE.Value);
                    if (dataType.ID_DATA_TYPE_FORMAT.HasValue) dataType.DataTypeFormat = dictDataTypeFormat.TryGetValue(dataType.ID_DATA_TYPE_FORMAT.Value);
                    dataType.Unit = dictUnits.TryGetValue(dataType.ID_UNIT);
                }
            }
        }
        
        private static void LoadCustomData(ref List<OpDataType> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }


        #region Copy

        public void Copy(OpDataType toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            // A null source leaves this object, including its OpState, unchanged.
            if (toCopy == null) return;

            if (includeCustomProperties)
            {
                DefaultValue = toCopy.DefaultValue;
            }

            // Only ids and flags are copied, not the navigation objects, so Unit and the others
            // keep their previous instances; a Descr for another description id is dropped.
            IdDataType = toCopy.IdDataType;
            Name = toCopy.Name;
            IdDescr = toCopy.IdDescr;
            // The field is cleared directly rather than through Descr, because the property setter
            // would also null the IdDescr just copied.
            if (_Descr != null && _Descr.ID_DESCR != IdDescr)
                _Descr = null;
            IdDataTypeClass = toCopy.IdDataTypeClass;
            IdReferenceType = toCopy.IdReferenceType;
            IdDataTypeFormat = toCopy.IdDataTypeFormat;
            IsArchiveOnly = toCopy.IsArchiveOnly;
            IsRemoteRead = toCopy.IsRemoteRead;
            IsRemoteWrite = toCopy.IsRemoteWrite;
            IsEditable = toCopy.IsEditable;
            IdUnit = toCopy.IdUnit;
            // Copied last because any setter above may have set Modified, so the final state
            // matches the source.
            OpState = toCopy.OpState;
        }

        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Orders by the display text from ToString; anything that is not an OpDataType, null
            // included, makes this object report itself as smaller (-1).
            if (obj is OpDataType)
            {
                // ToString is null when there is no Descr and Name is null; such an object is
                // reported as smaller than any other.
                if (this.ToString() != null)
                {
                    return ToString().CompareTo((obj as OpDataType).ToString());
                }
                return -1;
            }
            return -1;
        }
        #endregion

        #region IReferenceType Members
        /// <summary>
        /// The key is the boxed IdDataType, the same value that Equals and GetHashCode compare.
        /// </summary>
        public object GetReferenceKey()
        {
            return this.IdDataType;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public Common.Enums.ReferenceType GetReferenceType()
        {
            return Common.Enums.ReferenceType.DataType;
        }
        #endregion

        /// <summary>
        /// Description text wins over Name once LoadNavigationProperties or the Descr setter has
        /// supplied one; the text is in whatever language Descr was loaded with.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            if (Descr != null) return Descr.Description;
            else return Name;
        }

        public override bool Equals(object obj)
        {
            if (obj is OpDataType)
            {
                OpDataType data = obj as OpDataType;
                // Two instances with the same IdDataType are equal even if their names or flags
                // differ; two new objects that both still have id 0 compare equal.
                return IdDataType == data.IdDataType;
            }
            else return base.Equals(obj);
        }


        public static bool operator ==(OpDataType left, OpDataType right)
        {
            // The null checks come first, so comparing with null never calls Equals on a null
            // reference, and two nulls are equal.
            if (ReferenceEquals(left, null)) return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpDataType left, OpDataType right)
        {
            if (ReferenceEquals(left, null)) return !ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // Hashes the same id Equals compares, so equal objects land in the same dictionary
            // bucket.
            return this.IdDataType.GetHashCode(); 
        }

        public enum Enum : long
        {
            GPSLatitude = 7,
            GPSLongitude = 8,
        }
    }
}
