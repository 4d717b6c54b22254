/*
 * Carries one change for a view: the change action, the affected object's id and its data type,
 * the target server and view, and a list of per-column cell values. The object-valued properties
 * for server, view and data type keep a matching numeric id in step through their setters, and set
 * it to 0 on null. The id properties can also be set directly without touching the objects.
 * Constructors come as an id-based and an object-based pair, and each has an overload that builds
 * the cell values from tuples.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    public class OpViewOperation
    {
        /// <summary>
        /// Backing fields for the properties whose setters also update the matching numeric id.
        /// </summary>
        private OpLorrotecServer _lorrotecServer;
        private OpView _view;
        private OpDataType _objectIdDataType;

        public ViewOperation ChangeAction { get; set; }
        public List<OpViewOperationCellValue> CellValues { get; set; }
        public object ObjectId { get; set; }
        public string KeyColumnName { get; set; }
        public int IdLorrotecServer { get; set; }
        public int IdView { get; set; }
        /// <summary>
        /// Mirrors ObjectIdDataType.IdDataType, but assigning it directly leaves ObjectIdDataType
        /// unchanged, so the two can differ.
        /// </summary>
        public long ObjectIdIdDataType { get; set; }
        public OpLorrotecServer LorrotecServer
        {
            get { return _lorrotecServer; }
            set
            {
                _lorrotecServer = value;
                IdLorrotecServer = value == null ? 0 : value.IdLorrotecServer;
            }
        }

        public OpView View
        {
            get { return _view; }
            set
            {
                _view = value;
                IdView = value == null ? 0 : value.IdView;
            }
        }

        public OpDataType ObjectIdDataType
        {
            get { return _objectIdDataType; }
            set
            {
                _objectIdDataType = value;
                ObjectIdIdDataType = value == null ? 0 : value.IdDataType;
            }
        }

        public string Statement { get; set; }

        /// <summary>
        /// Starts as an empty list in every constructor.
        /// </summary>
        public List<Object[]> ColumnCustomWhereClauses { get; set; }

        public OpViewOperation()
        {
            ColumnCustomWhereClauses = new List<Object[]>();
            CellValues = new List<OpViewOperationCellValue>();
        }

        /// <summary>
        /// Id-based constructor. LorrotecServer and View stay null here, and only their ids are
        /// set.
        /// </summary>
        public OpViewOperation(object ObjectId, OpDataType ObjectIdDataType, int IdLorrotecServer, int IdView, ViewOperation ChangeAction, List<OpViewOperationCellValue> CellValues)
        {
            this.ObjectId = ObjectId;
            // Goes through the setter, so ObjectIdIdDataType becomes the data type's id, or 0 for
            // null.
            this.ObjectIdDataType = ObjectIdDataType;
            this.IdLorrotecServer = IdLorrotecServer;
            this.IdView = IdView;
            this.ChangeAction = ChangeAction;
            
            // A supplied list is stored by reference, not copied, so later changes by the caller
            // show here. A null list is replaced by an empty one.
            if (CellValues != null)
                this.CellValues = CellValues;
            else this.CellValues = new List<OpViewOperationCellValue>();
            
            ColumnCustomWhereClauses = new List<object[]>();
        }

        /// <summary>
        /// Turns each tuple (column name, value, data type, index) into a cell value and chains to
        /// the id-based constructor. CellValues must not be null here, because Select runs on it
        /// before that constructor's null check.
        /// </summary>
        public OpViewOperation(object ObjectId, OpDataType ObjectIdDataType, int IdLorrotecServer, int IdView, ViewOperation ChangeAction, List<Tuple<string, object, OpDataType, int>> CellValues)
            : this(ObjectId, ObjectIdDataType, IdLorrotecServer, IdView, ChangeAction, CellValues.Select(x => new OpViewOperationCellValue(x.Item1, x.Item2, x.Item3, x.Item4)).ToList())
        {
            
        }

        /// <summary>
        /// Does the same tuple conversion, but chains to the object-based constructor.
        /// </summary>
        public OpViewOperation(object ObjectId, OpDataType ObjectIdDataType, OpLorrotecServer LorrotecServer, OpView View, ViewOperation ChangeAction, List<Tuple<string, object, OpDataType, int>> CellValues)
            : this(ObjectId, ObjectIdDataType, LorrotecServer, View, ChangeAction, CellValues.Select(x => new OpViewOperationCellValue(x.Item1, x.Item2, x.Item3, x.Item4)).ToList())
        {
        }
        
        /// <summary>
        /// Object-based constructor. The property setters fill IdLorrotecServer and IdView from the
        /// objects, or 0 when they are null.
        /// </summary>
        public OpViewOperation(object ObjectId, OpDataType ObjectIdDataType, OpLorrotecServer LorrotecServer, OpView View, ViewOperation ChangeAction, List<OpViewOperationCellValue> CellValues)
        {
            this.ObjectId = ObjectId;
            this.ObjectIdDataType = ObjectIdDataType;
            this.LorrotecServer = LorrotecServer;
            this.View = View;
            this.ChangeAction = ChangeAction;

            if (CellValues != null)
                this.CellValues = CellValues;
            else this.CellValues = new List<OpViewOperationCellValue>();
            
            ColumnCustomWhereClauses = new List<Object[]>();
        }

        /// <summary>
        /// Value of one column within the change: its name, value, data type and position index.
        /// </summary>
        public class OpViewOperationCellValue
        {
            private OpDataType _dataType;
            public string ColumnName { get; set; }
            public object Value { get; set; }
            public long IdDataType { get; set; }
            public int Index { get; set; }
            public OpDataType DataType
            {
                get { return _dataType; }
                set
                {
                    _dataType = value;
                    // Assigning DataType overwrites IdDataType with the type's id, or 0 for null.
                    IdDataType = value == null ? 0 : value.IdDataType;
                }
            }

            public OpViewOperationCellValue()
            {
                
            }

            public OpViewOperationCellValue(string columnName, object value, OpDataType dataType, int index)
            {
                this.ColumnName = columnName;
                this.Value = value;
                this.DataType = dataType;
                this.Index = index;
            }
            
            /// <summary>
            /// Sets only IdDataType and leaves DataType null, so the object and id are linked only
            /// when the other overload is used.
            /// </summary>
            public OpViewOperationCellValue(string columnName, object value, long idDataType, int index)
            {
                this.ColumnName = columnName;
                this.Value = value;
                this.IdDataType = idDataType;
                this.Index = index;
            }
        }
    }
}
