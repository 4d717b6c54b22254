/*
 * Carries one consumer transaction row as public fields that the data contract serializes, plus a
 * copy constructor for duplicating it. Every field carries [DataMember], so the whole row crosses
 * a serializer boundary. A field added later needs that attribute and its own line in the copy
 * constructor; without them it is dropped when serialized or left at its default in copies.
 */
using System;
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.CORE 
{
	[Serializable()]
	[DataContract()]
	public class DB_CONSUMER_TRANSACTION
	{
		//
		// Members
		//
		/// <summary>
		/// Members
		/// </summary>
		[DataMember()]
		public Int64 ID_CONSUMER_TRANSACTION;

		[DataMember()]
		public int ID_CONSUMER;

		/// <summary>
		/// A new instance leaves nullable ids like this one null, while non-nullable ones such as
		/// ID_CONSUMER start at zero.
		/// </summary>
		[DataMember()]
		public int? ID_OPERATOR;

		[DataMember()]
		public int ID_DISTRIBUTOR;

		[DataMember()]
		public int ID_CONSUMER_TRANSACTION_TYPE;

		[DataMember()]
		public int? ID_TARIFF;

		[DataMember()]
		public DateTime TIME;

		/// <summary>
		/// The CHARGE and BALANCE fields are decimal, so amounts keep exact base-ten digits.
		/// METER_INDEX is a double, so a value like 0.1 is stored only approximately.
		/// </summary>
		[DataMember()]
		public decimal CHARGE_PREPAID;

		[DataMember()]
		public decimal CHARGE_EC;

		[DataMember()]
		public decimal CHARGE_OWED;

		[DataMember()]
		public decimal BALANCE_PREPAID;

		[DataMember()]
		public decimal BALANCE_EC;

		[DataMember()]
		public decimal BALANCE_OWED;

		[DataMember()]
		public double? METER_INDEX;

		[DataMember()]
		public Int64? ID_CONSUMER_SETTLEMENT;

		[DataMember()]
		public int? ID_PAYMENT_MODULE;

		[DataMember()]
		public string TRANSACTION_GUID;

		[DataMember()]
		public Int64? ID_PACKET;

		[DataMember()]
		public Int64? ID_ACTION;

		[DataMember()]
		public Int64? ID_PREVIOUS_CONSUMER_TRANSACTION;

		//
		// Constructor(s)
		//
		/// <summary>
		/// Constructor(s)
		/// </summary>
		public DB_CONSUMER_TRANSACTION(DB_CONSUMER_TRANSACTION clone)
		{
			// Copy all members
			this.ID_CONSUMER_TRANSACTION = clone.ID_CONSUMER_TRANSACTION;
			// Fields are copied one by one, and the copy is shallow. Every field here is a value
			// type or an immutable string, so the two instances share nothing that can change. A
			// null clone throws NullReferenceException.
			this.ID_CONSUMER = clone.ID_CONSUMER;
			this.ID_OPERATOR = clone.ID_OPERATOR;
			this.ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
			this.ID_CONSUMER_TRANSACTION_TYPE = clone.ID_CONSUMER_TRANSACTION_TYPE;
			this.ID_TARIFF = clone.ID_TARIFF;
			this.TIME = clone.TIME;
			this.CHARGE_PREPAID = clone.CHARGE_PREPAID;
			this.CHARGE_EC = clone.CHARGE_EC;
			this.CHARGE_OWED = clone.CHARGE_OWED;
			this.BALANCE_PREPAID = clone.BALANCE_PREPAID;
			this.BALANCE_EC = clone.BALANCE_EC;
			this.BALANCE_OWED = clone.BALANCE_OWED;
			this.METER_INDEX = clone.METER_INDEX;
			this.ID_CONSUMER_SETTLEMENT = clone.ID_CONSUMER_SETTLEMENT;
			this.ID_PAYMENT_MODULE = clone.ID_PAYMENT_MODULE;
			this.TRANSACTION_GUID = clone.TRANSACTION_GUID;
			this.ID_PACKET = clone.ID_PACKET;
			this.ID_ACTION = clone.ID_ACTION;
			this.ID_PREVIOUS_CONSUMER_TRANSACTION = clone.ID_PREVIOUS_CONSUMER_TRANSACTION;
		
		}

		/// <summary>
		/// Declaring the copy constructor removes the implicit parameterless one, so this explicit
		/// constructor keeps new DB_CONSUMER_TRANSACTION() and object initializers working.
		/// </summary>
		public DB_CONSUMER_TRANSACTION()
		{
			// This constructor is left blank intentionally.
		} 
		
	} // class 
} // namespace
