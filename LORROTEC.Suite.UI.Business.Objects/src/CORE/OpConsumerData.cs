/*
 * Holds one typed value of a consumer: a consumer ID, a data type ID with an optional resolved
 * OpDataType, an index number and the value itself. Setting Index or Value through their
 * properties passes through OpDataUtil, while Copy writes the raw fields directly. Identity rests
 * on IdConsumerData alone, which IdData aliases, so Equals, GetHashCode and the operators ignore
 * the value, type and index. AssignReferences looks DataType up from a provider, and Clone calls
 * it after copying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// One typed value (consumer data) of its owner, kept in the owner DataList.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpConsumerData : IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpConsumerData>
    {
        #region Fields

        [DataMember]
        public long ID_CONSUMER_DATA;
        [DataMember]
        public int ID_CONSUMER;
        [DataMember]
        public long ID_DATA_TYPE;
        [DataMember]
        public int INDEX_NBR;
        [DataMember]
        public object VALUE;

        #endregion Fields

        #region Properties

        [XmlIgnore]
        public long IdConsumerData { get { return ID_CONSUMER_DATA; } set { ID_CONSUMER_DATA = value; } }
        [XmlIgnore]
        public int IdConsumer { get { return ID_CONSUMER; } set { ID_CONSUMER = value; } }
        [XmlIgnore]
        public long IdDataType { get { return ID_DATA_TYPE; } set { ID_DATA_TYPE = value; } }
        /// <summary>
        /// OpDataUtil.SetNewValue receives the old value, the new one and this object, and whatever
        /// it returns is what gets stored.
        /// </summary>
        [XmlIgnore]
        public object Value { get { return VALUE; } set { VALUE = OpDataUtil.SetNewValue(VALUE, value, this); } }
        [XmlIgnore]
        public int Index { get { return INDEX_NBR; } set { INDEX_NBR = OpDataUtil.SetNewIndex(INDEX_NBR, value, this); } }

        [DataMember]
        private OpDataType _DataType;
        /// <summary>
        /// Assigning a data type also sets ID_DATA_TYPE (0 for null).
        /// </summary>
        [XmlIgnore]
        public OpDataType DataType { get { return _DataType; } set { _DataType = value; ID_DATA_TYPE = (value == null) ? 0 : value.ID_DATA_TYPE; } }

        #endregion Properties

        #region IOpData Members

        /// <summary>
        /// IdData reads and writes the same field as IdConsumerData, so equality, hashing and
        /// ToString all rest on ID_CONSUMER_DATA.
        /// </summary>
        [XmlIgnore]
        public long IdData { get { return IdConsumerData; } set { IdConsumerData = value; } }

        [XmlIgnore]
        public object ReferencedObject { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion IOpData Members

        #region Constructors

        /// <summary>
        /// Instances created in code start as New.
        /// </summary>
        public OpConsumerData()
        {
            OpState = OpChangeState.New;
        }

        #endregion Constructors

        #region Methods

        public override string ToString()
        {
            return "ConsumerData [" + IdData.ToString() + "]";
        }

        /// <summary>
        /// A data type found by the provider also rewrites ID_DATA_TYPE through the DataType
        /// setter. When the provider finds none, the current DataType and ID stay as they are.
        /// </summary>
        public void AssignReferences(IDataProvider dataProvider)
        {
            OpDataType dataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
            if (dataType != null)
                this.DataType = dataType;
        }

        /// <summary>
        /// The clone keeps the state of the source; with a provider its DataType is looked up again.
        /// </summary>
        public object Clone(IDataProvider dataProvider)
        {
            OpConsumerData clone = new OpConsumerData();
            clone.IdConsumerData = this.IdConsumerData;
            clone.IdConsumer = this.IdConsumer;
            clone.IdDataType = this.IdDataType;
            // Index and Value are assigned through their properties, so the OpDataUtil setters run
            // on the clone. ReferencedObject is not carried over.
            clone.Index = this.Index;
            clone.Value = this.Value;
            // Assigning DataType rewrites IdDataType from the data type's own ID, so that ID wins
            // over the one copied above.
            if (this.DataType != null)
                clone.DataType = this.DataType;
            if (dataProvider != null)
                clone.AssignReferences(dataProvider);
            // The state is assigned last, after every setter has run, so the clone ends with the
            // source's state whatever the earlier assignments did.
            clone.OpState = this.OpState;
            return clone;
        }

        /// <summary>
        /// Copies the values (and, with includeNavigationProperties, the data type) of toCopy.
        /// </summary>
        public void Copy(OpConsumerData toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            if (toCopy == null)
                return;
            // DataType is assigned before the raw ID, so the copied ID_DATA_TYPE wins even if it
            // differs from the data type's own ID. The lines below write the fields directly and
            // skip the OpDataUtil setters.
            if (includeNavigationProperties && toCopy.DataType != null)
                this.DataType = toCopy.DataType;
            this.IdConsumerData = toCopy.IdConsumerData;
            this.IdConsumer = toCopy.IdConsumer;
            this.ID_DATA_TYPE = toCopy.ID_DATA_TYPE;
            this.INDEX_NBR = toCopy.INDEX_NBR;
            this.VALUE = toCopy.VALUE;
            this.OpState = toCopy.OpState;
        }

        /// <summary>
        /// The comparison is of ToString text, so ID 10 sorts before ID 9. Any other argument, null
        /// included, gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpConsumerData)
                return ToString() != null ? ToString().CompareTo((obj as OpConsumerData).ToString()) : 0;
            return 0;
        }

        public bool Equals(OpConsumerData other)
        {
            if (object.ReferenceEquals(other, null))
                return false;
            return this.IdData.Equals(other.IdData);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpConsumerData)
                return Equals((obj as OpConsumerData));
            return base.Equals(obj);
        }

        public static bool operator ==(OpConsumerData left, OpConsumerData right)
        {
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);
            return left.Equals(right);
        }

        public static bool operator !=(OpConsumerData left, OpConsumerData right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Equal objects share this hash because it comes from the ID that Equals uses. Changing
        /// IdData while the object is a dictionary key makes it unreachable.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdData.GetHashCode();
        }

        #endregion Methods
    }
}
