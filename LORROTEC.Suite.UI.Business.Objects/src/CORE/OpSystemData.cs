using System;
using System.Runtime.Serialization;
using System.Collections.Generic;


using LORROTEC.Suite.Common;
using neo = LORROTEC.Suite.Data.DB;//Import the DB-level classes and structures under the namespace 'neo'

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	/// <summary>
	/// Business-level wrapper for the DB_SYSTEM_DATA entity. See OpDataBusinessObject and DB-level classes for further details
	/// </summary>
    [Serializable]
    [DataContract]
    public class OpSystemData : neo.DB_SYSTEM_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable
    {
        #region [rgion] Fields (1) 

        /// <summary>
        /// Serialization carries the field directly, so a deserialized record skips the DataType
        /// setter.
        /// </summary>
        [DataMember]
        private OpDataType _DataType;

        #endregion Fields 

        #region [rgion] Properties (8) 

        /// <summary>
        /// The unique identifier of this entity class instance
        /// </summary>
        public long IdSystemData
        {
            get { return ID_SYSTEM_DATA; }
            set { ID_SYSTEM_DATA = OpDataUtil.SetNewValue(ID_SYSTEM_DATA, value, this); }
        }

        /// <summary>
        /// Represents the value of the ID_DATA_TYPE property of this instance
        /// </summary>
        public long IdDataType
        {
            get { return ID_DATA_TYPE; }
            set { ID_DATA_TYPE = OpDataUtil.SetNewValue(ID_DATA_TYPE, value, this); }
        }

        /// <summary>
        /// Represents the value of the VALUE property of this instance
        /// </summary>
        public object Value
        {
            get { return VALUE; }
            set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); }
        }

        /// <summary>
        /// Represents the value of the INDEX_NBR property of this instance
        /// </summary>
        public int Index
        {
            get { return INDEX_NBR; }
            set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); }
        }

        public OpDataType DataType
        {
            get { return _DataType; }
            set
            {
                _DataType = value;
                // This keeps IdDataType in step with the object, and a null type sets it to 0.
                IdDataType = (value == null ? 0 : value.ID_DATA_TYPE);
            }
        }


        /// <summary>
        /// This aliases IdSystemData, and Equals and GetHashCode rely on it.
        /// </summary>
        public long IdData
        {
            get { return IdSystemData; }
            set { IdSystemData = value; }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public object ReferencedObject { get; set; }
        #endregion Properties 

        #region [rgion] Constructors (2) 

        /// <summary>
        /// See OpDataBusinessObject and DB-level classes for further details
        /// </summary>
        public OpSystemData()
            : base()
        {
            // A record created in code starts as New, while one built from a database row starts
            // as Loaded.
            OpState = OpChangeState.New;
        }

        /// <summary>
        /// See OpDataBusinessObject and DB-level classes for further details
        /// </summary>
        public OpSystemData(neo.DB_SYSTEM_DATA clone)
            : base(clone)
        {
            OpState = OpChangeState.Loaded;
        }

        #endregion Constructors 

        #region [rgion] Methods (11) 

        private static void LoadCustomData(ref List<OpSystemData> list, IDataProvider dataProvider)
        {
        }

        public void AssignReferences(IDataProvider dataProvider)
        {
            DataType = dataProvider.GetDataType(ID_DATA_TYPE);
        }

        public override string ToString()
        {
            return "SystemData [" + this.IdSystemData.ToString() + "]";
        }

        public static List<OpSystemData> ConvertList(neo.DB_SYSTEM_DATA[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, true);
        }

        /// <summary>
        /// Converts a DB-level list of entities to their Business-level equivalents
        /// </summary>
        /// <param name="list">The array of entities to convert</param>
        /// <param name="dataProvider">Use the OpDataManager class instance</param>
        /// <param name="loadNavigationProperties">whether to load the references, true by default</param>
        public static List<OpSystemData> ConvertList(neo.DB_SYSTEM_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpSystemData> businessList = new List<OpSystemData>(list.Length);
            foreach (neo.DB_SYSTEM_DATA item in list)
            {
                OpSystemData dataItem = new OpSystemData(item); //Create a new Business-level instance from the current item
                // With loadNavigationProperties true, dataProvider must not be null. A null list
                // throws at list.Length.
                if (loadNavigationProperties) dataItem.DataType = dataProvider.GetDataType(item.ID_DATA_TYPE);
                businessList.Add(dataItem);
            }
            LoadCustomData(ref businessList, dataProvider);
            return businessList;
        }

        /// <summary>
        /// Clones the current business object by storing its actual values in a new object
        /// </summary>
        /// <param name="dataProvider">Use the OpDataManager class instance</param>
        public object Clone(IDataProvider dataProvider)
        {
            OpSystemData clone = new OpSystemData();
            clone.IdData = this.IdData;
            clone.IdDataType = this.IdDataType;
            clone.Index = this.Index;
            clone.Value = this.Value;

            // ConvertList builds a fresh instance whose state is Loaded and fills in DataType, so
            // the original state is copied back after it. Without a provider, the clone keeps
            // IdDataType but DataType stays null.
            if (dataProvider != null)
            {
                //Now, update the foreign keys so we have also those values loaded in the clone object
                clone = ConvertList(new neo.DB_SYSTEM_DATA[] { clone }, dataProvider)[0];
            }

            //Finally, replicate pending status
            clone.OpState = this.OpState;

            return clone;
        }

        public int CompareTo(object obj)
        {
            if (obj is OpSystemData)
            {
                if (this.ToString() != null)
                {
                    // Records sort by the text "SystemData [id]", so 10 comes before 9. Any other
                    // object compares as 0.
                    return this.ToString().CompareTo((obj as OpSystemData).ToString());
                }
                return 0;
            }
            return 0;
        }

        public override bool Equals(object obj)
        {
            OpSystemData actual = obj as OpSystemData;
            // The null test runs through the overloaded != operator, which calls Equals again with
            // a null argument, so that path has to keep ending in base.Equals.
            if (actual != default(OpSystemData))
            {
                // Unsaved records all have IdData 0, so two of them count as equal only when they
                // are the same instance; otherwise records are equal whenever their identifiers
                // match.
                if (IdData == 0 && actual.IdData == 0)
                {
                    return ((object)this == (object)actual);
                }
                else
                {
                    return this.IdData == actual.IdData;
                }
            }
            else
            {
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpSystemData left, OpSystemData right)
        {
            if ((object)left == null)
                return (object)right == null;
            else
                return left.Equals(right);
        }

        public static bool operator !=(OpSystemData left, OpSystemData right)
        {
            if ((object)left == null)
                return (object)right != null;
            else
                return !(left.Equals(right));
        }

        public override int GetHashCode()
        {
            // This matches Equals, since equal records share an IdData. Changing IdData while the
            // record sits in a hash set or dictionary key loses it there.
            return IdData.GetHashCode();
        }


        #endregion Methods 
    }
}
