/*
 * Pairs a serial number with a DataValue array, and the only constructor sets both.
 */
using System;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEVICE_CONFIGURATION
    {
        [DataMember()]
        public Int64 SERIAL_NBR;
        [DataMember()]
        public DataValue[] CONFIGURATION;

        public DB_DEVICE_CONFIGURATION(Int64 SERIAL_NBR, DataValue[] CONFIGURATION)
        {
            this.SERIAL_NBR = SERIAL_NBR;
            // Keeps the caller's array rather than a copy, so later edits to that array show here.
            this.CONFIGURATION = CONFIGURATION;
        }
    }
}
