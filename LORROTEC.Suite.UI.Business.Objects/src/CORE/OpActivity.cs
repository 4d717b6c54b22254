/*
 * Wraps a DB_ACTIVITY row and adds fields of its own: a module ID, a reference value, a deny flag,
 * and role and operator activity IDs. Column-backed properties set OpState to Modified only when
 * the value actually changes. Constructors start the object as New or Loaded. ConvertList wraps
 * rows and resolves descriptions and reference types in batched provider calls. Copy and Clone
 * duplicate an activity, and Clone can re-run ConvertList to reload navigation objects. Equality
 * and hashing rest on a string built from the ID, reference type, reference value, deny flag and
 * role and operator IDs, not on the name or description. The display text comes from the
 * description when one is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    [Serializable]
    [DataContract]
    public class OpActivity : DB_ACTIVITY, IComparable, IEquatable<OpActivity>, IOpChangeState, IReferenceType, IOpDescription
    {
        #region properties

        [XmlIgnore()]
        public Int32 IdActivity 
        { 
            get { return this.ID_ACTIVITY;  } 
            // Changing the ID marks the object Modified; assigning the current value leaves
            // OpState as it is. The setters of Name, IdDescr and IdReferenceType follow the same
            // rule.
            set { if(this.ID_ACTIVITY!=value) { this.ID_ACTIVITY = value; OpState = OpChangeState.Modified; } } 
        }
        
        [XmlIgnore()]
        public String Name 
        { 
            get { return this.NAME; } 
            set { if(this.NAME != value) { this.NAME = value; OpState = OpChangeState.Modified; } } 
        }
        
        [XmlIgnore()]
        public Int64? IdDescr 
        { 
            get { return this.ID_DESCR; }
            set { if (this.ID_DESCR != value) { this.ID_DESCR = value; OpState = OpChangeState.Modified; } }
        }


        [DataMember()]
        [XmlIgnore()]
        private OpDescr _Descr = null;
        public OpDescr Descr 
        { 
            get { return _Descr; }
            set 
            {
                // Writes ID_DESCR directly rather than through IdDescr, so attaching or clearing a
                // description never marks the object Modified.
                _Descr = value;
                this.ID_DESCR = value == null ? (Int64?)null : value.ID_DESCR;
            }
        }

        [XmlIgnore()]
        public Int32? IdReferenceType 
        { 
            get { return this.ID_REFERENCE_TYPE; }
            set { if (this.ID_REFERENCE_TYPE != value) { this.ID_REFERENCE_TYPE = value; OpState = OpChangeState.Modified; } }
        }
        
        [DataMember()]
        [XmlIgnore()]
        private OpReferenceType _ReferenceType = null;
        public OpReferenceType ReferenceType 
        { 
            get { return _ReferenceType; }
            set 
            {
                _ReferenceType = value;
                // Unlike Descr, this goes through the IdReferenceType property. Attaching a
                // reference type whose ID differs from the current one marks the object Modified;
                // one with the same ID leaves OpState alone.
                this.IdReferenceType = value == null ? (Int32?)null : value.IdReferenceType; 
            }
        }

        /// <summary>
        /// These fields are auto-properties of this class rather than forwards to DB_ACTIVITY
        /// columns, and the OpActivity(DB_ACTIVITY) constructor does not set them.
        /// </summary>
        [DataMember()]
        [XmlIgnore()]
        public Int32? IdModule { get; set; }

        [DataMember()]
        [XmlIgnore()]
        public OpChangeState OpState { get; set; }

        [DataMember()]
        [XmlIgnore()]
        public object ReferenceValue { get; set; }

        [DataMember()]
        [XmlIgnore()]
        public bool Deny { get; set; }

        /// <summary>
        /// Inverse view of Deny with no storage of its own: setting Allow to true stores Deny as
        /// false.
        /// </summary>
        [XmlIgnore()]
        public bool Allow { get { return !Deny; } set { Deny = !value; } }

        [DataMember()]
        public Int64? IdRoleActivity { get; set; }

        [DataMember()]
        public Int64? IdOperatorActivity { get; set; }

        #endregion

        #region constructors

        public OpActivity()
            : base()
        {
            this.OpState = OpChangeState.New;
        }

        public OpActivity(DB_ACTIVITY clone)
            : base(clone) 
        {
            this.OpState = OpChangeState.Loaded;
        }

        #endregion

        public override string ToString()
        {
            // Uses the description text and falls back to NAME, so CompareTo sorts by description
            // where one is attached.
            return this.GetDescription();
        }

        public static List<OpActivity> ConvertList(DB_ACTIVITY[] list, IDataProvider dataProvider)
        {
            return ConvertList(list, dataProvider, loadNavigationProperties: true);
        }
        
        public static List<OpActivity> ConvertList(DB_ACTIVITY[] list, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // Sized to the input; a null array throws here when Length is read.
            List<OpActivity> ret = new List<OpActivity>(list.Length);
            list.ToList().ForEach(delegate(DB_ACTIVITY db_object) { ret.Add(new OpActivity(db_object)); });

            // load the navigation properties
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider);
            }
            
            // load custom data
            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpActivity> list, IDataProvider dataProvider)
        {
            // A null or empty list is left as it is and the provider is not called.
            if (list != null && list.Count > 0)
            {

                // Description IDs and reference type IDs are each collected as distinct non-null
                // values and fetched in one call apiece. A duplicate key in either result makes
                // ToDictionary throw.
                var DESCR_IDs = (from l in list where l.ID_DESCR.HasValue select l.ID_DESCR.Value).Distinct().ToArray();

                var DESCR = dataProvider.GetDescr(DESCR_IDs).ToDictionary(l => l.ID_DESCR);
                var REFERENCE_TYPE = dataProvider.GetReferenceType((from l in list where l.ID_REFERENCE_TYPE.HasValue select l.ID_REFERENCE_TYPE.Value).Distinct().ToArray()).ToDictionary(l => l.ID_REFERENCE_TYPE);

                // load navigation properties into all the objects
                foreach (var v in list)
                {
                    // A row without the matching ID keeps its current navigation object.
                    if (v.ID_DESCR.HasValue) { v.Descr = DESCR.TryGetValue(v.ID_DESCR.Value); }
                    if (v.ID_REFERENCE_TYPE.HasValue) { v.ReferenceType = REFERENCE_TYPE.TryGetValue(v.ID_REFERENCE_TYPE.Value); }
                }
            }
        }

        /// <summary>
        /// Called by ConvertList after navigation loading; its body is empty, so it leaves the list
        /// unchanged.
        /// </summary>
        private static void LoadCustomData(ref List<OpActivity> list, IDataProvider dataProvider)
        {

        }

        public void Copy(OpActivity toCopy, bool includeNavigationProperties, bool includeCustomProperties, bool includeDataList, bool includeDynamicValues)
        {
            // A null source leaves this object untouched.
            if (toCopy != null)
            {
                if (includeNavigationProperties)
                {
                    // Only ReferenceType is deep-copied, into a new OpReferenceType; Descr is not
                    // copied by this method.
                    if (toCopy.ReferenceType != null)
                    {
                        this.ReferenceType = new OpReferenceType();
                        this.ReferenceType.Copy(toCopy.ReferenceType, includeNavigationProperties, includeCustomProperties, includeDataList, includeDynamicValues);
                    }
                }

                if (includeCustomProperties)
                {
                    // Plain assignments, so a reference-type ReferenceValue is shared with the
                    // source rather than duplicated.
                    this.IdModule = toCopy.IdModule;
                    this.Deny = toCopy.Deny;
                    this.IdRoleActivity = toCopy.IdRoleActivity;
                    this.IdOperatorActivity = toCopy.IdOperatorActivity;
                    this.ReferenceValue = toCopy.ReferenceValue;
                }

                // Values are read first and then set through the change-tracking properties. These
                // setters can switch OpState to Modified, and IdReferenceType overwrites the ID
                // that the copied ReferenceType has just set.
                Int32 ID_ACTIVITY_ = toCopy.IdActivity;
                String NAME_ = toCopy.Name;
                Int64? ID_DESCR_ = toCopy.IdDescr;
                Int32? ID_REFERENCE_TYPE_ = toCopy.IdReferenceType;
                LORROTEC.Suite.UI.Business.Objects.OpChangeState OpState_ = toCopy.OpState;

                this.IdActivity = ID_ACTIVITY_;
                this.Name = NAME_;
                this.IdDescr = ID_DESCR_;
                this.IdReferenceType = ID_REFERENCE_TYPE_;
                // Set last, so the copy ends with the source's state whatever the setters above
                // did.
                this.OpState = OpState_;

            }
        }

        public OpActivity Clone(IDataProvider dataProvider)
        {
            // Starts as New. The setters below mark it Modified whenever a copied value differs
            // from the fresh object's value.
            OpActivity newObj = new OpActivity();
            newObj.IdActivity = this.IdActivity;
            newObj.Name = this.Name;
            newObj.IdDescr = this.IdDescr;
            newObj.IdReferenceType = this.IdReferenceType;
            // IdModule, IdRoleActivity and IdOperatorActivity are not copied and stay null on the
            // clone.
            newObj.ReferenceValue = this.ReferenceValue;
            newObj.Deny = this.Deny;

            if (dataProvider != null)
            {
                // Re-wraps the clone as its DB_ACTIVITY part so that Descr and ReferenceType are
                // loaded, and the result starts as Loaded. The row constructor does not set the
                // added fields, so ReferenceValue and Deny are carried over by hand.
                OpActivity converted = ConvertList(new DB_ACTIVITY[] { newObj }, dataProvider)[0];
                converted.ReferenceValue = newObj.ReferenceValue;
                converted.Deny = newObj.Deny;
                newObj = converted;
            }

            return newObj;
        }

        #region IComparable Members

        public int CompareTo(Object obj)
        {
            if (obj is OpActivity)
            {
                // Orders by ToString, which is the description or name; a null own text or an
                // argument of another type gives 0.
                return (ToString() == null ? 0 : ToString().CompareTo((obj as OpActivity).ToString()));
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region IEquatable<OpActivity> Members

        public bool Equals(OpActivity other)
        {
            if ((object)other != null)
            {
                // Equality is decided by comparing the GetHashCode values below, so Name and
                // IdDescr play no part.
                return this.GetHashCode().Equals(other.GetHashCode());
            }
            else
            {
                return false;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is OpActivity)
            {
                return this.GetHashCode() == ((OpActivity)obj).GetHashCode();
            }
            else
            {
                // Objects of other types fall back to the base row's equality.
                return base.Equals(obj);
            }
        }

        public static bool operator ==(OpActivity left, OpActivity right)
        {
            // Handles a null left operand here, because calling Equals on it would throw.
            if (object.ReferenceEquals(left, null))
            {
                return object.ReferenceEquals(right, null);
            }
            else
            {
                return left.Equals(right);
            }
        }

        public static bool operator !=(OpActivity left, OpActivity right)
        {
            if (object.ReferenceEquals(left, null))
            {
                return !object.ReferenceEquals(right, null);
            }
            else
            {
                return !left.Equals(right);
            }
        }

        public override int GetHashCode()
        {
            // Builds a dot-separated key in which nulls format as empty. For example, IdActivity
            // 7, no reference type, ReferenceValue 3, Deny false, role activity 12 and no operator
            // activity give ".7..3.False.12..". ReferenceValue contributes through its ToString
            // text.
            return String.Format(".{0}.{1}.{2}.{3}.{4}.{5}.", IdActivity, IdReferenceType, ReferenceValue, Deny, IdRoleActivity, IdOperatorActivity).GetHashCode();
        }

        #endregion

        #region IReferenceType Members

        public object GetReferenceKey()
        {
            // The activity ID serves as the reference key, and GetReferenceValue returns the
            // object itself as the value.
            return this.IdActivity;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public LORROTEC.Suite.Common.Enums.ReferenceType GetReferenceType()
        {
            return LORROTEC.Suite.Common.Enums.ReferenceType.OpActivity;
        }

        #endregion

        #region IOpDescription Members

        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            // cultureInfo is not used: the text is Descr.Description when a description is
            // attached, otherwise NAME.
            return this.Descr != null ? this.Descr.Description : this.NAME;
        }

        #endregion
    }
}
