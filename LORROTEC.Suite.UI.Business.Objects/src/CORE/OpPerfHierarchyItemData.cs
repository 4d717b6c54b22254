using LORROTEC.Suite.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	/// <summary>
	/// Business wrapper over a performance-hierarchy item data row. Identity is
	/// IdPerfHierarchyItemData alone: Equals, the operators and GetHashCode all use it, so two
	/// instances with the same id but different values count as equal.
	/// </summary>
	[Serializable]
	public class OpPerfHierarchyItemData : LORROTEC.Suite.Data.DB.DB_PERF_HIERARCHY_ITEM_DATA, 
        IComparable, IEquatable<OpPerfHierarchyItemData>, IOpData, IOpChangeState, IOpDataProvider
	{
        /// <summary>
        /// Navigation references are kept beside the raw id columns. The setters below write the id
        /// back, so assigning null zeroes the matching id.
        /// </summary>
        private OpPerfHierarchyItem _PerfHierarchyItem;
        private OpDataType _DataType;
		
        public Int64 IdPerfHierarchyItemData
        {
            get { return this.ID_PERF_HIERARCHY_ITEM_DATA; }
            set {this.ID_PERF_HIERARCHY_ITEM_DATA = value;}
        }

        public Int32 IdPerfHierarchyItem
        {
            get { return this.ID_PERF_HIERARCHY_ITEM; }
            set {this.ID_PERF_HIERARCHY_ITEM = value;}
        }

        public Int64 IdDataType
        {
            get { return this.ID_DATA_TYPE; }
            set {this.ID_DATA_TYPE = value;}
        }

        public Int32 Index
        {
            get { return this.INDEX; }
            set {this.INDEX = value;}
        }

        public Object Value
        {
            get { return this.VALUE; }
            set {this.VALUE = value;}
        }

        public OpPerfHierarchyItem PerfHierarchyItem
        {
            get { return this._PerfHierarchyItem; }
            set 
            {
                this._PerfHierarchyItem = value;
                // A null item resets the foreign key to 0 rather than keeping the old id, so the
                // id and the reference never disagree.
                this.ID_PERF_HIERARCHY_ITEM = (value == null ? default(Int32) : value.ID_PERF_HIERARCHY_ITEM);
            }
        }

        public OpDataType DataType
        {
            get { return this._DataType; }
            set 
            {
                this._DataType = value;
                // Same rule as PerfHierarchyItem: a null DataType sets ID_DATA_TYPE to 0.
                this.ID_DATA_TYPE = (value == null ? default(Int64) : value.ID_DATA_TYPE);
            }
        }

        /// <summary>
        /// IdPerfHierarchyItemData
        /// </summary>
        public Int64 IdData
        {
            // Alias of IdPerfHierarchyItemData used through IOpData, so both names read and write
            // the same column.
            get { return this.IdPerfHierarchyItemData; }
            set { this.IdPerfHierarchyItemData = value; }
        }

        /// <summary>
        /// Op Change State.
        /// </summary>
        [DataMember()]
        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Holds a reference to the object that the current data is related to.
        /// </summary>
        public Object ReferencedObject { get; set; }


        public OpPerfHierarchyItemData()
		{
		}

        public OpPerfHierarchyItemData(LORROTEC.Suite.Data.DB.DB_PERF_HIERARCHY_ITEM_DATA clone) : base (clone)
        {
		}
		
        public override string ToString()
        {
            return "PerfHierarchyItemData [" + this.IdPerfHierarchyItemData.ToString() + "]";
        }

        #region Data Converters
        /// <summary>
        /// Converts a DB_PERF_HIERARCHY_ITEM_DATA list to an OpPerfHierarchyItemData list.
        /// Uses the default values from OpPerfHierarchyItemData.
        /// </summary>
        /// <param name="db_objects">DB_PERF_HIERARCHY_ITEM_DATA array.</param>
        /// <param name="dataProvider">A valid IDataProvider instance to use for navigation lookup and custom data loading.</param>
        /// <returns>OpPerfHierarchyItemData list.</returns>
        public static List<OpPerfHierarchyItemData> ConvertList(LORROTEC.Suite.Data.DB.DB_PERF_HIERARCHY_ITEM_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Converts a DB_PERF_HIERARCHY_ITEM_DATA list to an OpPerfHierarchyItemData list.
        /// </summary>
        /// <param name="db_objects">DB_PERF_HIERARCHY_ITEM_DATA array.</param>
        /// <param name="dataProvider">A valid IDataProvider instance to use for navigation lookup and custom data loading.</param>
        /// <param name="loadNavigationProperties">Determines if the navigation properties for each object should be loaded.</param>
        /// <param name="loadCustomData">Determines if the custom object data should be loaded.</param>
        /// <returns>OpPerfHierarchyItemData list.</returns>
        public static List<OpPerfHierarchyItemData> ConvertList(
            LORROTEC.Suite.Data.DB.DB_PERF_HIERARCHY_ITEM_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true,
            bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Throws if db_objects is null; an empty array gives an empty list and skips both
            // loaders.
            List<OpPerfHierarchyItemData> ret = new List<OpPerfHierarchyItemData>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => ret.Add(new OpPerfHierarchyItemData(db_object)));
            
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

        /// <summary>
        /// Loads the navigation properties for a list of OpPerfHierarchyItemData.
        /// </summary>
        /// <param name="list">List of OpPerfHierarchyItemData.</param>
        /// <param name="dataProvider">Data Provider to be used.</param>
        public static void LoadNavigationProperties(ref List<OpPerfHierarchyItemData> list, IDataProvider dataProvider,
            bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                #region List of referenced objects to load

                //Load all objects into dictionary.
                var DataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);

                #endregion

                #region Assign Objects to Items

                //Assign objects to list.
                foreach (OpPerfHierarchyItemData item in list)
                {
                    // A data type id the provider did not return leaves DataType null, which also
                    // resets ID_DATA_TYPE to 0 through the setter.
                    item.DataType = DataType.TryGetValue(item.ID_DATA_TYPE);
                }

                #endregion
            }
        }

        /// <summary>
        /// Loads the custom data for a List of OpPerfHierarchyItemData.
        /// </summary>
        /// <param name="list">List of OpPerfHierarchyItemData to load data for.</param>
        /// <param name="dataProvider">Data Provider.</param>
        private static void LoadCustomData(ref List<OpPerfHierarchyItemData> list, IDataProvider dataProvider,
            bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
        }
        #endregion
        #region IComparable Members

        public Int32 CompareTo(Object obj)
        {
            if (obj is OpPerfHierarchyItemData)
            {
                // Ordering is by the ToString text, so ids compare as strings:
                // "PerfHierarchyItemData [10]" sorts before "PerfHierarchyItemData [9]".
                return (this.ToString() == null) ? 0 : this.ToString().CompareTo((obj as OpPerfHierarchyItemData).ToString());
            }
            return 0;
        }
        #endregion
        #region IEquatable Members

        public Boolean Equals(OpPerfHierarchyItemData other)
        {
            if (other == null)
            {
                return false;
            }

            return this.IdPerfHierarchyItemData.Equals(other.IdPerfHierarchyItemData);
        }

        #endregion
        #region IOpData Members

        /// <summary>
        /// Clone the object.
        /// </summary>
        /// <param name="dataProvider">The data provider on which to get the refrenced objects. If null it will be initiated without refrneces.</param>
        /// <returns>The cloned object.</returns>
        public Object Clone(IDataProvider dataProvider)
        {
            // Copies only the scalar columns, including IdPerfHierarchyItem.
            OpPerfHierarchyItemData clone = new OpPerfHierarchyItemData();
            clone.IdData = this.IdData;
            clone.IdPerfHierarchyItemData = this.IdPerfHierarchyItemData;
            clone.IdPerfHierarchyItem = this.IdPerfHierarchyItem;
            clone.IdDataType = this.IdDataType;
            clone.Index = this.Index;
            clone.Value = this.Value;

            if (dataProvider!=null)
            {
                // Reconverting through ConvertList returns a new instance that carries the copied
                // columns and the loaded DataType.
                clone = ConvertList(new Data.DB.DB_PERF_HIERARCHY_ITEM_DATA[]{clone}, dataProvider)[0];
            }
            
            // OpState is set after the reconversion because ConvertList builds a fresh object and
            // would drop it.
            clone.OpState = this.OpState;            
            return clone;
        }

        #endregion

        public void AssignReferences(IDataProvider dataProvider)
        {
            // Unlike LoadNavigationProperties this loads a single object; dataProvider must not be
            // null.
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }

        #region Object and Operators overloading

        public override bool Equals(object obj)
        {
            if (obj is OpPerfHierarchyItemData)
            {
                return IdPerfHierarchyItemData == ((OpPerfHierarchyItemData)obj).IdPerfHierarchyItemData;
            }
            else
            {
                return base.Equals(obj);
            }
        }
        public static bool operator ==(OpPerfHierarchyItemData left, OpPerfHierarchyItemData right)
        {
            // Null-safe equality: two null references are equal, and only null equals null, so
            // Equals is never called on null.
            if (ReferenceEquals(left,null))
                return ReferenceEquals(right, null);

            return left.Equals(right);
        }

        public static bool operator !=(OpPerfHierarchyItemData left, OpPerfHierarchyItemData right)
        {
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);

            return !left.Equals(right);
        }
        public override int GetHashCode()
        {
            return IdPerfHierarchyItemData.GetHashCode();
        }
        #endregion
    }
}
