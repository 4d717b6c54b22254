/*
 * Represents one data value attached to a module, identified by its own id and carrying the module
 * id, data type id, value and index from the underlying row. Most setters route through OpDataUtil
 * together with the object itself. The Module and DataType setters also copy the referenced
 * object's id into the matching column. ConvertList copy-constructs Loaded objects and can attach
 * data types fetched in one provider call for the distinct type ids; OpModule's custom data step
 * uses these objects to fill each module's DataList. Clone copies the columns and the state, and
 * equality follows the id, except that unsaved items compare by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
#region USING DIRECTIVES
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Data;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

#endregion

/// <summary>
/// Business Objects namespace
/// </summary>
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    #region CLASS OpModuleData

    /// <summary>
    /// User Defined Class
    /// </summary>
    /// 
    [Serializable]
    [DataContract]
    public class OpModuleData : DB_MODULE_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpModuleData>
    {
        #region Identificators

        /// <summary>
        /// IdModuleData, IdModule, IdDataType and Value pass the current value, the new value and
        /// this object to OpDataUtil.SetNewValue, and store what it returns.
        /// </summary>
        [XmlIgnore]
        public long IdModuleData
        {
            get { return ID_MODULE_DATA; }
            set { ID_MODULE_DATA = OpDataUtil.SetNewValue(ID_MODULE_DATA, value, this); }
        }
        [XmlIgnore]
        public int IdModule
        {
            get { return ID_MODULE; }
            set { ID_MODULE = OpDataUtil.SetNewValue(ID_MODULE, value, this); }
        }
        [XmlIgnore]
        public long IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = OpDataUtil.SetNewValue(ID_DATA_TYPE, value, this); }
        }
        [XmlIgnore]
        public Object Value
        {
            get { return VALUE; }
            set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); }
        }
        /// <summary>
        /// Writes INDEX_NBR directly, while Index below writes the same column through
        /// OpDataUtil.SetNewIndex.
        /// </summary>
        [XmlIgnore]
        public int IndexNbr
        {
            get { return INDEX_NBR; }
            set { INDEX_NBR = value; }
        }
        #endregion // Identificators

        #region References
        [DataMember]
        private OpModule _Module;
        [XmlIgnore]
        public OpModule Module
        {
            get
            {
                return _Module;
            }
            set
            {
                _Module = value;
                // Goes through the IdModule property, so the id change also passes through
                // OpDataUtil.SetNewValue. A null module sets the id to 0.
                IdModule = (value == null) ? 0 : value.ID_MODULE;
            }
        }

        [DataMember]
        private OpDataType _DataType;
        [XmlIgnore]
        public OpDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
                // A null data type sets IdDataType to 0, through the same OpDataUtil path.
                IdDataType = (value == null) ? 0 : value.ID_DATA_TYPE;
            }
        }
        #endregion // References

        #region IOpData members

        [XmlIgnore]
        public long IdData
        {
            // IdData is the IOpData name for IdModuleData; both read and write the same column.
            get { return IdModuleData; }
            set { IdModuleData = value; }
        }

        [XmlIgnore]
        public int Index
        {
            get { return INDEX_NBR; }
            set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); }
        }

        #endregion // IOpData
        #region OpChangeStates
        [XmlIgnore]
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion // OpState
        #region IOpRelationship Members
        public object ReferencedObject { get; set; }
        #endregion // IOpRelationship

        #region Constructors

        public OpModuleData()
            : base()
        {
            // Objects built from scratch start as New, and those copied from a row start as
            // Loaded.
            OpState = OpChangeState.New;
        }

        public OpModuleData(DB_MODULE_DATA clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion // Constructors

        #region ToString

        public override string ToString()
        {
            return "ModuleData [" + this.IdModuleData.ToString() + "]";
        }

        #endregion

        #region Convert DB Objects

        public static List<OpModuleData> ConvertList(DB_MODULE_DATA[] list, IDataProvider dataProvider)
        {
            // Passes the same values as the optional defaults of the full overload.
            return ConvertList(list, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        public static List<OpModuleData> ConvertList(DB_MODULE_DATA[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties = true, Boolean loadCustomData = true, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // A null array throws here, and an empty one gives an empty list.
            List<OpModuleData> ret = new List<OpModuleData>(db_objects.Length);

            db_objects.ToList().ForEach(delegate(DB_MODULE_DATA db_object)
            {
                ret.Add(new OpModuleData(db_object));
            });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

        #endregion

        #region Load Navigation Properties

        public static void LoadNavigationProperties(ref List<OpModuleData> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                // One provider call for the distinct data type ids, using the caller's transaction
                // settings. ToDictionary throws if two returned types share an id.
                Dictionary<long, OpDataType> map_DataType = dataProvider.GetDataType((from l in list
                                                                                      select l.ID_DATA_TYPE).Distinct().ToArray(), autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);
                foreach (OpModuleData item in list)
                {
                    // The DataType setter writes IdDataType from the type it is given. If the
                    // lookup yields null, IdDataType becomes 0.
                    item.DataType = map_DataType.TryGetValue(item.ID_DATA_TYPE);
                }
            }
        }

        #endregion

        #region Load Custom Data

        private static void LoadCustomData(ref List<OpModuleData> list, IDataProvider dataProvider, Boolean autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }
        #endregion

        #region Clone & AssignReferences

        /// <summary>
        /// Loads the data type for the current ID_DATA_TYPE in a single call. A null result resets
        /// IdDataType to 0 through the setter.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            DataType = dataProvider.GetDataType(ID_DATA_TYPE);
        }

        public object Clone(IDataProvider dataProvider)
        {
            // Copies the id, module id, data type id, index and value. Module and ReferencedObject
            // are not carried over, and on the path without a provider DataType stays unset too.
            OpModuleData ret = new OpModuleData();

            ret.IdData = IdData;
            ret.IdModule = IdModule;
            ret.IdDataType = IdDataType;
            ret.Index = Index;
            ret.Value = Value;
            if (dataProvider != null)
            {
                // OpModuleData is a DB_MODULE_DATA, so the copy serves as the source row.
                // ConvertList returns a fresh Loaded object with its DataType loaded.
                ret = ConvertList(new DB_MODULE_DATA[] { ret }, dataProvider)[0];
            }

            // Restores the source's state on both paths. Without this line the copy would be New
            // without a provider and Loaded with one.
            ret.OpState = OpState;

            return ret;
        }

        #endregion // ICloneable

        #region Comparable

        /// <summary>
        /// Compares ToString text, so ids sort as text: "ModuleData [10]" sorts before "ModuleData
        /// [9]". Objects of other types compare as 0.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj is OpModuleData)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpModuleData).ToString());
                }
                else return 0;
            }

            return 0;
        }

        #endregion

        #region Equatable

        public override bool Equals(object obj)
        {
            OpModuleData other = obj as OpModuleData;
            if (other != null)
            {
                // Two unsaved items are equal only if they are the same instance, so two new items
                // in one list do not match each other. Once either id is nonzero, the ids decide.
                if (this.IdData == 0 && other.IdData == 0)
                {
                    return object.ReferenceEquals(this, other);
                }
                return this.IdData == other.IdData;
            }
            return base.Equals(obj);
        }

        public static bool operator ==(OpModuleData left, OpModuleData right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return object.ReferenceEquals(right, null);
            }

            return left.Equals(right);
        }

        public static bool operator !=(OpModuleData left, OpModuleData right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return !object.ReferenceEquals(right, null);
            }
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // All unsaved items hash like id 0, which stays consistent with Equals because equal
            // objects still share a hash. Changing IdData after the item is used as a hash set
            // entry or dictionary key changes its hash.
            return IdData.GetHashCode();
        }

        /// <summary>
        /// This typed overload follows Equals(object): two unsaved items (both ids 0) are equal
        /// only when they are the same instance.
        /// </summary>
        public bool Equals(OpModuleData other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (this.IdModuleData == 0 && other.IdModuleData == 0)
            {
                return object.ReferenceEquals(this, other);
            }
            return this.IdModuleData.Equals(other.IdModuleData);
        }

        #endregion
    }
    #endregion // CLASS OpModuleData
}
