/*
 * Wraps a DB_CONSUMER row as a business object, exposing its columns as properties and holding
 * related consumer type, actor and distributor objects whose setters keep the matching id columns
 * in step. Extra values live in DataList under numeric keys, reached through the DT_ properties.
 * ConvertList wraps each row, then can batch-load the related objects through the data provider
 * (LoadNavigationProperties) and attach consumer data rows (LoadCustomData), passing the
 * transaction and timeout settings through to each provider call. Equality and hashing use
 * IdConsumer only, while ToString and ordering use the actor's text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
	[Serializable]
	[DataContract]
	public class OpConsumer : DB_CONSUMER, 
			IComparable, 
			IEquatable<OpConsumer>, 
			IOpChangeState, 
			IReferenceType, 
			IOpDescription
		, IOpObject<OpConsumerData>
	{
		[System.Xml.Serialization.XmlIgnore]
		public Int32 IdConsumer
		{
			get
			{
				return ID_CONSUMER;
			}
			set
			{
				ID_CONSUMER = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public Int32? IdConsumerType
		{
			get
			{
				return ID_CONSUMER_TYPE;
			}
			set
			{
				ID_CONSUMER_TYPE = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public Int32 IdActor
		{
			get
			{
				return ID_ACTOR;
			}
			set
			{
				ID_ACTOR = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public Int32 IdDistributor
		{
			get
			{
				return ID_DISTRIBUTOR;
			}
			set
			{
				ID_DISTRIBUTOR = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public String Description
		{
			get
			{
				return DESCRIPTION;
			}
			set
			{
				DESCRIPTION = value;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public Boolean IsBlocked
		{
			get
			{
				return IS_BLOCKED;
			}
			set
			{
				IS_BLOCKED = value;
			}
		}

		[DataMember]
		private OpConsumerType _ConsumerType;
		[System.Xml.Serialization.XmlIgnore]
		public OpConsumerType ConsumerType
		{
			get
			{
				return _ConsumerType;
			}
			set
			{
				_ConsumerType = value;
				// ID_CONSUMER_TYPE is nullable, so clearing the type sets the id to null, whereas
				// Actor and Distributor fall back to 0.
				ID_CONSUMER_TYPE = value == null ? (Int32?)null : value.ID_CONSUMER_TYPE;
			}
		}

		[DataMember]
		private OpActor _Actor;
		public OpActor Actor
		{
			get
			{
				return _Actor;
			}
			set
			{
				_Actor = value;
				// A null actor sets ID_ACTOR to 0, the default of Int32.
				ID_ACTOR = value == null ? default(Int32) : value.ID_ACTOR;
			}
		}

		[DataMember]
		private OpDistributor _Distributor;
		[System.Xml.Serialization.XmlIgnore]
		public OpDistributor Distributor
		{
			get
			{
				return _Distributor;
			}
			set
			{
				_Distributor = value;
				ID_DISTRIBUTOR = value == null ? 0 : value.ID_DISTRIBUTOR;
			}
		}
		
			
		[DataMember]
		public OpChangeState OpState { get; set; }
		[DataMember]
		public OpDataList<OpConsumerData> DataList { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public double? DT_RECOMMENDED_TOP_UP
		{
			// Each DT_ property reads and writes the DataList entry under its numeric key, so the
			// value exists only in DataList, filled either by LoadCustomData or by the setter;
			// this one is read as a nullable double.
			get { return DataList.TryGetNullableValue<double>(18004); }
			set { DataList.SetValue(18004, value); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public string DT_CONSUMER_TAG_NO
		{
			get { return DataList.TryGetValue<string>(18001); }
			set { DataList.SetValue(18001, value); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public double DT_CONSUMER_CREDIT
		{
			get { return DataList.TryGetValue<double>(18003); }
			set { DataList.SetValue(18003, value); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public double DT_CONSUMER_DEBT
		{
			get { return DataList.TryGetValue<double>(18002); }
			set { DataList.SetValue(18002, value); }
		}

		[System.Xml.Serialization.XmlIgnore]
		public OpLocation CurrentLocation { get; set; }

		public OpConsumer()
			: base()
		{
			// Created here so the DT_ properties and LoadCustomData's AddRange have a list to work
			// on.
			DataList = new OpDataList<OpConsumerData>();
		}



		public OpConsumer(DB_CONSUMER clone)
			: base(clone)
		{
			DataList = new OpDataList<OpConsumerData>();
		}

		public override string ToString()
		{
			return GetDescription();
		}

/// <summary>
/// Converte lista di oggetti DB_CONSUMER in OpConsumer.
/// Tutte le proprietà di navigazione vengono estratte.
/// </summary>
/// <param name="list">Array di oggetti già valorizzati da convertire.</param>
/// <param name="dataProvider">Data provider dal quale reperire le informazioni per la proprietà di navigazione.</param>
/// <returns>Elenco valorizzato di oggetti OpConsumer.</returns>
public static List<OpConsumer> ConvertList(DB_CONSUMER[] list, IDataProvider dataProvider)
{
    // Navigation properties are loaded; the remaining optional parameters keep their defaults, so
    // custom data is also loaded, without auto transaction, at ReadUncommitted and with a timeout
    // of 0.
    return ConvertList(list, dataProvider, true);
}

/// <summary>
/// Converte lista di oggetti DB_CONSUMER in OpConsumer.
/// La valorizzazione delle proprietà di navigazione viene eseguita in base al valore del paramentro <paramref name="loadNavigationProperties"/>.
/// </summary>
/// <param name="list">Array di oggetti già valorizzati da convertire.<</param>
/// <param name="dataProvider">Data provider dal quale reperire le informazioni per la proprietà di navigazione.</param>
/// <param name="loadNavigationProperties">Indica se valorizzare tutte le proprietà di navigazione.</param>
/// <returns>Elenco valorizzato di oggetti OpConsumer.</returns>
public static List<OpConsumer> ConvertList(DB_CONSUMER[] list, IDataProvider dataProvider, bool loadNavigationProperties, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
{
    // list must not be null, since its Length is read first; rows are wrapped in input order
    // through the copying constructor.
    List<OpConsumer> ret = new List<OpConsumer>(list.Length);
    list.ToList().ForEach(delegate(DB_CONSUMER db_item)
    {
        ret.Add(new OpConsumer(db_item));
    });
    // The two loading steps are independent: LoadCustomData matches rows by IdConsumer only, so it
    // works whether or not navigation properties were loaded.
    if (loadNavigationProperties)
        LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
    if (loadCustomData)
        LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);

    return ret;
}

    
/// <summary>
/// Carica le proprietà collegate al database.
/// </summary>
/// <param name="list">Lista di oggetti passati per riferimento da popolare.</param>
/// <param name="dataProvider">Data provider per ottenere i dati.</param>
public static void LoadNavigationProperties(ref List<OpConsumer> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
{
    // A null or empty list makes no provider calls.
    if(list != null && list.Count > 0)
    {
        // Ids are deduplicated so each related row is requested once; for example, three consumers
        // sharing type 5 ask for [5] only. Consumers with no type id are left out of the type
        // query. ToDictionary throws if the provider returns two rows with the same id.
        Dictionary<Int32, OpConsumerType> localConsumerType = dataProvider.GetConsumerType(list.Where(l => l.ID_CONSUMER_TYPE.HasValue).Select(l => l.ID_CONSUMER_TYPE.Value).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true).ToDictionary(l => l.ID_CONSUMER_TYPE);
        Dictionary<Int32, OpActor> localActor = dataProvider.GetActor(list.Select(l => l.ID_ACTOR).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true).ToDictionary(l => l.ID_ACTOR);
		// Named arguments are used here, so the distributor call leaves every other provider
		// parameter at its default.
		Dictionary<Int32, OpDistributor> localDistributor = dataProvider.GetDistributor(list.Select(l => l.ID_DISTRIBUTOR).Distinct().ToArray(), loadCustomData: false, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout).ToDictionary(l => l.ID_DISTRIBUTOR);

        foreach(OpConsumer l in list)
        {
			// Consumers with no type id keep their current ConsumerType.
			if (l.ID_CONSUMER_TYPE.HasValue)
				l.ConsumerType = localConsumerType.TryGetValue(l.ID_CONSUMER_TYPE.Value);
			// Assigning through the setters also rewrites ID_ACTOR and ID_DISTRIBUTOR from the
			// assigned object; if the lookup gives null, the setter turns the id into 0.
			l.Actor = localActor.TryGetValue(l.ID_ACTOR);
			l.Distributor = localDistributor.TryGetValue(l.ID_DISTRIBUTOR);
        }
    }
}
    
/// <summary>
/// Carica le proprietà di navigazione custom.
/// </summary>
/// <param name="list">List in cui popolare le proprietà di navigazione custom.</param>
/// <param name="dataProvider">DataProvider per ottenere i dati.</param>
private static void LoadCustomData(ref List<OpConsumer> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
{
    // Nothing is fetched unless the provider has IConsumerDataTypes, and only those data types are
    // requested.
    if (list != null && list.Count > 0 && dataProvider.IConsumerDataTypes != null)
    {
        List<Int32> ids = list.Select(l => l.IdConsumer).ToList();
        // A single batched query covers all consumers in the list, instead of one query per
        // consumer.
        List<OpConsumerData> listData = dataProvider.GetConsumerDataFilter(true, false, null, ids.ToArray(), dataProvider.IConsumerDataTypes.ToArray(), null, null, null, autoTransaction, transactionLevel, commandTimeout);
        if (listData != null && listData.Count > 0)
        {
            foreach (OpConsumer issue in list)
            {
                // Each consumer receives only the rows whose IdConsumer matches its own, appended
                // to its existing DataList; the whole result is scanned once per consumer.
                issue.DataList.AddRange(listData.Where(d => d.IdConsumer == issue.IdConsumer));
            }
        }
    }
}

        #region IComparable Members

        public int CompareTo(object obj)
		{
			if (obj is OpConsumer)
			{
				// Ordering is by ToString, that is the actor text or "[undefined]". An object that
				// is not an OpConsumer, or a null description, compares as 0.
				return this.ToString() != null ? this.ToString().CompareTo((obj as OpConsumer).ToString()) : 0;
			}
	        return 0;
		}

        #endregion

        #region IReferenceType Members

        /// <summary>
        /// The key is IdConsumer, boxed as object.
        /// </summary>
        public object GetReferenceKey()
        {
            return this.IdConsumer;
        }

        public object GetReferenceValue()
        {
            return this;
        }

        public ReferenceType GetReferenceType()
        {
            return ReferenceType.OpConsumer;
        }

        #endregion

        #region IOpDescription Members

        public string GetDescription(System.Globalization.CultureInfo cultureInfo = null)
        {
            // Depends on Actor being loaded: after ConvertList with loadNavigationProperties
            // false, every consumer reads "[undefined]" and all of them sort as equal.
            if(Actor != null)
            {
return Actor.ToString();
            }
            return "[undefined]";
        }

        #endregion

        #region IEquatable Members

        public bool Equals(OpConsumer other)
		{
			//Check for null.
			if (other == null)
				return false;

// Identity is the id alone, so two unsaved consumers that both have id 0 are equal.
return this.IdConsumer.Equals(other.IdConsumer);
		}

        #endregion

        #region IOpObject Members

        [System.Xml.Serialization.XmlIgnore]
        public object IdObject { get { return IdConsumer; } set { IdConsumer = Convert.ToInt32(value); } }

        public String CustomFormatString 
        {
            get;
            set;
        }

        #endregion

        public override bool Equals(object obj)
		{
			if (obj is OpConsumer)
				return this.IdConsumer == (obj as OpConsumer).IdConsumer;

			// Any other object falls back to the base equality.
			return base.Equals(obj);
		}

		public static bool operator ==(OpConsumer left, OpConsumer right)
		{
			//If both are null, or both are same instance, return true.
			if (object.ReferenceEquals(left, null))
				return object.ReferenceEquals(right, null);

			// left is not null here, and Equals(OpConsumer) returns false for a null right.
			return left.Equals(right);
		}

		public static bool operator !=(OpConsumer left, OpConsumer right)
		{
			//If both are null, or both are same instance, return false.
			if (object.ReferenceEquals(left, null))
				return !object.ReferenceEquals(right, null);

			return !left.Equals(right);
		}

		public override int GetHashCode()
		{
			// The hash matches Equals by id, so changing IdConsumer while the object sits in a
			// hash set or dictionary key makes it unreachable by lookup.
			return this.IdConsumer.GetHashCode();
		}
    }
}
