/*
 * Wraps a data format group row (id, name, optional module id) as a UI object that can be
 * compared, looked up by key and described by its name. ConvertList builds one object per row with
 * the copy constructor. LoadNavigationProperties then fetches all referenced modules from the data
 * provider in a single call and attaches each one through the Module setter. Equality, hashing and
 * the reference key use IdDataFormatGroup, while ToString and ordering use NAME through
 * GetDescription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using System.Globalization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary> 
    /// Represents a DataFormatGroup object (Name) for UI manipulation. 
    /// </summary> 
    [Serializable]
    [DataContract]
    public class OpDataFormatGroup : Data.DB.DB_DATA_FORMAT_GROUP, IComparable, IEquatable<OpDataFormatGroup>, IReferenceType, IOpDescription, IOpChangeState
    {
        #region Properties

        /// <summary>
        /// Holds the attached module object. ID_MODULE is the stored key; it follows this field
        /// only when a module is assigned through Module, and setting IdModule directly leaves this
        /// field as it was.
        /// </summary>
        [DataMember]
        private OpModule _Module;

        #endregion //Properties

        #region Public Properities

        /// <summary>
        /// ID_DATA_FORMAT_GROUP
        /// </summary>
        public int IdDataFormatGroup
        {
            get { return ID_DATA_FORMAT_GROUP; }
            set { ID_DATA_FORMAT_GROUP = value; }
        }

        /// <summary>
        /// NAME
        /// </summary>
        public string Name
        {
            get { return NAME; }
            set { NAME = value; }
        }

        /// <summary>
        /// ID_MODULE
        /// </summary>
        public int? IdModule
        {
            get { return ID_MODULE; }
            set { ID_MODULE = value; }
        }

        public OpModule Module
        {
            get
            {
                return _Module;
            }
            set
            {
                _Module = value;
                // Keeps the key in step with the object. Assigning a module whose ID_MODULE is 5
                // sets IdModule to 5, and assigning null clears IdModule.
                ID_MODULE = value == null ? null : new int?(value.ID_MODULE);
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        #endregion //Public Properities

        #region Constructors

        /// <summary>
        /// Creates an blank instance of an OpDataFormatGroup object.
        /// </summary>
        public OpDataFormatGroup()
            : base()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="clone"></param>
        public OpDataFormatGroup(Data.DB.DB_DATA_FORMAT_GROUP clone)
            : base(clone)
        {
        }

        #endregion //Constructors

        #region Public Methods

        /// <summary>
        /// Returns NAME through GetDescription, so a group with no name prints as null.
        /// </summary>
        public override string ToString()
        {
            return GetDescription();
        }

        #region NavigationProperty and CustomData

        #region NavigationProperty

        /// <summary>
        /// A two-argument call resolves to this overload rather than the four-parameter one,
        /// because it needs no default filled in; it loads both navigation properties and custom
        /// data.
        /// </summary>
        public static List<OpDataFormatGroup> ConvertList(Data.DB.DB_DATA_FORMAT_GROUP[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true, true);
        }

        /// <summary>
        /// Convert an array of DB_ objects to a OpUI_ list
        /// </summary>
        /// <param name="db_objects">Array of DB_ objects</param>
        /// <param name="dataProvider">Filled data provider</param>
        /// <param name="loadNavigationProperties"></param>
        /// <param name="loadCustomData"></param>
        /// <returns>Converted list</returns>
        public static List<OpDataFormatGroup> ConvertList(Data.DB.DB_DATA_FORMAT_GROUP[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool loadCustomData = true)
        {
            // db_objects must not be null, because its Length is read first. An empty array yields
            // an empty list, and the loaders then return without calling the provider.
            List<OpDataFormatGroup> ret = new List<OpDataFormatGroup>(db_objects.Length);
            db_objects.ToList().ForEach(db_object => { ret.Add(new OpDataFormatGroup(db_object)); });
            if (loadNavigationProperties) LoadNavigationProperties(ref ret, dataProvider);
            if (loadCustomData) LoadCustomData(ref ret, dataProvider);
            return ret;
        }

        #endregion //NavigationProperty

        #region CustomData

       public static void LoadNavigationProperties(ref List<OpDataFormatGroup> list, IDataProvider dataProvider)
       {
           if (list != null && list.Count > 0)
           {
               // Only non-null module ids are collected, and Distinct sends each one once, so
               // three groups sharing module 5 request [5]. ToDictionary throws if the provider
               // returns two modules with the same ID_MODULE.
               var modDictionary = dataProvider.GetModule((from l in list
                                                                    where l.ID_MODULE != null
                                                                    select l.ID_MODULE.Value).Distinct().ToArray()).ToDictionary(l => l.ID_MODULE);

               foreach (var op in list)
               {
                   if (op.ID_MODULE != null)
                   {
                       // Assignment goes through the Module setter, which also rewrites ID_MODULE
                       // from the lookup result; a null result would clear the stored id.
                       op.Module = modDictionary.TryGetValue(op.ID_MODULE.Value);
                   }

               }
           }
       }

       private static void LoadCustomData(ref List<OpDataFormatGroup> list, IDataProvider dataProvider)
        {
        }


        #endregion //CustomData
        #endregion //NavigationProperty and CustomData

        #region Comparer

        public int CompareTo(object obj)
        {
            if (obj is OpDataFormatGroup)
            {
                // Orders by NAME with the culture-sensitive string.CompareTo. A null own name
                // returns 0, a non-null name sorts after a null one, and objects of other types
                // compare as 0.
                return ToString() != null ? ToString().CompareTo((obj as OpDataFormatGroup).ToString()) : 0;
            }
            return 0;
        }

        public bool Equals(OpDataFormatGroup other)
        {
            // When other is non-null, this test calls Equals(null) once through operator ==. That
            // call stops at the operator's reference check, so the recursion ends after one level
            // and the test yields false.
            if (other == (OpDataFormatGroup)null) return false;
              return IdDataFormatGroup.Equals(other.IdDataFormatGroup);
        }

        /// <summary>
        /// Compares ids directly for OpDataFormatGroup arguments; any other type falls through to
        /// the base class's Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is OpDataFormatGroup)
                return IdDataFormatGroup == ((OpDataFormatGroup)obj).IdDataFormatGroup;
            return base.Equals(obj);
        }

        /// <summary>
        /// Casting to object checks for null references without calling this operator again. Two
        /// nulls are equal, and a null and a non-null value are not.
        /// </summary>
        public static bool operator ==(OpDataFormatGroup left, OpDataFormatGroup right)
        {
            if (((object)left) == null)
                return ((object)right) == null;
            return left.Equals(right);
        }

        public static bool operator !=(OpDataFormatGroup left, OpDataFormatGroup right)
        {
            if (((object)left) == null)
                return ((object)right) != null;
            return !left.Equals(right);
        }

        /// <summary>
        /// Matches Equals: int.GetHashCode returns the id itself. Changing IdDataFormatGroup while
        /// the object is a key in a hashed collection makes it unreachable there.
        /// </summary>
        public override int GetHashCode()
        {
            return this.IdDataFormatGroup.GetHashCode();
        }

        #endregion //Comparer

        #region IReferenceType Members

        /// <summary>
        /// The reference key is the boxed int id, and the reference value is this object itself.
        /// </summary>
        public object GetReferenceKey()
        {
            return this.IdDataFormatGroup;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public Common.Enums.ReferenceType GetReferenceType()
        {
            return Common.Enums.ReferenceType.DATA_FORMAT_GROUP;
        }

        #endregion //IReferenceType Members

        #region IOpDescription Members

        /// <summary>
        /// cultureInfo is ignored, and the description is NAME unchanged. ToString and CompareTo
        /// depend on this.
        /// </summary>
        public string GetDescription(CultureInfo cultureInfo = null)
        {
            return NAME;
        }

        #endregion



        #endregion //Public Methods
    }
}
