/*
 * Wraps a service-level agreement row: a description, paired Wd and Fd text fields, and nullable
 * integer fields, all exposed through plain properties that assign the row fields directly. The
 * optional Descr object supplies the display text, with the row's own DESCRIPTION as a fallback.
 * ConvertList fills Descr with one GetDescr call per row when navigation properties are requested.
 * Equality is by IdSla, and ordering is by display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpSla : DB_SLA, IComparable, IEquatable<OpSla>
        , IOpChangeState
    {
        #region Properties

        #region DB Fields

        /// <summary>
        /// These properties have no change tracking; setting one only writes the inherited row
        /// field.
        /// </summary>
        public int IdSla
        {
            get
            {
                return ID_SLA;
            }
            set
            {
                ID_SLA = value;
            }
        }

        public int IdDescr
        {
            get
            {
                return ID_DESCR;
            }
            set
            {
                ID_DESCR = value;
            }
        }

        public String Description
        {
            get
            {
                return DESCRIPTION;
            }
            set
            {
                DESCRIPTION = value;
            }
        }

        public String IssueReceiveWd
        {
            get
            {
                return ISSUE_RECEIVE_WD;
            }
            set
            {
                ISSUE_RECEIVE_WD = value;
            }
        }

        public String IssueReceiveFd
        {
            get
            {
                return ISSUE_RECEIVE_FD;
            }
            set
            {
                ISSUE_RECEIVE_FD = value;
            }
        }

        public String TechnicalSupportWd
        {
            get
            {
                return TECHNICAL_SUPPORT_WD;
            }
            set
            {
                TECHNICAL_SUPPORT_WD = value;
            }
        }

        public String TechnicalSupportFd
        {
            get
            {
                return TECHNICAL_SUPPORT_FD;
            }
            set
            {
                TECHNICAL_SUPPORT_FD = value;
            }
        }

        public Int32? IssueResponseWd
        {
            get
            {
                return ISSUE_RESPONSE_WD;
            }
            set
            {
                ISSUE_RESPONSE_WD = value;
            }
        }

        public Int32? IssueResponseFd
        {
            get
            {
                return ISSUE_RESPONSE_FD;
            }
            set
            {
                ISSUE_RESPONSE_FD = value;
            }
        }

        public Int32? SystemFailureRemoveWd
        {
            get
            {
                return SYSTEM_FAILURE_REMOVE_WD;
            }
            set
            {
                SYSTEM_FAILURE_REMOVE_WD = value;
            }
        }

        public Int32? SystemFailureRemoveFd
        {
            get
            {
                return SYSTEM_FAILURE_REMOVE_FD;
            }
            set
            {
                SYSTEM_FAILURE_REMOVE_FD = value;
            }
        }

        public Int32? ObjectFailureRemoveWd
        {
            get
            {
                return OBJECT_FAILURE_REMOVE_WD;
            }
            set
            {
                OBJECT_FAILURE_REMOVE_WD = value;
            }
        }

        public Int32? ObjectFailureRemoveFd
        {
            get
            {
                return OBJECT_FAILURE_REMOVE_FD;
            }
            set
            {
                OBJECT_FAILURE_REMOVE_FD = value;
            }
        }

        #endregion DB Fields

        #region Navigation Properties

        [DataMember]
        private OpDescr _Descr;
        public OpDescr Descr
        {
            get
            {
                return _Descr;
            }
            set
            {
                _Descr = value;

                // IdDescr is an int, so the descriptor's id is cast to int; null gives 0.
                ID_DESCR = (value == null ? 0 : (int)value.ID_DESCR);
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion Navigation Properties

        #endregion Properties

        #region Constructors

        public OpSla()
        {

        }

        public OpSla(DB_SLA clone)
            : base(clone)
        {

        }

        #endregion Constructors

        #region Methods

        public override String ToString()
        {
            // Prefers the loaded descriptor's Description and falls back to the row's DESCRIPTION
            // when Descr is null; CompareTo sorts by this text.
            if (Descr != null)
            {
                return Descr.Description;
            }
            return DESCRIPTION;
        }

        public static List<OpSla> ConvertList(DB_SLA[] list, IDataProvider dataProvider)
        {
            // Loads Descr by default.
            return ConvertList(list, dataProvider, true);
        }
        public static List<OpSla> ConvertList(DB_SLA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpSla> ret = new List<OpSla>(list.Length);
            foreach (DB_SLA oItem in list)
            {
                OpSla nItem = new OpSla(oItem);
                if (loadNavigationProperties)
                {
                    // Makes one provider call per row, for every row including those whose
                    // ID_DESCR is 0, because the int id is never null.
                    nItem.Descr = dataProvider.GetDescr((long)oItem.ID_DESCR);
                }
                ret.Add(nItem);
            }

            LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        private static void LoadCustomData(ref List<OpSla> list, IDataProvider dataProvider)
        {
        }

        public int CompareTo(object obj)
        {
            if (obj is OpSla)
            {
                // Uses the culture-sensitive string.CompareTo. The result is 0 when the argument
                // is not an OpSla or this item's display text is null.
                return ToString() != null ? ToString().CompareTo((obj as OpSla).ToString()) : 0;
            }
            return 0;
        }
        public bool Equals(OpSla other)
        {
            if (other == null) return false;
            // Matches on IdSla only, ignoring the description and every time value.
            return this.IdSla.Equals(other.IdSla);
        }

        #endregion Methods
    }
}
