/*
 * Wraps a shipping-list device warranty database record in a class with PascalCase properties.
 * Each property reads and writes the matching uppercase member of the base record directly, so the
 * class keeps no separate copy of the values. ConvertList turns an array of records into a list of
 * wrappers, one for each record, in the same order.
 */
#region NameSpaces...

using System;
using System.Collections.Generic;
using System.Linq;
using LORROTEC.Suite.Data.DB;

#endregion

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    [Serializable]
    public class OpShippingListDeviceWarrantyUser : DB_SHIPPING_LIST_DEVICES_WARRANTY_User
    {
        #region Properties...

        /// <summary>
        /// This property and the ones after it add no checks or conversions; setting one changes
        /// the base record's field at once.
        /// </summary>
        public Int32 IdShippingList
        {
            get
            {
                return this.ID_SHIPPING_LIST;
            }
            set
            {
                this.ID_SHIPPING_LIST = value;
            }
        }

        public string ContractNbr
        {
            get
            {
                return this.CONTRACT_NBR;
            }
            set
            {
                this.CONTRACT_NBR = value;
            }
        }

        public string ShippingListNbr
        {
            get
            {
                return this.SHIPPING_LIST_NBR;
            }
            set
            {
                this.SHIPPING_LIST_NBR = value;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return this.CREATION_DATE;
            }
            set
            {
                this.CREATION_DATE = value;
            }
        }

        public Int64 SerialNbr
        {
            get
            {
                return this.SERIAL_NBR;
            }
            set
            {
                this.SERIAL_NBR = value;
            }
        }

        public string DeviceOrderNumber
        {
            get
            {
                return this.DEVICE_ORDER_NUMBER;
            }
            set
            {
                this.DEVICE_ORDER_NUMBER = value;
            }
        }

        public Int32 IdComponent
        {
            get
            {
                return this.ID_COMPONENT;
            }
            set
            {
                this.ID_COMPONENT = value;
            }
        }

        /// <summary>
        /// WarrantyDate is the only nullable date here, so it can be empty while CreationDate
        /// always holds a value.
        /// </summary>
        public DateTime? WarrantyDate
        {
            get
            {
                return this.WARRANTY_DATE;
            }
            set
            {
                this.WARRANTY_DATE = value;
            }
        }
        #endregion

        #region Constructors...

        public OpShippingListDeviceWarrantyUser()
        {
        }

        /// <summary>
        /// Hands the record to the base constructor; the properties then read whatever the base
        /// holds.
        /// </summary>
        public OpShippingListDeviceWarrantyUser(DB_SHIPPING_LIST_DEVICES_WARRANTY_User clone)
            :
            base(clone)
        {
        }
        #endregion

        #region Convert Methods...

        /// <summary>
        /// Converts the list.
        /// </summary>
        /// <param name="db_objects">The db_objects.</param>
        /// <param name="dataProvider">The data provider.</param>
        /// <returns></returns>
        public static List<OpShippingListDeviceWarrantyUser> ConvertList(DB_SHIPPING_LIST_DEVICES_WARRANTY_User[] db_objects, IDataProvider dataProvider)
        {
            // This short overload forwards with loadNavigationProperties set to true.
            return OpShippingListDeviceWarrantyUser.ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Converts the list.
        /// </summary>
        /// <param name="db_objects">The db_objects.</param>
        /// <param name="dataProvider">The data provider.</param>
        /// <param name="loadNavigationProperties">if set to <c>true</c> [load navigation properties].</param>
        /// <returns></returns>
        public static List<OpShippingListDeviceWarrantyUser> ConvertList(DB_SHIPPING_LIST_DEVICES_WARRANTY_User[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // The array must not be null, because its Length sizes the result; an empty array
            // returns an empty list. Each record is wrapped through the copy constructor in array
            // order, so three records yield three wrappers.
            List<OpShippingListDeviceWarrantyUser> ret = new List<OpShippingListDeviceWarrantyUser>(db_objects.Length);

            db_objects.ToList().ForEach(db_object => ret.Add(new OpShippingListDeviceWarrantyUser(db_object)));

            return ret;
        }
        #endregion
    }
}
