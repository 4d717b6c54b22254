/*
 * Holds, for each of eighteen entity kinds from consumer types through data types, a set of three
 * auto-implemented properties on the mobile data provider: a list of entity objects, a flag
 * marking that list as a full cache, and a flag enabling caching. No accessor carries logic, so
 * the two flags and the list for a kind are not kept consistent with each other here, and setting
 * one leaves the others unchanged. Every flag reads false and every list reads null until
 * something assigns it.
 */
namespace LORROTEC.Suite.UI.Business.MobileDataProvider {
	#region Using Directives

	using DataObjects = LORROTEC.Suite.UI.Business.Objects;
	using LORROTEC.Suite.UI.Business.Objects;
	using LORROTEC.Suite.Common;
	using UI.Business.Objects.CORE;
	using System;
	using System.Collections.Generic;
	using LORROTEC.Suite.UI.Business.Objects.Util;

	#endregion

	public partial class MobileDataProvider : IMobileDataProvider, IDataProvider {

		/// <summary>
		/// Each kind's IsFullCache flag is virtual, so a derived provider can replace its getter
		/// and setter. The CacheEnabled flag beside it is not virtual and always reads back the
		/// last value assigned.
		/// </summary>
		public virtual  System.Boolean ConsumerTypeIsFullCache {

			get;

			set;

		}

		/// <summary>
		/// Unlike the other two members of its set, this flag is not virtual, so a derived class
		/// cannot change how it is stored. It reads false on a new instance until a constructor or
		/// caller assigns it.
		/// </summary>
		public System.Boolean ConsumerTypeCacheEnabled {

			get; set;

		}

		/// <summary>
		/// The setter stores the list reference as given, without a copy, so changes the caller
		/// later makes to that same list show through this property. A null assignment is accepted,
		/// and the getter returns null until a list is set.
		/// </summary>
		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpConsumerType> ConsumerType {

			get;

			set;

		}

		public virtual  System.Boolean ConsumerTypeDataIsFullCache {

			get;

			set;

		}

		public System.Boolean ConsumerTypeDataCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpConsumerTypeData> ConsumerTypeData {

			get;

			set;

		}

		public virtual  System.Boolean ConsumerTransactionTypeIsFullCache {

			get;

			set;

		}

		public System.Boolean ConsumerTransactionTypeCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpConsumerTransactionType> ConsumerTransactionType {

			get;

			set;

		}

		public virtual  System.Boolean ConsumerSettlementIsFullCache {

			get;

			set;

		}

		public System.Boolean ConsumerSettlementCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpConsumerSettlement> ConsumerSettlement {

			get;

			set;

		}

		public virtual  System.Boolean ConsumerSettlementDocumentIsFullCache {

			get;

			set;

		}

		public System.Boolean ConsumerSettlementDocumentCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpConsumerSettlementDocument> ConsumerSettlementDocument {

			get;

			set;

		}

		public virtual  System.Boolean ConsumerSettlementErrorIsFullCache {

			get;

			set;

		}

		public System.Boolean ConsumerSettlementErrorCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpConsumerSettlementError> ConsumerSettlementError {

			get;

			set;

		}

		public virtual  System.Boolean ConsumerSettlementErrorTypeIsFullCache {

			get;

			set;

		}

		public System.Boolean ConsumerSettlementErrorTypeCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpConsumerSettlementErrorType> ConsumerSettlementErrorType {

			get;

			set;

		}

		public virtual  System.Boolean ConsumerSettlementReasonIsFullCache {

			get;

			set;

		}

		public System.Boolean ConsumerSettlementReasonCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpConsumerSettlementReason> ConsumerSettlementReason {

			get;

			set;

		}

		public virtual  System.Boolean ConsumerSettlementStatusIsFullCache {

			get;

			set;

		}

		public System.Boolean ConsumerSettlementStatusCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpConsumerSettlementStatus> ConsumerSettlementStatus {

			get;

			set;

		}

		/// <summary>
		/// Content begins the kinds outside the consumer group. Its set has the same shape, and the
		/// same rules on defaults, overriding and list references hold for it and for every kind
		/// below.
		/// </summary>
		public virtual  System.Boolean ContentIsFullCache {

			get;

			set;

		}

		public System.Boolean ContentCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpContent> Content {

			get;

			set;

		}

		public virtual  System.Boolean ContractIsFullCache {

			get;

			set;

		}

		public System.Boolean ContractCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpContract> Contract {

			get;

			set;

		}

		public virtual  System.Boolean ContractDataIsFullCache {

			get;

			set;

		}

		public System.Boolean ContractDataCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpContractData> ContractData {

			get;

			set;

		}

		public virtual  System.Boolean ConversionIsFullCache {

			get;

			set;

		}

		public System.Boolean ConversionCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpConversion> Conversion {

			get;

			set;

		}

		public virtual  System.Boolean CurrencyIsFullCache {

			get;

			set;

		}

		public System.Boolean CurrencyCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpCurrency> Currency {

			get;

			set;

		}

		public virtual  System.Boolean DataIsFullCache {

			get;

			set;

		}

		public System.Boolean DataCacheEnabled {

			get; set;

		}

		/// <summary>
		/// Data shares its name stem with DataChange, DataFormatGroup and DataType, but each is a
		/// separate auto-property with its own storage, so assigning one leaves the others
		/// untouched.
		/// </summary>
		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpData> Data {

			get;

			set;

		}

		public virtual  System.Boolean DataChangeIsFullCache {

			get;

			set;

		}

		public System.Boolean DataChangeCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpDataChange> DataChange {

			get;

			set;

		}

		public virtual  System.Boolean DataFormatGroupIsFullCache {

			get;

			set;

		}

		public System.Boolean DataFormatGroupCacheEnabled {

			get; set;

		}

		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpDataFormatGroup> DataFormatGroup {

			get;

			set;

		}

		public virtual  System.Boolean DataTypeIsFullCache {

			get;

			set;

		}

		public System.Boolean DataTypeCacheEnabled {

			get; set;

		}

		/// <summary>
		/// This is the last of the eighteen lists. None of these setters checks a list's length,
		/// duplicate entries or null items, so a list is stored exactly as it is handed in.
		/// </summary>
		public virtual System.Collections.Generic.List<LORROTEC.Suite.UI.Business.Objects.CORE.OpDataType> DataType {

			get;

			set;

		}


	}

}
