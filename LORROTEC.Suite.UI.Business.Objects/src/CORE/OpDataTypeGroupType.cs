/*
 * Wraps a data-type group type row and resolves its optional description. ConvertList wraps each
 * row, then, when asked, fills Descr for the whole list with one batched provider call. Setting
 * Descr writes its id back into ID_DESCR, and types sort by NAME through ToString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpDataTypeGroupType : DB_DATA_TYPE_GROUP_TYPE, IComparable, IOpChangeState
    {
        [DataMember]
        private OpDescr _Descr;

        public new Int32 IdDataTypeGroupType
        {
            get { return ID_DATA_TYPE_GROUP_TYPE; }
            set { ID_DATA_TYPE_GROUP_TYPE = value; }
        }

        public new String Name
        {
            get { return NAME; }
            set { NAME = value; }
        }

        public new Int64? IdDescr
        {
            get { return ID_DESCR; }
            set { ID_DESCR = value; }
        }

        public new OpDescr Descr
        {
            get { return _Descr; }
            // A null description also clears ID_DESCR, keeping the object and its id column in
            // step.
            set { _Descr = value; ID_DESCR = value == null ? (Int64?)null : value.ID_DESCR; }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }


        public OpDataTypeGroupType() { }

        public OpDataTypeGroupType(DB_DATA_TYPE_GROUP_TYPE clone)
            : base(clone) { }

        public override String ToString()
        {
            return this.NAME;
        }

        /// <summary>
        /// Shorthand that always loads the linked description.
        /// </summary>
        public static List<OpDataTypeGroupType> ConvertList(DB_DATA_TYPE_GROUP_TYPE[] db_objects, IDataProvider dataProvider)
        {
            return OpDataTypeGroupType.ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpDataTypeGroupType> ConvertList(DB_DATA_TYPE_GROUP_TYPE[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties)
        {
            List<OpDataTypeGroupType> ret = new List<OpDataTypeGroupType>(db_objects.Length);
            db_objects.ToList().ForEach(
                delegate(DB_DATA_TYPE_GROUP_TYPE db_object)
                {
                    ret.Add(new OpDataTypeGroupType(db_object));
                });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }

            // Runs whether or not navigation properties were loaded; its body here is empty.
            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDataTypeGroupType> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // A single provider call covers the distinct non-null description ids.
                // ToDictionary throws if two returned descriptions share an ID_DESCR.
                Dictionary<Int64, OpDescr> descrs = dataProvider.GetDescr(list.Where(l => l.ID_DESCR != null).Select(l => l.ID_DESCR.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DESCR);

                foreach (var dataTypeGroupTypeItem in list)
                {
                    if (dataTypeGroupTypeItem.ID_DESCR != null)
                    {
                        // If the lookup yields null, the setter also clears this item's ID_DESCR.
                        dataTypeGroupTypeItem.Descr = descrs.TryGetValue(dataTypeGroupTypeItem.ID_DESCR.Value);
                    }
                }
            }

        }

        private static void LoadCustomData(ref List<OpDataTypeGroupType> list, IDataProvider dataProvider)
        { }

        /// <summary>
        /// Orders by NAME with string comparison; a null own name or an object of another type
        /// compares as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDataTypeGroupType)
            {
                return this.ToString() != null ? this.ToString().CompareTo((obj as OpDataTypeGroupType).ToString()) : 0;
            }
            else return 0;
        }
    }
}
