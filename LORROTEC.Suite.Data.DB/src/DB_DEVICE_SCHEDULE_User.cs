/*
 * Carries schedule settings for one device serial number, including a list of DB_DEVICE_SCHEDULE
 * entries and three fields that stay outside the data contract. A copy constructor duplicates
 * every field, and the parameterless one leaves the initializer defaults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_SCHEDULE_User
    {
        [DataMember()]
        public Int64 SERIAL_NBR;
        /// <summary>
        /// These initializers equal the types' defaults. The values therefore match whether an
        /// instance comes from a constructor or from a deserializer that skips constructors.
        /// </summary>
        [DataMember()]
        public bool SCHEDULE_EXISTS = false;
        [DataMember()]
        public Int64? ALEVEL_NBR = null;
        [DataMember()]
        public Int64? ID_METER;
        [DataMember()]
        public int? ID_DEVICE_TYPE;
        [DataMember()]
        public int? ID_METER_TYPE;
        [DataMember()]
        public int? ID_METER_TYPE_CLASS;
        [DataMember()]
        public Int64? ID_DATA_TYPE;
        [DataMember()]
        public int DEVICE_ACCEPTABLE_SCHEDULE_READOUT_DELAY;
        [DataMember()]
        public int DEVICE_OKO_ACCEPTABLE_SCHEDULE_READOUT_DELAY;

        [DataMember()]
        public Int64? OKO_ID_DATA_TYPE;
        [DataMember()]
        public List<DB_DEVICE_SCHEDULE> DB_DEVICE_SCHEDULE_LIST = null;

        /// <summary>
        /// START_TIME, END_TIME and READOUT_FOR_SERIAL_NBR lack DataMember. DataContractSerializer
        /// drops them, so they arrive as default values on the far side, while the Serializable
        /// path keeps them.
        /// </summary>
        public DateTime START_TIME;
        public DateTime END_TIME;
        public bool READOUT_FOR_SERIAL_NBR;

        public DB_DEVICE_SCHEDULE_User(DB_DEVICE_SCHEDULE_User clone)
        {
            this.SERIAL_NBR = clone.SERIAL_NBR;
            this.SCHEDULE_EXISTS = clone.SCHEDULE_EXISTS;
            this.ALEVEL_NBR = clone.ALEVEL_NBR;
            this.ID_METER = clone.ID_METER;
            this.ID_DEVICE_TYPE = clone.ID_DEVICE_TYPE;
            this.ID_METER_TYPE = clone.ID_METER_TYPE;
            this.ID_METER_TYPE_CLASS = clone.ID_METER_TYPE_CLASS;
            this.ID_DATA_TYPE = clone.ID_DATA_TYPE;
            this.START_TIME = clone.START_TIME;
            this.END_TIME = clone.END_TIME;
            this.DEVICE_ACCEPTABLE_SCHEDULE_READOUT_DELAY = clone.DEVICE_ACCEPTABLE_SCHEDULE_READOUT_DELAY;
            this.DEVICE_OKO_ACCEPTABLE_SCHEDULE_READOUT_DELAY = clone.DEVICE_OKO_ACCEPTABLE_SCHEDULE_READOUT_DELAY;
            this.READOUT_FOR_SERIAL_NBR = clone.READOUT_FOR_SERIAL_NBR;
            this.OKO_ID_DATA_TYPE = clone.OKO_ID_DATA_TYPE;
            // Shares the list instance with the source, so adding or removing entries through
            // either object changes both.
            this.DB_DEVICE_SCHEDULE_LIST = clone.DB_DEVICE_SCHEDULE_LIST;

        }

        public DB_DEVICE_SCHEDULE_User()
        {
        }

    }
}
