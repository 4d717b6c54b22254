using System;
using System.Collections.Generic;
using System.Linq;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Data.DB.Objects.CORE;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Time-bounded link between a consumer and a consumer type. StartTime is required; EndTime may
    /// be null. Identity uses the link's own id.
    /// </summary>
    [Serializable]
    public class OpConsumerConsumerType : DB_CONSUMER_CONSUMER_TYPE, 
			IComparable, 
			IEquatable<OpConsumerConsumerType>
	{
		public Int32 IdConsumerConsumerType
		{
			get
			{
				return ID_CONSUMER_CONSUMER_TYPE;
			}
			set
			{
				ID_CONSUMER_CONSUMER_TYPE = value;
			}
		}
	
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
	
		public Int32 IdConsumerType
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
	
		public DateTime StartTime
		{
			get
			{
				return START_TIME;
			}
			set
			{
				START_TIME = value;
			}
		}
	
		public DateTime? EndTime
		{
			get
			{
				return END_TIME;
			}
			set
			{
				END_TIME = value;
			}
		}
	
		public String Notes
		{
			get
			{
				return NOTES;
			}
			set
			{
				NOTES = value;
			}
		}
	
		private OpConsumer _Consumer;
		public OpConsumer Consumer
		{
			get
			{
				return _Consumer;
			}
			set
			{
				_Consumer = value;
				// Here ID_CONSUMER_TYPE is not nullable, so clearing ConsumerType sets it to 0,
				// unlike OpConsumer.
				ID_CONSUMER = value == null ? 0 : value.ID_CONSUMER;
			}
		}

		private OpConsumerType _ConsumerType;
		public OpConsumerType ConsumerType
		{
			get
			{
				return _ConsumerType;
			}
			set
			{
				_ConsumerType = value;
				ID_CONSUMER_TYPE = value == null ? 0 : value.ID_CONSUMER_TYPE;
			}
		}

		public OpConsumerConsumerType()
			: base()
		{
			
		}

		public OpConsumerConsumerType(DB_CONSUMER_CONSUMER_TYPE clone)
			: base(clone)
		{
			
		}

		public override string ToString()
		{
			// ToString is NOTES, which may be null; CompareTo then returns 0, so links without
			// notes have no order.
			return NOTES;
		}

        /// <summary>
        /// Converte lista di oggetti DB_CONSUMER_CONSUMER_TYPE in OpConsumerConsumerType.
        /// Tutte le proprietà di navigazione vengono estratte.
        /// </summary>
        /// <param name="db_objects">Array di oggetti già valorizzati da convertire.</param>
        /// <param name="dataProvider">Data provider dal quale reperire le informazioni per la proprietà di navigazione.</param>
        /// <returns>Elenco valorizzato di oggetti OpConsumerConsumerType.</returns>
        public static List<OpConsumerConsumerType> ConvertList(DB_CONSUMER_CONSUMER_TYPE[] db_objects, IDataProvider dataProvider)
        {
            // Defaults to loading navigation properties and custom data; custom data loading does
            // nothing for this type.
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Converte lista di oggetti DB_CONSUMER_CONSUMER_TYPE in OpConsumerConsumerType.
        /// La valorizzazione delle proprietà di navigazione viene eseguita in base al valore del paramentro <paramref name="loadNavigationProperties"/>
        /// </summary>
        /// <param name="db_objects">Array di oggetti già valorizzati da convertire.<</param>
        /// <param name="dataProvider">Data provider dal quale reperire le informazioni per la proprietà di navigazione.</param>
        /// <param name="loadNavigationProperties">Indica se valorizzare tutte le proprietà di navigazione.</param>
        /// <returns>Elenco valorizzato di oggetti OpConsumerConsumerType.</returns>
        public static List<OpConsumerConsumerType> ConvertList(DB_CONSUMER_CONSUMER_TYPE[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
        {
            // Throws on a null array; an empty array gives an empty list.
            List<OpConsumerConsumerType> result = new List<OpConsumerConsumerType>(db_objects.Length);
            db_objects.ToList().ForEach(delegate(DB_CONSUMER_CONSUMER_TYPE db_object)
            {
                result.Add(new OpConsumerConsumerType(db_object));
            });
            if (loadNavigationProperties)
                LoadNavigationProperties(ref result, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            if (loadCustomData)
                LoadCustomData(ref result, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            
            return result;
        }

        
/// <summary>
/// Carica le proprietà collegate al database.
/// </summary>
/// <param name="list">Lista di oggetti passati per riferimento da popolare.</param>
/// <param name="dataProvider">Data provider per ottenere i dati.</param>
public static void LoadNavigationProperties(ref List<OpConsumerConsumerType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
{
    // Relies on the IsNotEmpty extension to cover both null and empty lists before querying.
    if(list.IsNotEmpty())
    {
        // Consumers are fetched without their custom data, so their DataList entries stay empty
        // and the DT_ properties read no stored values.
        Dictionary<Int32, OpConsumer> localConsumer = dataProvider.GetConsumer(list.Select(l => l.ID_CONSUMER).Distinct().ToArray(), loadCustomData: false, autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout).ToDictionary(l => l.ID_CONSUMER);
        Dictionary<Int32, OpConsumerType> localConsumerType = dataProvider.GetConsumerType(list.Select(l => l.ID_CONSUMER_TYPE).Distinct().ToArray(), false, autoTransaction, transactionLevel, commandTimeout, true, true).ToDictionary(l => l.ID_CONSUMER_TYPE);

        foreach(OpConsumerConsumerType l in list)
        {
            // Unresolved ids give null, which resets the matching key on the link to 0.
            l.Consumer = localConsumer.TryGetValue(l.ID_CONSUMER);
            l.ConsumerType = localConsumerType.TryGetValue(l.ID_CONSUMER_TYPE);
        }
    }
}
    
/// <summary>
/// Carica le proprietà di navigazione custom.
/// </summary>
/// <param name="list">List in cui popolare le proprietà di navigazione custom.</param>
/// <param name="dataProvider">DataProvider per ottenere i dati.</param>
private static void LoadCustomData(ref List<OpConsumerConsumerType> list, IDataProvider dataProvider, bool autoTransaction = false, System.Data.IsolationLevel transactionLevel = System.Data.IsolationLevel.ReadUncommitted, int commandTimeout = 0)
{
}

        #region IComparable Members

        public int CompareTo(object obj)
		{
			if (obj is OpConsumerConsumerType)
			{
				// Uses ToString, so the order is by the notes text.
				return this.ToString() != null ? this.ToString().CompareTo((obj as OpConsumerConsumerType).ToString()) : 0;
			}
	        return 0;
		}

        #endregion

        #region IEquatable Members

        public bool Equals(OpConsumerConsumerType other)
		{
			//Check for null.
			if (other == null)
				return false;

// Only the link id is compared, so two unsaved links that both have id 0 count as equal.
return this.IdConsumerConsumerType.Equals(other.IdConsumerConsumerType);
		}

		public override bool Equals(object obj)
		{
			if (obj is OpConsumerConsumerType)
				return this.IdConsumerConsumerType == (obj as OpConsumerConsumerType).IdConsumerConsumerType;

			return base.Equals(obj);
		}

		public static bool operator ==(OpConsumerConsumerType left, OpConsumerConsumerType right)
		{
			//If both are null, or both are same instance, return true.
			if (object.ReferenceEquals(left, null))
				return object.ReferenceEquals(right, null);

			return left.Equals(right);
		}

		public static bool operator !=(OpConsumerConsumerType left, OpConsumerConsumerType right)
		{
			//If both are null, or both are same instance, return false.
			if (object.ReferenceEquals(left, null))
				return !object.ReferenceEquals(right, null);

			return !left.Equals(right);
		}

		public override int GetHashCode()
		{
			// Matches Equals: hashing uses only the link id.
			return this.IdConsumerConsumerType.GetHashCode();
		}

        #endregion
    }
}
