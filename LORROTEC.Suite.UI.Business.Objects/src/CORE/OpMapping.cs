/*
 * Wraps a mapping row that pairs a source id with a destination id for a reference type and a
 * server, with a timestamp. ConvertList builds all objects first. It can then load navigation
 * properties in bulk: one GetReferenceType call and one GetLorrotecServer call for the distinct
 * ids across the whole list, matched back by dictionary lookup. Equality, == and != and hashing
 * all go by IdMapping alone, while ToString and sorting use the text "Mapping [id]".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.Data.DB;


namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    #region OpMapping

    [Serializable()]
    [DataContract]
    public class OpMapping : DB_MAPPING, IComparable, IEquatable<OpMapping>, IOpChangeState
    {

        #region Implements interface IOpMapping

        public long IdMapping { get { return ID_MAPPING; } set { ID_MAPPING = value; } }

        public int IdReferenceType { get { return ID_REFERENCE_TYPE; } set { ID_REFERENCE_TYPE = value; } }

        public long IdSource { get { return ID_SOURCE; } set { ID_SOURCE = value; } }

        public long IdDestination { get { return ID_DESTINATION; } set { ID_DESTINATION = value; } }

        public int IdLorrotecServer { get { return ID_LORROTEC_SERVER; } set { ID_LORROTEC_SERVER = value; } }

        public DateTime Timestamp { get { return TIMESTAMP; } set { TIMESTAMP = value; } }

        /// <summary>
        /// The loaded reference type travels with data-contract serialization through this private
        /// field.
        /// </summary>
        [DataMember]
        private OpReferenceType _ReferenceType;
        /// <summary>
        /// Setting ReferenceType also sets ID_REFERENCE_TYPE; null resets it to 0.
        /// </summary>
        public OpReferenceType ReferenceType { get { return _ReferenceType; } set { _ReferenceType = value; ID_REFERENCE_TYPE = value == null ? 0 : value.ID_REFERENCE_TYPE; } }

        [DataMember]
        private OpLorrotecServer _LorrotecServer;
        /// <summary>
        /// Setting LorrotecServer also sets ID_LORROTEC_SERVER; null resets it to 0.
        /// </summary>
        public OpLorrotecServer LorrotecServer { get { return _LorrotecServer; } set { _LorrotecServer = value; ID_LORROTEC_SERVER = value == null ? 0 : value.ID_LORROTEC_SERVER; } }

        #endregion



        [DataMember]
        public OpChangeState OpState { get; set; }




        public OpMapping() : base() { }

        public OpMapping(DB_MAPPING clone) : base(clone) { }


        #region OpMapping ToString

        public override string ToString()
        {
            return "Mapping [" + IdMapping + "]";
        }

        #endregion



        #region OpMapping Cast

        /// <summary>
        /// Convert db array into List<OpMapping>. Load navigation properties, custom data.
        /// </summary>
        /// <param name="db_objects"></param>
        /// <param name="dataProvider"></param>
        /// <returns></returns>
        public static List<OpMapping> ConvertList(DB_MAPPING[] db_objects, IDataProvider dataProvider)
        {
            // Loads both navigation properties and custom data, with no automatic transaction, at
            // ReadUncommitted and with timeout 0.
            return ConvertList(db_objects, dataProvider, true, true, false, IsolationLevel.ReadUncommitted, 0);
        }
        /// <summary>
        /// Convert db array into List<OpMapping>. Load navigation properties, custom data.
        /// </summary>
        /// <param name="db_objects"></param>
        /// <param name="dataProvider"></param>
        /// <returns></returns>
        public static List<OpMapping> ConvertList(DB_MAPPING[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties = true, bool loadCustomData = true, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
           
            // Capacity equals the input length because each row yields one object. A null array
            // throws here.
            List<OpMapping> ret = new List<OpMapping>(db_objects.Length);

            (db_objects.ToList()).ForEach(db_object => ret.Add(new OpMapping(db_object)));

            // Navigation properties are loaded only after every object exists, so the bulk lookups
            // can see all ids at once.
            if (loadNavigationProperties)
            {
                LoadNavigationProperties(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            if (loadCustomData)
            {
                LoadCustomData(ref ret, dataProvider, autoTransaction, transactionLevel, commandTimeout);
            }

            return ret;
        }

        public static void LoadNavigationProperties(ref List<OpMapping> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {
            // A null or empty list makes no provider calls.
            if (list != null && list.Count > 0)
            {
                // Distinct keeps the queries short: for example, ids 3, 3, 7 query only 3 and 7.
                // ToDictionary throws if the provider returns two items with the same id.
                Dictionary<Int32, OpReferenceType> loadedReferenceType = dataProvider.GetReferenceType((list.Select(l => l.ID_REFERENCE_TYPE)).Distinct().ToArray(), autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout).ToDictionary(l => l.ID_REFERENCE_TYPE);
                Dictionary<Int32, OpLorrotecServer> loadedLorrotecServer = dataProvider.GetLorrotecServer((list.Select(l => l.ID_LORROTEC_SERVER)).Distinct().ToArray(), autoTransaction: autoTransaction, transactionLevel: transactionLevel, commandTimeout: commandTimeout).ToDictionary(l => l.ID_LORROTEC_SERVER);


                foreach (OpMapping mapping in list)
                {
                    // Each mapping is matched by id to the loaded objects, and the setters then
                    // rewrite ID_REFERENCE_TYPE and ID_LORROTEC_SERVER from what was assigned.
                    mapping.ReferenceType = loadedReferenceType.TryGetValue(mapping.ID_REFERENCE_TYPE);
                    mapping.LorrotecServer = loadedLorrotecServer.TryGetValue(mapping.ID_LORROTEC_SERVER);
                }
            }
        }
        private static void LoadCustomData(ref List<OpMapping> list, IDataProvider dataProvider, bool autoTransaction = false, IsolationLevel transactionLevel = IsolationLevel.ReadUncommitted, Int32 commandTimeout = 0)
        {

        }


        #endregion




        #region IComparable

        public int CompareTo(Object obj)
        {
            if (obj is OpMapping)
            {
                // ToString is never null here, so this is a text comparison, not a numeric one.
                // "Mapping [10]" sorts before "Mapping [9]" because '1' comes before '9'. An
                // argument of another type gives 0.
                return ToString() != null ? ToString().CompareTo((obj as OpMapping).ToString()) : 0;
            }
            else
            {
                return 0;
            }
        }

        #endregion



        #region IEquatable<OpMapping>

        public bool Equals(OpMapping other)
        {
            if (other == null)
                return false;
            // Only ids are compared, so mappings with the same IdMapping and different source or
            // destination are equal.
            return IdMapping.Equals(other.IdMapping);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpMapping)
                return (IdMapping == ((OpMapping)obj).IdMapping);

            // Arguments of any other type fall back to the base Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpMapping left, OpMapping right)
        {
            // The casts to object stop the null checks from calling this operator recursively.
            if ((object)left == null)
                return ((object)right == null);

            return left.Equals(right);
        }

        public static bool operator !=(OpMapping left, OpMapping right)
        {
            if ((object)left == null)
                return ((object)right != null);

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            // The hash uses the same id as Equals, so equal mappings hash alike while IdMapping is
            // unchanged.
            return IdMapping.GetHashCode();
        }
        #endregion
    }

    #endregion
}
