/*
 * Holds one typed value attached to a device connection, identified by its own id, with navigation
 * objects for the connection and data type kept in step with their id fields. Lists are filled in
 * bulk by LoadNavigationProperties, and single objects by AssignReferences, both through an
 * IDataProvider. Identity, hashing and equality all rest on IdDeviceConnectionData, while ordering
 * compares the ToString text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.DW;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
	public class OpDeviceConnectionData : IComparable, IEquatable<OpDeviceConnectionData>, IOpData, IOpChangeState, IOpDataProvider
	{
		#region DB Properties

		[DataMember]
		public long IdDeviceConnectionData { get; set; }
		[DataMember]
		public long IdDeviceConnection { get; set; }
		[DataMember]
		public long IdDataType { get; set; }
		[DataMember]
		public int IndexNbr { get; set; }
		[DataMember]
		public object Value { get; set; }

		[DataMember]
		private OpDeviceConnection _DeviceConnection;
		[DataMember]
		private OpDataType _DataType;

		#endregion DB Properties

		#region Navigation Properties

		public OpDeviceConnection DeviceConnection
		{
			get { return _DeviceConnection; }
			// Assigning a connection also overwrites IdDeviceConnection, and assigning null sets
			// it to 0.
			set { _DeviceConnection = value; IdDeviceConnection = value == null ? 0 : value.IdDeviceConnection; }
		}

		public OpDataType DataType
		{
			get { return _DataType; }
			// Paired like DeviceConnection: IdDataType follows the assigned object, or becomes 0
			// for null.
			set { _DataType = value; IdDataType = value == null ? 0 : value.IdDataType; }
		}
		
		
		public object ReferencedObject { get; set; }

		[DataMember]
		public OpChangeState OpState { get; set; }

		#endregion Navigation Properties

		#region Constructor

		#endregion Constructor

		public override string ToString()
		{
			return "DeviceConnectionData [" + IdDeviceConnectionData.ToString() + "]";
		}

		public static void LoadNavigationProperties(ref List<OpDeviceConnectionData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
			// A null or empty list is left untouched and no provider call is made.
			if (list != null && list.Count > 0)
			{
				// Only distinct ids are requested, so a list with IdDataType 5, 5 and 7 costs one
				// call for [5, 7]. The result is keyed by ID_DATA_TYPE for a lookup per item.
				var dataType = dataProvider.GetDataType(list.Select(l => l.IdDataType).Distinct().ToArray(), false, true, true, autoTransaction, transactionLevel, commandTimeout).ToDictionary(l => l.ID_DATA_TYPE);
				foreach (var item in list)
				{
					// Going through the DataType setter also rewrites IdDataType from the object
					// that is assigned.
					item.DataType = dataType.TryGetValue(item.IdDataType);
				}
			}
		}

		private static void LoadCustomData(ref List<OpDeviceConnectionData> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, int commandTimeout = 0)
		{
		}

		/// <summary>
		/// Ordering is textual on "DeviceConnectionData [id]", so id 10 sorts before id 9 because
		/// '1' comes before '9'. Any other kind of object compares as 0.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is OpDeviceConnectionData)
			{
				if (ToString() != null)
				{
					return ToString().CompareTo((obj as OpDeviceConnectionData).ToString());
				}
				else
				{
					return 0;
				}
			}
			return 0;
		}

		public bool Equals(OpDeviceConnectionData other)
		{
			if (other == null)
			{
				return false;
			}
			// Only the id counts, so two objects that both still carry id 0 are equal.
			return IdDeviceConnectionData.Equals(other.IdDeviceConnectionData);
		}

		public override bool Equals(object obj)
		{
			if (obj is OpDeviceConnectionData)
			{
				return IdDeviceConnectionData == (obj as OpDeviceConnectionData).IdDeviceConnectionData;
			}
			else
			{
				// Objects of other types fall back to reference equality.
				return base.Equals(obj);
			}
		}

		public static bool operator ==(OpDeviceConnectionData left, OpDeviceConnectionData right)
		{
			// The cast to object keeps the null check from recursing into this operator.
			if ((object)left == null)
			{
				return (object)right == null;
			}
			return left.Equals(right);
		}
		public static bool operator !=(OpDeviceConnectionData left, OpDeviceConnectionData right)
		{
			if ((object)left == null)
			{
				return (object)right != null;
			}
			return !left.Equals(right);
		}

		public override int GetHashCode()
		{
			return IdDeviceConnectionData.GetHashCode();
		}

		#region IOpData

		public long IdData
		{
			get
			{
				return IdDeviceConnectionData;
			}
			set
			{
				IdDeviceConnectionData = value;
			}
		}

		public int Index
		{
			get
			{
				return IndexNbr;
			}
			set
			{
				// OpDataUtil.SetNewIndex works out the stored position from the current index, the
				// requested one and this object.
				IndexNbr = OpDataUtil.SetNewIndex(IndexNbr, value, this);
			}
		}

		#endregion IOpData

		#region IOpDataProvider

		/// <summary>
		/// Copies the ids, index, value and change state. Value is the same reference, and
		/// DeviceConnection and DataType stay null until AssignReferences is called on the clone.
		/// </summary>
		public object Clone(IDataProvider dataProvider = null)
		{
			var clone = new OpDeviceConnectionData();
			clone.IdData = IdData;
			clone.IdDeviceConnection = IdDeviceConnection;
			clone.IdDataType = IdDataType;
			// This goes through the Index setter, so SetNewIndex runs against the clone's starting
			// index of 0.
			clone.Index = Index;
			clone.Value = Value;
			clone.OpState = OpState;
			return clone;
		}

		public void AssignReferences(IDataProvider dataProvider)
		{
			// Resolves only the data type; DeviceConnection is not looked up here.
			DataType = dataProvider.GetDataType(IdDataType);
		}

		#endregion IOpDataProvider
	}
}
