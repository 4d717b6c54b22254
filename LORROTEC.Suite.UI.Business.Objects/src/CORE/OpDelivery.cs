/*
 * Wraps a database delivery row, an uploaded file tied to a shipping list and an operator, and
 * exposes it as a reference type described by its name. ToString, GetDescription and CompareTo all
 * go through Name, so sorting and display follow the name text. ConvertList wraps each row and,
 * unless told otherwise, fetches its operator with one provider call per row. The setters write
 * the columns directly and never change OpState.
 */
namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Globalization;

    using LORROTEC.Suite.Common;
    using LORROTEC.Suite.Common.Enums;
    using LORROTEC.Suite.Data.DB;

    [Serializable]
    [DataContract]
    public class OpDelivery : DB_DELIVERY, IComparable, IReferenceType, IOpDescription, IOpChangeState
    {
        #region Fields
        [DataMember] private OpOperator _Operator = null;
        #endregion

        #region Properties
        public Int32 IdDelivery
        {
            get { return ID_DELIVERY; }
            set { ID_DELIVERY = value; }
        }
        public String Name
        {
            get { return NAME; }
            set { NAME = value; }
        }
        public String Description
        {
            get { return DESCRIPTION; }
            set { DESCRIPTION = value; }
        }
        public String UploadedFile
        {
            get { return UPLOADED_FILE; }
            set { UPLOADED_FILE = value; }
        }
        public DateTime CreationDate
        {
            get { return CREATION_DATE; }
            set { CREATION_DATE = value; }
        }
        public Int32 IdShippingList
        {
            get { return ID_SHIPPING_LIST; }
            set { ID_SHIPPING_LIST = value; }
        }
        public Int32 IdOperator
        {
            get { return ID_OPERATOR; }
            set { ID_OPERATOR = value; }
        }
        public OpOperator Operator
        {
            get { return _Operator; }
            // Writes the column directly, so IdOperator follows the linked operator; a null
            // operator stores 0.
            set { _Operator = value; ID_OPERATOR = (value == null) ? 0 : value.ID_OPERATOR; }
        }

        //Oggetti di stato
        [DataMember]
        public OpChangeState OpState { get; set; }
        #endregion

        #region Constructors
        public OpDelivery()
        {
        }

        public OpDelivery(DB_DELIVERY clone) : base(clone)
        {
        }
        #endregion

        #region Override methods
        public override string ToString()
        {
            // Returns Name, so a delivery without a name gives null here.
            return this.GetDescription();
        }
        #endregion

        #region Static Members
        public static List<OpDelivery> ConvertList(DB_DELIVERY[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, loadNavigationProperties: true);
        }

        public static List<OpDelivery> ConvertList(DB_DELIVERY[] list, IDataProvider dataProvider, Boolean loadNavigationProperties)
        {
            List<OpDelivery> retList = new List<OpDelivery>(list.Length);
            foreach (DB_DELIVERY dbObject in list)
            {
                OpDelivery opObject = new OpDelivery(dbObject);
                if (loadNavigationProperties)
                {
                    // One GetOperator call per row, so a list of 50 deliveries makes 50 calls even
                    // when they share an operator.
                    opObject.Operator = dataProvider.GetOperator(dbObject.ID_OPERATOR);
                }
                retList.Add(opObject);
            }
            // Called whatever value loadNavigationProperties has.
            LoadCustomData(ref retList, dataProvider);
            return retList;
        }

        private static void LoadCustomData(ref List<OpDelivery> list, IDataProvider dataProvider)
        {
        }
        #endregion

        #region Interface IComparable

        public int CompareTo(object obj)
        {
            if (obj is OpDelivery)
            {
                // A null name sorts this object first (-1), as does any argument that is not an
                // OpDelivery; a non-null name against a null one gives a positive result, since a
                // string compares greater than null.
                if (this.ToString() == null)
                    return -1;
                else
                    return this.ToString().CompareTo((obj as OpDelivery).ToString());
            }
            else
                return -1;
        }

        #endregion

        #region Interface IReferenceType

        public object GetReferenceKey()
        {
            // Callers get the id as the key and the whole delivery object as the value.
            return this.IdDelivery;
        }
        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.Delivery;
        }

        #endregion

        #region Interface IOpDescription
        
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            // The culture argument is ignored, and the name is returned as stored.
            return this.Name;
        }

        #endregion
    }
}
