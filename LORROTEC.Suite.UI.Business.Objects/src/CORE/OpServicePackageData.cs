/*
 * Wraps one typed value row that belongs to a service package, with optional Min and Max bounds
 * and an index, and links it to its data type and owning package. ConvertList builds the objects,
 * and LoadNavigationProperties attaches their data types in one batched lookup. AssignReferences
 * does the same lookup for a single object. Through the IOpData members the row is addressed by
 * IdData and Index and can be copied with Clone, and equality and hashing use
 * IdServicePackageData.
 */
using System;
using System.Collections.Generic;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	/// <summary>
	/// Represents the OPService Service Package data
	/// </summary>
	[Serializable]
	[DataContract]
	public class OpServicePackageData : DB_SERVICE_PACKAGE_DATA, IComparable, IEquatable<OpServicePackageData>, IOpData
		, IOpChangeState, IOpDataProvider
	{
		#region DB_TABLE
		#region Getter / Setter

		/// <summary>
		/// ID_SERVICE_PACKAGE_DATA
		/// </summary>
		public long IdServicePackageData
		{
			get { return this.ID_SERVICE_PACKAGE_DATA; }
			set { this.ID_SERVICE_PACKAGE_DATA = value; }
		}
		/// <summary>
		/// ID_SERVICE_PACKAGE
		/// </summary>
		public long IdServicePackage
		{
			get { return this.ID_SERVICE_PACKAGE; }
			set { this.ID_SERVICE_PACKAGE = value; }
		}
		/// <summary>
		/// ID_DATA_TYPE
		/// </summary>
		public long IdDataType
		{
			get { return this.ID_DATA_TYPE; }
			set { this.ID_DATA_TYPE = value; }
		}
		/// <summary>
		/// INDEX_NBR
		/// </summary>
		public int IndexNbr
		{
			get { return this.INDEX_NBR; }
			set { this.INDEX_NBR = value; }
		}
		/// <summary>
		/// MIN
		/// </summary>
		public int? Min
		{
			get { return this.MIN; }
			set { this.MIN = value; }
		}
		/// <summary>
		/// MAX
		/// </summary>
		public int? Max
		{
			get { return this.MAX; }
			set { this.MAX = value; }
		}
		/// <summary>
		/// VALUE
		/// </summary>
		public object Value
		{
			get { return this.VALUE; }
			set { this.VALUE = value; }
		}

		#endregion
		#endregion

		#region References
		#region Member variables

		/// <summary>
		/// Reference objects kept beside their id columns; set them through ServicePackage and
		/// DataType so the ids follow.
		/// </summary>
		[DataMember]
		private OpServicePackage _ServicePackage;
		[DataMember]
		private OpDataType _DataType;

		#endregion

        /// <summary>
        /// ID_SERVICE_PACKAGE
        /// </summary>
        public OpServicePackage ServicePackage
        {
            get { return this._ServicePackage; }
            set
            {
                this._ServicePackage = value;
                // A null package writes 0 into ID_SERVICE_PACKAGE.
                this.ID_SERVICE_PACKAGE = (value == null ? 0 : value.ID_SERVICE_PACKAGE);
            }
        }
        /// <summary>
        /// ID_DATA_TYPE
        /// </summary>
        public OpDataType DataType
        {
            get { return this._DataType; }
            set
            {
                this._DataType = value;
                // A null data type writes 0 into ID_DATA_TYPE.
                this.ID_DATA_TYPE = (value == null ? 0 : value.ID_DATA_TYPE);
            }
        }

		#endregion

		#region Public

		[DataMember]
		public OpChangeState OpState
		{
			get;
			set;
		}

		/// <summary>
		/// Holder for an associated object; Clone does not copy it.
		/// </summary>
		public object ReferencedObject { get; set; }

		#endregion

		#region Constructors

		public OpServicePackageData()
			: base()
		{
		}

		/// <summary>
		/// Copies the row columns through the base constructor; the reference objects and OpState
		/// are not set here.
		/// </summary>
		public OpServicePackageData(DB_SERVICE_PACKAGE_DATA clone)
		: base(clone)
		{
		}
		#endregion

		public override string ToString()
		{
			return "ServicePackageData [" + this.IdServicePackageData.ToString() + "]";
		}

		#region Convert

		/// <summary>
		/// This Method converts an array of database objects into a list of business objects
		/// </summary>
		/// <param name="db_objects">Array of Database Objects</param>
		/// <returns>List of business objects</returns>
		public static List<OpServicePackageData> ConvertList(DB_SERVICE_PACKAGE_DATA[] db_objects, IDataProvider dataProvider)
		{
			// Shorthand that always loads navigation properties, with no automatic transaction, at
			// ReadUncommitted isolation and with a command timeout of 0.
			return ConvertList(db_objects, dataProvider, true, false, System.Data.IsolationLevel.ReadUncommitted, 0);
		}

		/// <summary>
		/// This Method converts an array of database objects into a list of business objects
		/// </summary>
		/// <param name="db_objects">Array of Database Objects</param>
        /// <returns>List of business objects</returns>
        public static List<OpServicePackageData> ConvertList(DB_SERVICE_PACKAGE_DATA[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			List<OpServicePackageData> ret = new List<OpServicePackageData>(db_objects.Length);
			db_objects.ToList().ForEach(delegate(DB_SERVICE_PACKAGE_DATA db_object)
			{
				ret.Add(new OpServicePackageData(db_object));
			});

			if (loadNavigationProperties != false)
			{
				LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
			}

			// Runs whether or not navigation properties were requested.
			LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

			return ret;
		}

		/// <summary>
		/// This Method converts a list of unfilled Objects into a
		/// list of objects with complete navigation properties
		/// </summary>
		/// <param name="list">the list to be filled with related objects</param>
		/// <param name="dataProvider">data provider used to fill the objects (DB, SERVICE, ...)</param>
		public static void LoadNavigationProperties(ref List<OpServicePackageData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			if (list != null && list.Count > 0)
			{
				// IdDataType
				Dictionary<long, OpDataType> dictDataType = dataProvider.GetDataType(list.Select(l => l.ID_DATA_TYPE).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);

				// Data types were fetched once for the distinct ids in the list; each item is then
				// linked through DataType, which also rewrites ID_DATA_TYPE from the object found.
				foreach (OpServicePackageData item in list)
				{
					item.DataType = dictDataType.TryGetValue(item.ID_DATA_TYPE);
				}
			}
		}

		private static void LoadCustomData(ref List<OpServicePackageData> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
		}
		#endregion

		#region Compare, Equals

		/// <summary>
		/// Orders by ToString text, so ids compare as strings: id 100 sorts before id 20. An object
		/// of another type compares as equal (0).
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is OpServicePackageData)
			{
				return ToString().CompareTo((obj as OpServicePackageData).ToString());
			}
			else
			{
				return 0;
			}

		}

		/// <summary>
		/// Equal when IdServicePackageData matches, whatever the value, bounds or index are; a null
		/// other is never equal.
		/// </summary>
		public bool Equals(OpServicePackageData other)
		{
			if ((Object)other == null)
			{
				return false;
			}
			return (IdServicePackageData.Equals(other.IdServicePackageData));
		}


		public override bool Equals(Object obj)
		{
			if (obj is OpServicePackageData)
			{
				return IdServicePackageData == ((OpServicePackageData)obj).IdServicePackageData;
			}
			else
			{
				return base.Equals(obj);
			}
		}

        public static bool operator ==(OpServicePackageData left, OpServicePackageData right)
        {
#pragma warning disable CS0253 // Possible unintended reference comparison; right hand side needs cast
            // Casting to object makes the null test a reference check rather than a recursive call
            // into this operator; two nulls are equal, and null never equals an instance.
            if ((object)left == null)
            {
                return (object)right == null;
            }
            return left.Equals(right);
#pragma warning restore CS0253 // Possible unintended reference comparison; right hand side needs cast
        }

        public static bool operator !=(OpServicePackageData left, OpServicePackageData right)
		{
			if ((Object)left == null)
			{
				return !((Object)right == null);
			}
			return !left.Equals(right);
		}


		public override int GetHashCode()
		{
			// Uses the same id as Equals, so equal entries share a hash code.
			return IdServicePackageData.GetHashCode();
		}

		#endregion

		#region IData Member
        /// <summary>
        /// IdData is the IOpData name for IdServicePackageData; both read and write the same
        /// column.
        /// </summary>
        public long IdData { get { return this.IdServicePackageData; } set { this.IdServicePackageData = value; } }
		public int Index 
		{
			get { return INDEX_NBR; }
			// The stored index is whatever OpDataUtil.SetNewIndex returns for the old index, the
			// requested value and this entry, not the requested value as given.
			set { INDEX_NBR = OpDataUtil.SetNewIndex<OpServicePackageData>(INDEX_NBR, value, this); }
		}
		public object Clone(IDataProvider dataProvider = null)
		{
			OpServicePackageData ret = new OpServicePackageData();

            // Copies the column values into a new entry; ServicePackage, DataType and
            // ReferencedObject are not copied, and IdData keeps the source id, so the copy is
            // Equals to the source.
            ret.IdData = this.IdData;
			ret.IdServicePackage = this.IdServicePackage;
			ret.IdDataType = this.IdDataType;
            // Goes through the Index setter, so the copy's index is also passed through
            // OpDataUtil.SetNewIndex.
            ret.Index = this.Index;
			ret.Value = this.Value;
			ret.Min = this.Min;
			ret.Max = this.Max;
			// With a provider, the copy is replaced by the new object that ConvertList builds from
			// it with its data type loaded; without one, DataType stays null.
			if(dataProvider != null)
				ret =  ConvertList(new DB_SERVICE_PACKAGE_DATA[] { ret }, dataProvider)[0];

			// Set after the conversion, so the returned object carries the source's change state
			// whichever path produced it.
			ret.OpState = this.OpState;

			return ret;
		}
		#endregion

		public void AssignReferences(IDataProvider dataProvider)
		{
			// Single lookup by the current ID_DATA_TYPE; because the setter copies the id back
			// from the result, a null from the provider leaves ID_DATA_TYPE at 0.
			this.DataType = dataProvider.GetDataType(ID_DATA_TYPE);
		}
	}
}
