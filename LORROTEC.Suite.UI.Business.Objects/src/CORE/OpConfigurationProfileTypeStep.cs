using LORROTEC.Suite.Common;
using LORROTEC.Suite.Data.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.CORE
{
    /// <summary>
    /// Business wrapper over a configuration profile type step row, linking one configuration
    /// profile type to one device type profile step. Identity, ordering and hashing use only
    /// IdConfigurationProfileType, so two steps of the same profile type with different device
    /// steps count as equal.
    /// </summary>
    [Serializable]
    [DataContract]
    public class OpConfigurationProfileTypeStep : DB_CONFIGURATION_PROFILE_TYPE_STEP, IComparable, IEquatable<OpConfigurationProfileTypeStep>, IOpChangeState
    {
        public Int32 IdConfigurationProfileType
        {
            get
            {
                return ID_CONFIGURATION_PROFILE_TYPE;
            }
            set
            {
                ID_CONFIGURATION_PROFILE_TYPE = value;
            }
        }

        public Int32 IdDeviceTypeProfileStep
        {
            get
            {
                return ID_DEVICE_TYPE_PROFILE_STEP;
            }
            set
            {
                ID_DEVICE_TYPE_PROFILE_STEP = value;
            }
        }

        [DataMember]
        private OpConfigurationProfileType _ConfigurationProfileType;
        public OpConfigurationProfileType ConfigurationProfileType
        {
            get
            {
                return _ConfigurationProfileType;
            }
            set
            {
                _ConfigurationProfileType = value;
                // Setting the navigation object keeps the foreign key in step with it; assigning
                // null resets the key to 0 rather than leaving the old id behind.
                ID_CONFIGURATION_PROFILE_TYPE = value == null ? 0 : value.ID_CONFIGURATION_PROFILE_TYPE;
            }
        }

        [DataMember]
        private OpDeviceTypeProfileStep _DeviceTypeProfileStep;
        public OpDeviceTypeProfileStep DeviceTypeProfileStep
        {
            get
            {
                return _DeviceTypeProfileStep;
            }
            set
            {
                _DeviceTypeProfileStep = value;
                // Same rule as ConfigurationProfileType: null clears the key to 0, otherwise the
                // key is copied from the assigned step.
                ID_DEVICE_TYPE_PROFILE_STEP = value == null ? 0 : value.ID_DEVICE_TYPE_PROFILE_STEP;
            }
        }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpConfigurationProfileTypeStep()
            : base()
        {
        }

        public OpConfigurationProfileTypeStep(DB_CONFIGURATION_PROFILE_TYPE_STEP clone)
            : base(clone)
        {
        }

        public override string ToString()
        {
            return "ConfigurationProfileTypeStep [" + IdConfigurationProfileType.ToString() + "]";
        }

        /// <summary>
        /// Converte lista di oggetti <type>DB_CONFIGURATION_PROFILE_TYPE_STEP</type> in <type>OpConfigurationProfileTypeStep</type>.
        /// Tutte le proprietà di navigazione vengono estratte.
        /// </summary>
        /// <param name="db_objects">Array di oggetti già valorizzati da convertire.</param>
        /// <param name="dataProvider">Data provider dal quale reperire le informazioni per la proprietà di navigazione.</param>
        /// <returns>Elenco valorizzato di oggetti <type>OpConfigurationProfileTypeStep</type>.</returns>
        public static List<OpConfigurationProfileTypeStep> ConvertList(DB_CONFIGURATION_PROFILE_TYPE_STEP[] db_objects, IDataProvider dataProvider)
        {
            // Defaults to loading navigation properties, which costs one extra provider query per
            // call.
            return ConvertList(db_objects, dataProvider, true);
        }

        /// <summary>
        /// Converte lista di oggetti <type>DB_CONFIGURATION_PROFILE_TYPE_STEP</type> in <type>OpConfigurationProfileTypeStep</type>.
        /// La valorizzazione delle proprietà di navigazione viene eseguita in base al valore del paramentro <paramref name="loadNavigationProperties"/>
        /// </summary>
        /// <param name="db_objects">Array di oggetti già valorizzati da convertire.<</param>
        /// <param name="dataProvider">Data provider dal quale reperire le informazioni per la proprietà di navigazione.</param>
        /// <param name="loadNavigationProperties">Indica se valorizzare tutte le proprietà di navigazione.</param>
        /// <returns>Elenco valorizzato di oggetti <type>OpConfigurationProfileTypeStep</type>.</returns>
        public static List<OpConfigurationProfileTypeStep> ConvertList(DB_CONFIGURATION_PROFILE_TYPE_STEP[] db_objects, IDataProvider dataProvider, bool loadNavigationProperties)
        {
            // Throws on a null array; an empty array yields an empty list and the loaders below
            // skip their queries.
            List<OpConfigurationProfileTypeStep> ret = new List<OpConfigurationProfileTypeStep>(db_objects.Length);
            db_objects.ToList().ForEach(delegate (DB_CONFIGURATION_PROFILE_TYPE_STEP db_object)
            {
                ret.Add(new OpConfigurationProfileTypeStep(db_object));
            });
            if (loadNavigationProperties)
                LoadNavigationProperties(ref ret, dataProvider);
            // Custom data runs whether or not navigation properties were requested.
            LoadCustomData(ref ret, dataProvider);

            return ret;
        }



        /// <summary>
        /// Carica le proprietà collegate al database.
        /// </summary>
        /// <param name="list">Lista di oggetti passati per riferimento da popolare.</param>
        /// <param name="dataProvider">Data provider per ottenere i dati.</param>
        public static void LoadNavigationProperties(ref List<OpConfigurationProfileTypeStep> list, IDataProvider dataProvider)
        {
            if (list != null && list.Count > 0)
            {
                // Only the device type profile step is resolved here; ConfigurationProfileType is
                // left null. The ids are deduplicated so that a batch of rows sharing steps costs
                // one query.
                Dictionary<int, OpDeviceTypeProfileStep> localDeviceTypeProfileStep = dataProvider.GetDeviceTypeProfileStep(list.Select(l => l.ID_DEVICE_TYPE_PROFILE_STEP).Distinct().ToArray()).ToDictionary(l => l.ID_DEVICE_TYPE_PROFILE_STEP);
                foreach (OpConfigurationProfileTypeStep l in list)
                {
                    // An id the provider did not return gives null, and the setter then resets
                    // ID_DEVICE_TYPE_PROFILE_STEP to 0, so a dangling key is lost after loading.
                    l.DeviceTypeProfileStep = localDeviceTypeProfileStep.TryGetValue(l.ID_DEVICE_TYPE_PROFILE_STEP);
                }
            }
        }

        /// <summary>
        /// Carica le proprietà di navigazione custom.
        /// </summary>
        /// <param name="list">List in cui popolare le proprietà di navigazione custom.</param>
        /// <param name="dataProvider">DataProvider per ottenere i dati.</param>
        private static void LoadCustomData(ref List<OpConfigurationProfileTypeStep> list, IDataProvider dataProvider)
        {
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            if (obj is OpConfigurationProfileTypeStep)
            {
                // Orders by ToString text, which holds only the profile type id, so the order is
                // textual: "[10]" sorts before "[9]". Objects of another type compare as 0.
                return this.ToString() != null ? this.ToString().CompareTo((obj as OpConfigurationProfileTypeStep).ToString()) : 0;
            }
            return 0;
        }

        #endregion

        #region IEquatable Members

        public bool Equals(OpConfigurationProfileTypeStep other)
        {
            //Check for null.
            if (other == null)
                return false;

            // Only the profile type id is compared, consistent with GetHashCode.
            return this.IdConfigurationProfileType.Equals(other.IdConfigurationProfileType);
        }

        public override bool Equals(object obj)
        {
            if (obj is OpConfigurationProfileTypeStep)
                return this.IdConfigurationProfileType == (obj as OpConfigurationProfileTypeStep).IdConfigurationProfileType;

            // For non-matching types this falls back to the base Equals.
            return base.Equals(obj);
        }

        public static bool operator ==(OpConfigurationProfileTypeStep left, OpConfigurationProfileTypeStep right)
        {
            //If both are null, or both are same instance, return true.
            if (object.ReferenceEquals(left, null))
                return object.ReferenceEquals(right, null);

            return left.Equals(right);
        }

        public static bool operator !=(OpConfigurationProfileTypeStep left, OpConfigurationProfileTypeStep right)
        {
            //If both are null, or both are same instance, return false.
            if (object.ReferenceEquals(left, null))
                return !object.ReferenceEquals(right, null);

            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return this.IdConfigurationProfileType.GetHashCode();
        }


        #endregion
    }
}
