/*
 * A serializable record of sixteen [DataMember] fields, with a copy constructor that duplicates
 * every field and an empty constructor. Its nullable ids and ACCEPTED can express "not set" apart
 * from 0 or false. The plain int, long and bool fields cannot do this and fall back to their
 * defaults.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_DEPOSITORY_ELEMENT
    {
        [DataMember] public int ID_DEPOSITORY_ELEMENT;
        [DataMember] public Nullable<long> ID_LOCATION;
        [DataMember] public Nullable<int> ID_TASK;
        [DataMember] public Nullable<int> ID_PACKAGE;
        [DataMember] public long ID_ARTICLE;
        [DataMember] public int ID_DEVICE_TYPE_CLASS;
        [DataMember] public int ID_DEVICE_STATE_TYPE;
        [DataMember] public Nullable<long> SERIAL_NBR;
        [DataMember] public DateTime START_DATE;
        /// <summary>
        /// A null END_DATE is a separate state from any date; START_DATE, by contrast, always holds
        /// a value.
        /// </summary>
        [DataMember] public Nullable<DateTime> END_DATE;
        [DataMember] public bool REMOVED;
        [DataMember] public bool ORDERED;
        /// <summary>
        /// Three-state: null, true or false, unlike REMOVED and ORDERED, which default to false.
        /// </summary>
        [DataMember] public Nullable<bool> ACCEPTED;
        [DataMember] public string NOTES;
        [DataMember] public string EXTERNAL_SN;
        [DataMember] public Nullable<int> ID_REFERENCE;

        /// <summary>
        /// Copies each of the sixteen fields in declaration order. Strings are immutable, so
        /// sharing NOTES and EXTERNAL_SN with the source leaves the two records independent.
        /// </summary>
        public DB_DEPOSITORY_ELEMENT(DB_DEPOSITORY_ELEMENT clone)
        {
            ID_DEPOSITORY_ELEMENT = clone.ID_DEPOSITORY_ELEMENT;
            ID_LOCATION = clone.ID_LOCATION;
            ID_TASK = clone.ID_TASK;
            ID_PACKAGE = clone.ID_PACKAGE;
            ID_ARTICLE = clone.ID_ARTICLE;
            ID_DEVICE_TYPE_CLASS = clone.ID_DEVICE_TYPE_CLASS;
            ID_DEVICE_STATE_TYPE = clone.ID_DEVICE_STATE_TYPE;
            SERIAL_NBR = clone.SERIAL_NBR;
            START_DATE = clone.START_DATE;
            END_DATE = clone.END_DATE;
            REMOVED = clone.REMOVED;
            ORDERED = clone.ORDERED;
            ACCEPTED = clone.ACCEPTED;
            NOTES = clone.NOTES;
            EXTERNAL_SN = clone.EXTERNAL_SN;
            ID_REFERENCE = clone.ID_REFERENCE;
        }

        public DB_DEPOSITORY_ELEMENT()
        {
        }
    }
}
