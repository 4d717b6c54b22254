/*
 * Holds a work order's text, date, priority, supplier, site and equipment fields. It has a copy
 * constructor that copies all of them and an empty constructor.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
    [Serializable]
    [DataContract]
    public class DB_WORK_ORDER_JALBERIO
    {

        /// <summary>
        /// No field carries DataMember, so DataContractSerializer writes none of these values,
        /// while the Serializable formatters include them all.
        /// </summary>
        public Int32 ID_WORK_ORDER_JALBERIO;
        public String WONUM;
        /// <summary>
        /// The three DateTime fields are not nullable, so an unset date stays DateTime.MinValue.
        /// DOWNTIME and LUMPSUM are held as strings, not numbers.
        /// </summary>
        public DateTime SENTDATETIME;
        public String WODESC;
        public String IVRCODE;
        public String SUBCASDESC;
        public String PROBLEMDESC;
        public Int32 PRIORITY;
        public String TYPEDESC;
        public String STATUSDESC;
        public DateTime REPORTDATETIME;
        public DateTime RFDATETIME;
        public String PONUMBER;
        public String SUPPLIERID;
        public String SUPPLIERNAME;
        public String SITEID;
        public String SITENAME;
        public String SITEPHONE;
        public String EQUIPID;
        public String EQUIPDESC;
        public String DOWNTIME;
        public String LUMPSUM;
        public String DISCLAIMER_TEXT;

        /// <summary>
        /// Copies all 23 fields in declaration order and shares the strings. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public DB_WORK_ORDER_JALBERIO(DB_WORK_ORDER_JALBERIO clone)
        {
          ID_WORK_ORDER_JALBERIO = clone.ID_WORK_ORDER_JALBERIO;
          WONUM = clone.WONUM;
          SENTDATETIME = clone.SENTDATETIME;
          WODESC = clone.WODESC;
          IVRCODE = clone.IVRCODE;
          SUBCASDESC = clone.SUBCASDESC;
          PROBLEMDESC = clone.PROBLEMDESC;
          PRIORITY = clone.PRIORITY;
          TYPEDESC = clone.TYPEDESC;
          STATUSDESC = clone.STATUSDESC;
          REPORTDATETIME = clone.REPORTDATETIME;
          RFDATETIME = clone.RFDATETIME;
          PONUMBER = clone.PONUMBER;
          SUPPLIERID = clone.SUPPLIERID;
          SUPPLIERNAME = clone.SUPPLIERNAME;
          SITEID = clone.SITEID;
          SITENAME = clone.SITENAME;
          SITEPHONE = clone.SITEPHONE;
          EQUIPID = clone.EQUIPID;
          EQUIPDESC = clone.EQUIPDESC;
          DOWNTIME = clone.DOWNTIME;
          LUMPSUM = clone.LUMPSUM;
          DISCLAIMER_TEXT = clone.DISCLAIMER_TEXT;
        }

        public DB_WORK_ORDER_JALBERIO()
        {
        }
    }
}
