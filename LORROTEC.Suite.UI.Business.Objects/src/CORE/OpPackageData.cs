/*
 * Wraps a DB_PACKAGE_DATA row as a business object whose properties read and write the inherited
 * columns, and whose DataType and Package navigation properties rewrite their foreign keys when
 * assigned. ConvertList turns an array of rows into objects marked Loaded and can resolve DataType
 * for each row through the IDataProvider; AssignReferences does the same for one object. Clone
 * rebuilds a copy through the property setters. Given a provider, Clone also runs the copy through
 * ConvertList and then puts back the source's OpState. Equality and hashing use IdPackageData
 * alone, while ordering compares ToString text.
 */
using System;
using System.Runtime.Serialization;
using LORROTEC.Suite.Data.DB;
using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	/// <summary>
	/// Package Data object
	/// From table: CORE.PACKAGE_DATA
	/// </summary>
	[Serializable, DataContract]
	public class OpPackageData : DB_PACKAGE_DATA, IOpData, IOpChangeState, IOpDataProvider, IComparable, IEquatable<OpPackageData>
	{

		#region PUBLIC FIELDS

		/// <summary>
		/// Holds the object behind IdPackage; ConvertList and AssignReferences leave it unset, so
		/// it is filled only by direct assignment.
		/// </summary>
		[DataMember] private OpPackage _Package;
		[DataMember] private OpDataType _DataType;

		#endregion PUBLIC FIELDS

		#region PUBLIC OVERRIDE SETTERS SYSTEM

		/// <summary>
		/// Primary Key for [OpPackageData]
		/// </summary>        
		public long IdPackageData
		{
			get { return base.ID_PACKAGE_DATA; }
			set { base.ID_PACKAGE_DATA = value; }
		}
		/// <summary>
		/// Foreign key for ID_PACKAGE of type [PACKAGE]
		/// </summary>        
		public int IdPackage
		{
			get { return base.ID_PACKAGE; }
			set { base.ID_PACKAGE = value; }
		}
		/// <summary>
		/// Foreign key for ID_DATA_TYPE of type [DATA_TYPE]
		/// </summary>        
		public long IdDataType
		{
			get { return base.ID_DATA_TYPE; }
			set { base.ID_DATA_TYPE = value; }
		}
		public int Index
		{
			get { return base.INDEX_NBR; }
			// Stores what OpDataUtil.SetNewIndex returns for the old index, the requested one and
			// this object, not the assigned value directly; Clone passes through this setter too.
			set { base.INDEX_NBR = OpDataUtil.SetNewIndex<OpPackageData>(base.INDEX_NBR, value, this); }
		}
		public object Value
		{
			get { return base.VALUE; }
			set { base.VALUE = OpDataUtil.SetNewValue<object, OpPackageData>(base.VALUE, value, this); }
		}

		#endregion PUBLIC OVERRIDE SETTERS SYSTEM

		#region PUBLIC NAVIGATION & SHORTCUTS

		/// <summary>
		/// Foreign key for IdPackage Referenced by [PACKAGE] as Package
		/// </summary>
		public OpPackage Package
		{
			get { return this._Package; }
			// Assigning null sets ID_PACKAGE to 0, so clearing the navigation object also clears
			// its key.
			set { this._Package = value; base.ID_PACKAGE = value == null ? 0 : value.ID_PACKAGE; }
		}

		/// <summary>
		/// Foreign key for IdDataType Referenced by [DATA_TYPE] as DataType
		/// </summary>
		public OpDataType DataType
		{
			get { return this._DataType; }
			set { this._DataType = value; base.ID_DATA_TYPE = value == null ? 0 : value.ID_DATA_TYPE; }
		}

		/// <summary>
		/// Alias for IdPackageData
		/// </summary>
		public long IdData
		{
			get { return this.IdPackageData; }
			set { this.IdPackageData = value; }
		}

		#endregion PUBLIC NAVIGATION & SHORTCUTS

		#region OpState

		/// <summary>
		/// LazyLoaded, Changed or New
		/// </summary>
		[DataMember]
		public OpChangeState OpState { get; set; }

		#endregion OpState

		#region OTHER PROPERTIES

		public object ReferencedObject { get; set; }

		#endregion OTHER PROPERTIES

		#region CONSTRUCTORS

		public OpPackageData()
		{
			this.OpState = OpChangeState.New;
		}
		/// <summary>
		/// Copying from a row marks the object Loaded, while the parameterless constructor marks it
		/// New; Clone and ConvertList rely on this split.
		/// </summary>
		public OpPackageData(DB_PACKAGE_DATA clone)
			: base(clone)
		{
			this.OpState = OpChangeState.Loaded;
		}

		#endregion CONSTRUCTORS

		#region METHODS

		public override string ToString()
		{
			return "PackageData" + " [" + this.IdPackageData + "]";
		}

		#endregion METHODS

		#region STATIC METHODS

		public static List<OpPackageData> ConvertList(DB_PACKAGE_DATA[] list, IDataProvider dataProvider)
		{
			return ConvertList(list, dataProvider, true);
		}
		public static List<OpPackageData> ConvertList(DB_PACKAGE_DATA[] list, IDataProvider dataProvider, bool loadNavigationProperties)
		{
			// list must not be null; an empty array yields an empty list.
			List<OpPackageData> objList = new List<OpPackageData>(list.Length);
			foreach (DB_PACKAGE_DATA dbObj in list)
			{
				OpPackageData opObj = new OpPackageData(dbObj);
				if (loadNavigationProperties)
				{
					// Makes one GetDataType call per row; because the setter copies the key back
					// from the returned object, a null result would set ID_DATA_TYPE to 0.
					opObj.DataType = dataProvider.GetDataType(dbObj.ID_DATA_TYPE);
				}
				objList.Add(opObj);
			}
			LoadCustomData(ref objList, dataProvider);
			return objList;
		}
		private static void LoadCustomData(ref List<OpPackageData> list, IDataProvider dataProvider)
		{
		}

		#endregion STATIC METHODS

		#region IOpDataProvider

		public void AssignReferences(IDataProvider dataProvider)
		{
			this.DataType = dataProvider.GetDataType(this.ID_DATA_TYPE);
		}

		#endregion IOpDataProvider

		#region ICloneable

		public object Clone(IDataProvider dataProvider)
		{
			OpPackageData c = new OpPackageData();
			c.IdData = this.IdData;
			c.IdPackage = this.IdPackage;
			c.IdDataType = this.IdDataType;
			c.Index = this.Index;
			c.Value = this.Value;

			if (dataProvider != null)
			{
				// ConvertList's copy constructor creates a second object marked Loaded and
				// resolves its DataType, which is why the state is reassigned afterwards.
				c = OpPackageData.ConvertList(new DB_PACKAGE_DATA[] { c }, dataProvider)[0];
			}

			c.OpState = this.OpState;

			return c;
		}

		#endregion ICloneable

		#region IComparable

		public int CompareTo(object obj)
		{
			// Orders by ToString text, so "PackageData [12]" sorts before "PackageData [9]"
			// because "1" precedes "9"; any object of another type compares as 0.
			if (obj is OpPackageData)
			{
				if (this.ToString() != null)
					return this.ToString().CompareTo((obj as OpPackageData).ToString());
				else
					return 0;
			}
			return 0;
		}

		#endregion IComparable

		#region IEquatable

		/// <summary>
		/// CORE.PACKAGE_DATA
		/// </summary>
		public bool Equals(OpPackageData other)
		{
			// other == null goes through the overloaded operator, which for a non-null other calls
			// other.Equals(null) once and ends at its reference check, returning false without
			// looping.
			if (other == null)
			{
				return false;
			}
			// Two unsaved objects, both with IdPackageData 0, count as equal.
			return (this.IdPackageData.Equals(other.IdPackageData));
		}

		public override bool Equals(object obj)
		{
			if (obj is OpPackageData)
			{
				return this.IdData == ((OpPackageData)obj).IdData;
			}
			return base.Equals(obj);
		}
		public static bool operator ==(OpPackageData left, OpPackageData right)
		{
			if (object.ReferenceEquals(left, null))
			{
				return (object.ReferenceEquals(right, null));
			}

			return left.Equals(right);
		}
		public static bool operator !=(OpPackageData left, OpPackageData right)
		{
			if (object.ReferenceEquals(left, null))
			{
				return (!object.ReferenceEquals(right, null));
			}

			return !left.Equals(right);
		}
		public override int GetHashCode()
		{
			return this.IdData.GetHashCode();
		}

		#endregion IEquatable
	}
}
