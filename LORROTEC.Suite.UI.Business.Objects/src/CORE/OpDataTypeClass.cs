/*
 * Wraps a data type class row from the database as a business object for the UI. Its properties
 * read and write the inherited row fields directly. ConvertList turns an array of rows into
 * objects and can fetch each row's localized description through the data provider. The text shown
 * for an object is that description when one is loaded, and the row name otherwise; ToString,
 * sorting and the reference-type members all build on this text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable, DataContract]
    public class OpDataTypeClass : DB_DATA_TYPE_CLASS, IComparable, IOpChangeState, IReferenceType, IOpDescription
    {
        /// <summary>
        /// This field is serialized with the object, while the Descr setter keeps ID_DESCR matched
        /// to it.
        /// </summary>
        [DataMember]
        private OpDescr _Descr;

        /// <summary>
        /// Data type class ids (ID_DATA_TYPE_CLASS) the entry forms build their controls by: a
        /// number, a date and a yes/no switch are the Real, Date and Boolean classes of Enum; the
        /// three number variants have no Enum member and follow Binary (11) in declared order.
        /// </summary>
        public const int Number = (int)Enum.Real;
        public const int Number_keypredefined = 12;
        public const int Number_predefined = 13;
        public const int Number_fixed = 14;
        public const int Date = (int)Enum.Date;
        public const int YesNo = (int)Enum.Boolean;

        #region Mapping di campi driver

        [XmlIgnore]
        public int IdDataTypeClass
        {
            get { return ID_DATA_TYPE_CLASS; }
            set { ID_DATA_TYPE_CLASS = value; }
        }

        [XmlIgnore]
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }

        [XmlIgnore]
        public long? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }

        public OpDescr Descr
        {
            get { return _Descr; }
            set
            {
                _Descr = value;
                // Setting Descr also rewrites ID_DESCR, so the stored id follows the object.
                // Assigning null clears the id as well.
                ID_DESCR = (value != null) ? value.ID_DESCR : default(long?);
            }
        }

        #endregion

        #region Static Members

        /// <summary>
        /// The numeric values are the ids stored in ID_DATA_TYPE_CLASS, as the constants above show
        /// by casting from them.
        /// </summary>
        public enum Enum
        {
            Unknown = 0,

            Integer = 1,
            Real = 2,
            Text = 3,
            Date = 4,
            Time = 5,
            Datetime = 6,
            Boolean = 7,
            Object = 8,
            Xml = 9,
            Color = 10,
            Binary = 11
        }

        #endregion

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpDataTypeClass()
        {
        }

        public OpDataTypeClass(DB_DATA_TYPE_CLASS clone) : base(clone)
        {
        }

        public override string ToString()
        {
            return GetDescription();
        }

        #region Conversion Methods

        public static List<OpDataTypeClass> ConvertList(DB_DATA_TYPE_CLASS[] list, IDataProvider dataProvider)
        {
            // This overload always loads navigation properties, so each row that has a description
            // id costs one provider call.
            return ConvertList(list, dataProvider, true);
        }

        public static List<OpDataTypeClass> ConvertList(DB_DATA_TYPE_CLASS[] list, IDataProvider dataProvider,
            bool loadNavigationProperties, bool autoTransaction = false,
            IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // The list must not be null, because list.Length is read before the loop.
            List<OpDataTypeClass> newList = new List<OpDataTypeClass>(list.Length);

            foreach (DB_DATA_TYPE_CLASS item in list)
            {
                OpDataTypeClass newItem = new OpDataTypeClass(item);

                #region Load Navigation Properties

                if (loadNavigationProperties)
                {
                    // Rows without ID_DESCR keep Descr null, so GetDescription falls back to Name.
                    if (item.ID_DESCR.HasValue)
                    {
                        // Each row gets its own GetDescr call in the user's language, with the
                        // transaction settings passed through. If no description comes back,
                        // FirstOrDefault yields null, and the Descr setter then clears ID_DESCR on
                        // the new item.
                        newItem.Descr = dataProvider.GetDescr(new[] {item.ID_DESCR.Value}, false,
                            dataProvider.UserLanguage,
                            autoTransaction, transactionLevel, commandTimeout).FirstOrDefault();
                    }
                }

                #endregion

                newList.Add(newItem);
            }

            #region Final Ordering & Custom Loading

            LoadCustomData(ref newList, dataProvider, autoTransaction, transactionLevel, commandTimeout);

            #endregion

            return newList;
        }

        #endregion

        #region Custom Loading

        private static void LoadCustomData(ref List<OpDataTypeClass> list, IDataProvider dataProvider,
            bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted,
            int commandTimeout = 0)
        {
        }

        #endregion

        #region IComparable

        public int CompareTo(object obj)
        {
            if (obj is OpDataTypeClass)
            {
                // Sorting compares the display strings, for example "Date" before "Real". If this
                // object's text is null, or the other object is not an OpDataTypeClass, the result
                // is 0, so such pairs count as equal.
                return (ToString() != null) ? ToString().CompareTo((obj as OpDataTypeClass).ToString()) : 0;
            }

            return 0;
        }

        #endregion

        #region IReferenceType

        /// <summary>
        /// The key is the class id, for example 2 for a Real type class.
        /// </summary>
        public object GetReferenceKey()
        {
            return IdDataTypeClass;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.OBJ_DATA_TYPE_CLASS;
        }

        #endregion

        #region IOpDescription

        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            // A loaded Descr wins even when its Description is null or empty. Name is used only
            // when no Descr is attached.
            return (Descr != null) ? Descr.Description : Name;
        }

        #endregion
    }
}
