/*
 * Wraps a data-type group row and can resolve its group type, reference type, parent group and
 * referenced value. ConvertList first wraps every row. It then optionally fills the three linked
 * objects with one batched provider call per kind. Finally it optionally resolves ReferenceValue
 * into Value. Setting a linked object writes its id back into the row column, and groups sort by
 * NAME through ToString.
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
    public class OpDataTypeGroup : DB_DATA_TYPE_GROUP, IComparable, IOpChangeState
    {
        /// <summary>
        /// The linked objects are filled by LoadNavigationProperties and serialized with the group
        /// as data members.
        /// </summary>
        [DataMember]
        private OpDataTypeGroupType _DataTypeGroupType;

        [DataMember]
        private OpReferenceType _ReferenceType;

        [DataMember]
        private OpDataTypeGroup _ParentGroup;

        public new Int32 IdDataTypeGroup
        {
            get { return ID_DATA_TYPE_GROUP; }
            set { ID_DATA_TYPE_GROUP = value; }
        }

        public new Int32 IdDataTypeGroupType
        {
            get { return ID_DATA_TYPE_GROUP_TYPE; }
            set { ID_DATA_TYPE_GROUP_TYPE = value; }
        }

        public new Int32? IdReferenceType
        {
            get { return ID_REFERENCE_TYPE; }
            set { ID_REFERENCE_TYPE = value; }
        }

        public new Object ReferenceValue
        {
            get { return REFERENCE_VALUE; }
            set { REFERENCE_VALUE = value; }
        }

        public new String Name
        {
            get { return NAME; }
            set { NAME = value; }
        }

        public new Int32? IdParentGroup
        {
            get { return ID_PARENT_GROUP; }
            set { ID_PARENT_GROUP = value; }
        }

        public new OpDataTypeGroupType DataTypeGroupType
        {
            get { return _DataTypeGroupType; }
            // A null group type writes 0 rather than null, because this id column is a
            // non-nullable Int32.
            set { _DataTypeGroupType = value; ID_DATA_TYPE_GROUP_TYPE = value == null ? 0 : value.ID_DATA_TYPE_GROUP_TYPE; }
        }

        public new OpReferenceType ReferenceType
        {
            get { return _ReferenceType; }
            set
            {
                _ReferenceType = value;
                ID_REFERENCE_TYPE = value == null ? (Int32?)null : value.ID_REFERENCE_TYPE;
            }
        }

        public new OpDataTypeGroup ParentGroup
        {
            get { return _ParentGroup; }
            // A null parent clears ID_PARENT_GROUP; a set parent copies its ID_DATA_TYPE_GROUP.
            set { _ParentGroup = value; ID_PARENT_GROUP = value == null ? new Int32?() : value.ID_DATA_TYPE_GROUP; }
        }

        /// <summary>
        /// Starts as the raw ReferenceValue and is replaced by the resolved reference object when
        /// LoadCustomData can resolve it.
        /// </summary>
        [DataMember]
        public Object Value { get; set; }

        /// <summary>
        /// Profile the group belongs to; null for a group shared by every profile.
        /// </summary>
        [DataMember]
        public Int32? IdProfile { get; set; }

        /// <summary>
        /// Profile data entry that links the group to its profile, if any.
        /// </summary>
        [DataMember]
        public OpProfileData ProfileData { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }


        public OpDataTypeGroup() { }

        public OpDataTypeGroup(DB_DATA_TYPE_GROUP clone)
            : base(clone) { }

        public override String ToString()
        {
            return this.NAME;
        }

        /// <summary>
        /// Shorthand that loads both the navigation properties and the custom data.
        /// </summary>
        public static List<OpDataTypeGroup> ConvertList(DB_DATA_TYPE_GROUP[] db_objects, IDataProvider dataProvider)
        {
            return OpDataTypeGroup.ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Navigation runs before custom data. If a reference-type lookup yields null, the setter
        /// clears ID_REFERENCE_TYPE, and LoadCustomData then keeps the raw value.
        /// </summary>
        public static List<OpDataTypeGroup> ConvertList(DB_DATA_TYPE_GROUP[] db_objects, IDataProvider dataProvider, Boolean loadNavigationProperties, Boolean loadCustomData = true)
        {
            List<OpDataTypeGroup> ret = new List<OpDataTypeGroup>(db_objects.Length);
            db_objects.ToList().ForEach(
                delegate(DB_DATA_TYPE_GROUP db_object)
                {
                    ret.Add(new OpDataTypeGroup(db_object));
                });

            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider);
            }

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpDataTypeGroup> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Each kind of linked object is fetched once for the distinct ids in the list, so
                // there are always three calls whatever the list size. ToDictionary throws if the
                // provider returns two items with the same key.
                Dictionary<Int32, OpDataTypeGroupType> dataTypeGroupTypes = dataProvider.GetDataTypeGroupType(list.Select(l => l.ID_DATA_TYPE_GROUP_TYPE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE_GROUP_TYPE);
                Dictionary<Int32, OpReferenceType> referenceTypes = dataProvider.GetReferenceType(list.Where(l => l.ID_REFERENCE_TYPE != null).Select(l => l.ID_REFERENCE_TYPE.Value).Distinct().ToArray()).ToDictionary(l => l.ID_REFERENCE_TYPE);
                Dictionary<Int32, OpDataTypeGroup> parentGroups = dataProvider.GetDataTypeGroup(list.Where(l => l.ID_PARENT_GROUP != null).Select(l => l.ID_PARENT_GROUP.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_TYPE_GROUP);

                foreach (var dataTypeGroupItem in list)
                {
                    // This is assigned for every item; if the lookup yields null, the setter
                    // stores 0 as the group-type id.
                    dataTypeGroupItem.DataTypeGroupType = dataTypeGroupTypes.TryGetValue(dataTypeGroupItem.ID_DATA_TYPE_GROUP_TYPE);

                    if (dataTypeGroupItem.ID_REFERENCE_TYPE != null)
                    {
                        dataTypeGroupItem.ReferenceType = referenceTypes.TryGetValue(dataTypeGroupItem.ID_REFERENCE_TYPE.Value);
                    }

                    if (dataTypeGroupItem.ID_PARENT_GROUP != null)
                    {
                        dataTypeGroupItem.ParentGroup = parentGroups.TryGetValue(dataTypeGroupItem.ID_PARENT_GROUP.Value);
                    }
                }
            }
        }

        private static void LoadCustomData(ref List<OpDataTypeGroup> list, IDataProvider dataProvider)
        {
            foreach (OpDataTypeGroup dataTypeGroup in list)
            {
                // The raw value is set first, so Value is filled even when no reference type is
                // set or resolution fails.
                dataTypeGroup.Value = dataTypeGroup.ReferenceValue;

                if (dataTypeGroup.IdReferenceType != null && dataTypeGroup.ReferenceValue != null)
                {
                    try
                    {
                        // The stored reference-type id is cast straight to the ReferenceType enum.
                        // Any exception is swallowed, and Value keeps the raw ReferenceValue.
                        dataTypeGroup.Value = dataProvider.GetReferenceObject((ReferenceType)dataTypeGroup.IdReferenceType.Value, dataTypeGroup.ReferenceValue, true, true);
                    }
                    catch
                    {
                        //object not defined 
                    }
                }
            }
        }

        /// <summary>
        /// Orders by NAME with string comparison; a null own name or an object of another type
        /// gives 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is OpDataTypeGroup)
            {
                return this.ToString() != null ? this.ToString().CompareTo((obj as OpDataTypeGroup).ToString()) : 0;
            }
            else return 0;
        }
    }
}
