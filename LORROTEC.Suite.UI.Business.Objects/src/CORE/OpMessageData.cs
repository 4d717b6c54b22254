/*
 * Wraps a DB_MESSAGE_DATA row, one indexed, typed value that belongs to a message, as a UI
 * business object. ConvertList wraps raw rows and, when asked, resolves each row's DataType with
 * one batched GetDataType call; its custom data step is empty. Through IOpData the row exposes
 * IdData as an alias of IdMessageData, routes Index changes through OpDataUtil.SetNewIndex, and
 * can clone itself, optionally reloading the copy through ConvertList. Equality and hashing use
 * IdMessageData only, and ordering compares the ToString text.
 */
using LORROTEC.Suite.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpMessageData : LORROTEC.Suite.Data.DB.DB_MESSAGE_DATA, IComparable, IEquatable<OpMessageData>, IOpData, IOpChangeState, IOpDataProvider
    {
        [DataMember]
        private OpMessage _Message;
        [DataMember]
        private OpDataType _DataType;

        public long IdMessageData { get { return this.ID_MESSAGE_DATA; } set { this.ID_MESSAGE_DATA = value; } }
        public Int64 IdMessage { get { return this.ID_MESSAGE; } set { this.ID_MESSAGE = value; } }
        public Int32 IndexNbr { get { return this.INDEX_NBR; } set { this.INDEX_NBR = value; } }
        public Int64 IdDataType { get { return this.ID_DATA_TYPE; } set { this.ID_DATA_TYPE = value; } }

        public object Value { get { return this.VALUE; } set { this.VALUE = value; } }

        public OpChangeState OpState { get; set; }

        /// <summary>
        /// Setting Message also writes its ID_MESSAGE into this row, or 0 for null; ConvertList
        /// does not set this property, only DataType.
        /// </summary>
        public new OpMessage Message
        {
            get
            {
                return this._Message;
            }
            set
            {
                this._Message = value;
                this.ID_MESSAGE = (value == null) ? (Int64)0 : value.ID_MESSAGE;
            }
        }
        /// <summary>
        /// Setting DataType also writes its ID_DATA_TYPE into this row, or 0 for null.
        /// </summary>
        public new OpDataType DataType
        {
           get
           {
              return this._DataType;
           }
           set
           {
              this._DataType = value;
              this.ID_DATA_TYPE = (value == null) ? (Int64)0 : value.ID_DATA_TYPE;
           }
        }

        public object ReferencedObject { get; set; }

        public OpMessageData()
        { }

        public OpMessageData(LORROTEC.Suite.Data.DB.DB_MESSAGE_DATA clone)
            : base(clone)
        { }

        public override string ToString()
        {
            // CompareTo orders by this text, so ids compare as strings: "MessageData [10]" sorts
            // before "MessageData [9]".
            return ("MessageData [" + this.IdMessageData.ToString() + "]");
        }

        #region Static Methods

        public static List<OpMessageData> ConvertList(LORROTEC.Suite.Data.DB.DB_MESSAGE_DATA[] db_objects, IDataProvider dataProvider)
        {
            return OpMessageData.ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpMessageData> ConvertList(LORROTEC.Suite.Data.DB.DB_MESSAGE_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpMessageData> ret = new List<OpMessageData>(db_objects.Length);

            db_objects.ToList().ForEach(db_object => ret.Add(new OpMessageData(db_object)));

            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        /// <summary>
        /// Skips null or empty lists; otherwise fetches all distinct data type ids in one call and
        /// assigns each row its type through the DataType setter.
        /// </summary>
        public static void LoadNavigationProperties(ref List<OpMessageData> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                Dictionary<Int64, OpDataType> dataTypeDict = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE);

                foreach (OpMessageData l in list)
                    l.DataType = dataTypeDict.TryGetValue(l.ID_DATA_TYPE);
            }
        }

        /// <summary>
        /// Empty; ConvertList still calls it after the navigation step.
        /// </summary>
        private static void LoadCustomData(ref List<OpMessageData> list, IDataProvider dataProvider)
        { }

        #endregion

        #region IComparable

        /// <summary>
        /// Returns 0 when obj is not an OpMessageData.
        /// </summary>
        public Int32 CompareTo(object obj)
        {
            if (obj is OpMessageData)
            {
                if (this.ToString() != null)
                    return (this.ToString().CompareTo((obj as OpMessageData).ToString()));
                else
                    return (0);
            }
            else
                return (0);
        }

        #endregion

        #region IEquatable

        public bool Equals(OpMessageData other)
        {
            if (other == null)
                return (false);

            return (this.IdMessageData.Equals(other.IdMessageData));
        }

        public override bool Equals(object obj)
        {
            if (obj is OpMessageData)
                return (this.IdMessageData == (obj as OpMessageData).IdMessageData);
            else
                return (base.Equals(obj));
        }

        /// <summary>
        /// Uses static object.Equals to test for null without calling this operator again; two
        /// nulls are equal.
        /// </summary>
        public static bool operator ==(OpMessageData left, OpMessageData right)
        {
            if (Equals(left, null))
                return (Equals(right, null)) ? true : false;
            else
                return (left.Equals(right));
        }

        public static bool operator !=(OpMessageData left, OpMessageData right)
        {
            if (Equals(left, null))
                return (Equals(right, null)) ? false : true;
            else
                return (!left.Equals(right));
        }

        public override int GetHashCode()
        {
            return (this.IdMessageData.GetHashCode());
        }

        #endregion

		#region IOpData Membri di

		public long IdData
		{
		  get { return IdMessageData; }
		  set { IdMessageData = value; }
		}

		public int Index
		{
		  get { return INDEX_NBR; }
		  // The stored index is whatever OpDataUtil.SetNewIndex returns from the current index,
		  // the requested value and this row.
		  set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); }
		}

		/// <summary>
		/// Copies ids, index and value into a new instance; setting t.Index also passes through
		/// SetNewIndex.
		/// </summary>
		public object Clone(IDataProvider dataProvider = null)
		{
		  var t = new OpMessageData();

		  t.IdData = IdData;
          t.IdMessage = IdMessage;
          t.IdDataType = IdDataType;
		  t.Index = Index;
		  t.Value = Value;
		  

		  // With a provider, ConvertList builds a new instance from t and resolves its DataType,
		  // so t is replaced.
		  if (dataProvider != null)
		    t = OpMessageData.ConvertList(new LORROTEC.Suite.Data.DB.DB_MESSAGE_DATA[] { t }, dataProvider)[0];

		  // OpState is copied last so the replacement made by ConvertList still carries it.
		  t.OpState = OpState;
		  
		  return t;
		}

        /// <summary>
        /// Looks up a single data type by id; the DataType setter writes its id back into
        /// ID_DATA_TYPE.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
        }
		#endregion
    }
}
