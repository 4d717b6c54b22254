/*
 * Wraps one data entry of a view column in a business object: an id, the owning column id, a data
 * type id, an index number and a value. The related column and data type objects are kept in step
 * with their ids by the property setters and are batch-loaded by ConvertList through
 * LoadNavigationProperties. OpViewColumn collects these entries in its DataList and reads them by
 * IdDataType to get its settings and allowed values. Copy and Clone build detached copies, and
 * equality, hashing and ordering all go by IdViewColumnData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Data;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpViewColumnData : DB_VIEW_COLUMN_DATA, IComparable, IEquatable<OpViewColumnData>, IOpData, IOpChangeState, IOpDataProvider
    {
        [DataMember]
        private OpViewColumn _ViewColumn;

        [DataMember]
        private OpDataType _DataType;

        /// <summary>
        /// The `new` properties hide base members with the same names and read or write the
        /// upper-case base fields directly, so both names share one value.
        /// </summary>
        public new long IdViewColumnData { get { return ID_VIEW_COLUMN_DATA; } set { ID_VIEW_COLUMN_DATA = value; } }

        public new int IdViewColumn { get { return ID_VIEW_COLUMN; } set { ID_VIEW_COLUMN = value; } }

        public new long IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }

        public new int IndexNbr { get { return INDEX_NBR; } set { INDEX_NBR = value; } }

        public new object Value { get { return VALUE; } set { VALUE = value; } }
        /// <summary>
        /// Setting the column or data type object also writes its id field, with 0 for null.
        /// </summary>
        public OpViewColumn ViewColumn
        {
            get
            {
                return _ViewColumn;
            }
            set
            {
                _ViewColumn = value;
                ID_VIEW_COLUMN = (value == null ? 0 : value.ID_VIEW_COLUMN);
            }
        }

        public OpDataType DataType
        {
            get
            {
                return _DataType;
            }
            set
            {
                _DataType = value;
                ID_DATA_TYPE = (value == null ? 0 : value.ID_DATA_TYPE);
            }
        }

        public OpViewColumnData()
            : base()
        {

        }

        public OpViewColumnData(DB_VIEW_COLUMN_DATA clone)
            : base(clone)
        {
        }

        public override string ToString()
        {
            return "ViewColumnData [" + IdViewColumnData.ToString() + "]";
        }

        #region convertList Static functions
        /// <summary>
        /// Same as the full overload with navigation properties and custom data both requested.
        /// </summary>
        public static List<OpViewColumnData> ConvertList(DB_VIEW_COLUMN_DATA[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Wraps every row, then loads related objects for the whole list in one batch.
        /// </summary>
        public static List<OpViewColumnData> ConvertList(DB_VIEW_COLUMN_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            var ret = new List<OpViewColumnData>(db_objects.Length);
            db_objects.ToList().ForEach(db_object =>
            {
                ret.Add(new OpViewColumnData(db_object));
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

        /// <summary>
        /// Fetches all distinct column ids and all distinct data type ids in one provider call
        /// each, then assigns each entry its objects through the setters, which also rewrite the id
        /// fields.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpViewColumnData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            if (list != null && list.Count > 0)
            {
                var viewColumns = dataProvider.GetViewColumn(list.Select(l => l.ID_VIEW_COLUMN).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_VIEW_COLUMN);
                var dataTypes = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);

                foreach (var viewColumnUserAttribute in list)
                {
                    viewColumnUserAttribute.ViewColumn = viewColumns.TryGetValue(viewColumnUserAttribute.ID_VIEW_COLUMN);
                    viewColumnUserAttribute.DataType = dataTypes.TryGetValue(viewColumnUserAttribute.ID_DATA_TYPE);
                }
            }
        }

        private static void LoadCustomData(ref List<OpViewColumnData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {

        }
        #endregion

        /// <summary>
        /// Copies values from toCopy into this instance; only DataType is rebuilt as a new object
        /// when navigation properties are included, and ViewColumn is left as it is. A null source
        /// changes nothing.
        /// </summary>
        public void Copy(OpViewColumnData toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null) return;

            if (includeNavigationProperties)
            {
                if (toCopy.DataType != null)
                {
                    this.DataType = new OpDataType();
                    this.DataType.Copy(toCopy.DataType, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                }
            }


            // Ids are set after DataType, so the source's IdDataType stands even when the source
            // had no DataType object.
            IdViewColumnData = toCopy.IdViewColumnData;
            IdViewColumn = toCopy.IdViewColumn;
            IdDataType = toCopy.IdDataType;
            IndexNbr = toCopy.IndexNbr;
            Value = toCopy.Value;

            OpState = toCopy.OpState;
        }

        #region IOpChange Members
        public OpChangeState OpState
        {
            get;
            set;
        }

        #endregion

        #region IOpData Members

        public long IdData { get { return IdViewColumnData; } set { IdViewColumnData = value; } }

        /// <summary>
        /// Index maps onto INDEX_NBR, but writes go through OpDataUtil.SetNewIndex with the old
        /// value, the requested value and this entry, and the result of that call is what gets
        /// stored.
        /// </summary>
        public int Index
        {
            get
            {
                return INDEX_NBR;
            }
            set
            {
                INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this);
            }
        }

        public object ReferencedObject { get; set; }

        #endregion

        #region IOpDataProvider Members
        /// <summary>
        /// Resolves only DataType from the provider; ViewColumn is left unchanged.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            DataType = dataProvider.GetDataType(ID_DATA_TYPE);
        }

        /// <summary>
        /// Copies the scalar fields into a new entry; with a provider, the copy is passed through
        /// ConvertList, which returns a different instance built from it with related objects
        /// loaded. OpState is assigned last so it lands on the instance actually returned.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            var ret = new OpViewColumnData();
            ret.IdData = this.IdData;
            ret.IdDataType = this.IdDataType;
            ret.Index = this.Index;
            ret.Value = this.Value;
            ret.IdViewColumn = this.IdViewColumn;

            if (dataProvider != null)
            {
                ret = ConvertList(new DB_VIEW_COLUMN_DATA[] { ret }, dataProvider)[0];
            }

            ret.OpState = this.OpState;

            return ret;
        }

        #endregion

        #region IComparable
        /// <summary>
        /// Compares ToString text, so ids sort as strings: "ViewColumnData [10]" comes before
        /// "ViewColumnData [9]" because '1' sorts before '9'. Any other object type compares as
        /// equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpViewColumnData)
            {
                if (this.ToString() != null)
                {
                    return this.ToString().CompareTo((obj as OpViewColumnData).ToString());
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region IEquatable<OpViewColumnData> Members

        /// <summary>
        /// Equality is by IdViewColumnData alone, so unsaved entries that all have id 0 are equal
        /// to each other.
        /// </summary>
        public bool Equals(OpViewColumnData other)
        {
            if (other == null) { return false; }
            return this.IdViewColumnData.Equals(other.IdViewColumnData);
        }

        #endregion

        /// <summary>
        /// Other object types fall back to the base class comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpViewColumnData)
            {
                return this.IdViewColumnData == ((OpViewColumnData)obj).IdViewColumnData;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Null on the left is settled by a reference check before Equals is called, so null ==
        /// null is true and an entry never equals null.
        /// </summary>
        public static bool operator ==(OpViewColumnData left, OpViewColumnData right)
        {
            if (ReferenceEquals(left, null))
                return ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpViewColumnData left, OpViewColumnData right)
        {
            if (ReferenceEquals(left, null))
                return !ReferenceEquals(right, null);
            return !left.Equals(right);
        }

        /// <summary>
        /// Hash matches Equals by using only the id, so an entry must not change id while it is a
        /// key in a dictionary or set.
        /// </summary>
        public override int GetHashCode()
        {
            return IdViewColumnData.GetHashCode();
        }

    }
}
