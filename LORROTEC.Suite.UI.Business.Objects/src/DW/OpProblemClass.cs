/*
 * Wraps a problem-class database row as a business object whose properties read and write the
 * inherited columns directly. ConvertList builds one wrapper per row. When asked, it then fetches
 * every referenced description in a single provider call and attaches it, so ToString can show the
 * description text in place of the name. Identity (Equals, GetHashCode, == and !=) rests on the id
 * alone, while CompareTo sorts by the display string.
 */
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.DW
{
    [Serializable]
    [DataContract]
    public class OpProblemClass : LORROTEC.Suite.Data.DB.DB_PROBLEM_CLASS, IComparable, IEquatable<OpProblemClass>, IOpChangeState
    {
        public int IdProblemClass
        {
            get { return this.ID_PROBLEM_CLASS; }
            set { this.ID_PROBLEM_CLASS = value; }
        }

        public string Name
        {
            get { return this.NAME; }
            set { this.NAME = value; }
        }

        public long? IdDescr
        {
            get { return this.ID_DESCR; }
            set { this.ID_DESCR = value; }
        }

        [DataMember]
        private OpDescr _Descr = null;
        public OpDescr Descr
        {
            get { return _Descr; }
            set
            {
                _Descr = value;
                // Setting Descr also rewrites ID_DESCR so the key column always matches the
                // attached object, and assigning null clears the key.
                this.ID_DESCR = (value == null) ? null : (long?)value.ID_DESCR;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpProblemClass() : base() { }

        public OpProblemClass(LORROTEC.Suite.Data.DB.DB_PROBLEM_CLASS clone) : base(clone) { }

        public override string ToString()
        {
            // A loaded description takes priority over Name, so sorting by CompareTo follows the
            // description text whenever one is attached.
            if (this.Descr != null)
                return this.Descr.Description;
            else
                return this.Name;
        }

        public static List<OpProblemClass> ConvertList(LORROTEC.Suite.Data.DB.DB_PROBLEM_CLASS[] db_objects, IDataProvider dataProvider)
        {
            return ConvertList(db_objects, dataProvider, true);
        }

        public static List<OpProblemClass> ConvertList(LORROTEC.Suite.Data.DB.DB_PROBLEM_CLASS[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            List<OpProblemClass> ret = new List<OpProblemClass>(db_objects.Length);

            db_objects.ToList().ForEach(delegate(LORROTEC.Suite.Data.DB.DB_PROBLEM_CLASS db_object)
            {
                ret.Add(new OpProblemClass(db_object));
            });

            // When navigation loading is skipped, Descr stays null and ToString falls back to
            // Name.
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);

            LoadCustomData(ref ret, dataProvider);

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpProblemClass> list, IDataProvider dataProvider)
        {
            if ((list != null) && (list.Count > 0))
            {
                // select all necessary objects from the db to read navigation objects
                Dictionary<long, OpDescr> descrDict = dataProvider.GetDescr(list.Where(l => l.ID_DESCR.HasValue).Select(l => l.ID_DESCR.Value).Distinct().ToArray()).ToDictionary(l => l.ID_DESCR);
                list.ForEach(delegate(OpProblemClass l)
                {
                    if (l.ID_DESCR.HasValue)
                        l.Descr = descrDict.TryGetValue<long, OpDescr>(l.ID_DESCR.Value);
                });
            }
        }

        static void LoadCustomData(ref List<OpProblemClass> list, IDataProvider dataProvider)
        {
        }

        #region Interfaces

        public int CompareTo(object obj)
        {
            // Any object that is not an OpProblemClass compares as 0, as does a null display
            // string.
            if (obj is OpProblemClass)
            {
                if (this.ToString() != null)
                    return this.ToString().CompareTo((obj as OpProblemClass).ToString());
                else
                    return 0;
            }

            return 0;
        }

        public bool Equals(OpProblemClass other)
        {
            if (other == null)
                return false;

            // Two instances with the same IdProblemClass are equal even if their names differ, and
            // GetHashCode uses the same id so dictionaries and sets stay consistent with this.
            return this.IdProblemClass.Equals(other.IdProblemClass);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpProblemClass)
                return this.IdProblemClass == (obj as OpProblemClass).IdProblemClass;
            else
                return base.Equals(obj);
        }

        public static bool operator ==(OpProblemClass left, OpProblemClass right)
        {
            // The cast to object avoids calling this operator recursively, and two nulls count as
            // equal.
            if (((object)left) == null)
                return (((object)right) == null);

            return left.Equals(right);
        }

        public static bool operator !=(OpProblemClass left, OpProblemClass right)
        {
            if (((object)left) == null)
                return (((object)right) != null);

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return this.IdProblemClass.GetHashCode();
        }

        #endregion
    }
}
