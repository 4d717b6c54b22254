/*
 * Wraps a DB_ACTION_DATA_SOURCE row, which pairs an action id with a data source id, as a
 * serializable business object. The Action and DataSource navigation objects have setters that
 * keep the underlying id columns in step. ConvertList wraps each row, optionally fills DataSource
 * for the whole list with one batched provider call, and then runs the custom-data step. Equality,
 * hashing and ordering all depend on IdAction alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB.DW;


namespace LORROTEC.Suite.UI.Business.Objects.DW
{
	[DataContract]
	[Serializable]
    public class OpActionDataSource : DB_ACTION_DATA_SOURCE, IComparable, IEquatable<OpActionDataSource>, IOpChangeState
    { 		
		#region Properties
		#region Properties from Data Interface
	
		public long IdAction
		{
			get { return ID_ACTION; }
			set { ID_ACTION = value; }
		}
	
		public long IdDataSource
		{
			get { return ID_DATA_SOURCE; }
			set { ID_DATA_SOURCE = value; }
		}
	
		#endregion

		[DataMember]
		private CORE.OpAction _Action;
		public CORE.OpAction Action
		{
			get
			{
				return _Action;
			}
			set
			{
				_Action = value;
				// Assigning null writes 0 to ID_ACTION, so clearing the object also clears the
				// stored key.
				ID_ACTION = value == null ? 0 : value.ID_ACTION;
			}
		}

		[DataMember]
		private OpDataSource _DataSource;
		public OpDataSource DataSource 
		{
			get
			{
				return _DataSource;
			}
			set
			{
				_DataSource = value;
				// As with Action, a null assignment resets ID_DATA_SOURCE to 0.
				ID_DATA_SOURCE = value == null ? 0 : value.ID_DATA_SOURCE;
			}
		}	

		[DataMember]
		public OpChangeState OpState { get; set; }
		#endregion


		#region Constructors
		public OpActionDataSource(){ }

		public OpActionDataSource(DB_ACTION_DATA_SOURCE clone) : base(clone) { }
		#endregion

		#region ToString
		public override string ToString()
		{
			return "ActionDataSource [" + IdAction.ToString() + "]";
		}
		#endregion

		#region Converters		
		public static List<OpActionDataSource> ConvertList(DB_ACTION_DATA_SOURCE[] db_objects, IDataProvider dataProvider)
		{
			// Shortcut that always loads navigation properties.
			return ConvertList(db_objects, dataProvider, true);
		}

		public static List<OpActionDataSource> ConvertList(DB_ACTION_DATA_SOURCE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			// The capacity comes from db_objects.Length, so a null array throws here instead of
			// giving an empty list.
			List<OpActionDataSource> ret = new List<OpActionDataSource>(db_objects.Length);

			db_objects.ToList().ForEach(
			delegate(DB_ACTION_DATA_SOURCE db_object){
				ret.Add(new OpActionDataSource(db_object));
			});
            
			if(loadNavigationProperties)
				LoadNavigationProperties(ref ret, dataProvider);

            LoadCustomData(ref ret, dataProvider);
            return ret;
		}
        
        public static void LoadNavigationProperties(ref List<OpActionDataSource> list, IDataProvider dataProvider)
		{
			if(list!=null && list.Count>0)
			{ 			
				// Distinct ids keep the request small: rows with data source ids 5, 5 and 7 ask
				// the provider for [5, 7] once. The result is keyed by ID_DATA_SOURCE, and
				// ToDictionary throws if the provider returns the same id twice.
				Dictionary<long, OpDataSource> dataSource = dataProvider.GetDataSource(list.Select(l => l.ID_DATA_SOURCE).Distinct().ToArray()).ToDictionary(l => l.ID_DATA_SOURCE);

				foreach (var item in list)
				{
					// This goes through the DataSource setter, so ID_DATA_SOURCE is rewritten from
					// the found object, and a null lookup result sets it to 0.
					item.DataSource = dataSource.TryGetValue(item.ID_DATA_SOURCE);
				}
			}								
		}

        private static void LoadCustomData(ref List<OpActionDataSource> list, IDataProvider dataProvider)
        {
        }
        #endregion
        
        #region IComparable
        public int CompareTo(object obj)
        {
            if (obj is OpActionDataSource)
            {
            
                // The comparison is on ToString text, which carries only IdAction, so it is string
                // order: "ActionDataSource [10]" sorts before "ActionDataSource [9]". Any other
                // object type compares as 0.
                if(this.ToString() != null) return this.ToString().CompareTo((obj as OpActionDataSource).ToString());
            }
            return 0;
        }


        #endregion

		#region IEquatable
		public bool Equals(OpActionDataSource other)
        {
            if (other == null) return false;

            // Two links with the same action but different data sources count as equal.
            return (this.IdAction.Equals(other.IdAction));
        }

        /// <summary>
        /// Objects that are not OpActionDataSource fall back to base.Equals.
        /// </summary>
        public override bool Equals(object obj) { if(obj is OpActionDataSource) return this.IdAction == (obj as OpActionDataSource).IdAction;  return base.Equals (obj); }		
        /// <summary>
        /// Casting to object makes the null checks reference comparisons instead of calls back into
        /// this operator.
        /// </summary>
        public static bool operator ==(OpActionDataSource left, OpActionDataSource right) { if (((object)left) == null) return (((object)right) == null); return left.Equals(right); }
        public static bool operator !=(OpActionDataSource left, OpActionDataSource right) { if (((object)left) == null) return (((object)right) != null); return !left.Equals(right); }

        /// <summary>
        /// The hash uses only IdAction, matching Equals, so items with equal IdAction land in the
        /// same hash bucket.
        /// </summary>
        public override int GetHashCode() { return this.IdAction.GetHashCode(); }
        #endregion
    }
}
