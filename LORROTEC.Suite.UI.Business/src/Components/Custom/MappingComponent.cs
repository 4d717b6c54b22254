using System;
using System.Collections.Generic;
using System.Linq;

using LORROTEC.Suite.Common;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.UI.Business.Components.Custom;
using LORROTEC.Suite.UI.Business.Components.CORE;

namespace LORROTEC.Suite.UI.Business.Components.Custom
{
    /// <summary>
    /// Gestione mapping
    /// </summary>
    public class MappingComponent : BaseComponent
    {
        /// <summary>
        /// Retrieve min id from db.mapping
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="idReference"></param>
        /// <param name="createMapping">Create mapping if not exsists</param>
        /// <returns>return the min id found - 1</returns>
        public static int GetMinIDByReferenceType(IMobileDataProvider dataProvider, Common.Enums.ReferenceType idReference, bool createMapping = true)
        {
            if (dataProvider == null)
            {
                // Without a provider, -1 is returned and nothing is saved, so repeated calls all
                // get -1.
                return -1;
            }
            // The filter is on reference type only, so each type keeps its own sequence of local
            // numbers.
            List<OpMapping> listMapping = dataProvider.GetMappingFilter(transactionLevel: System.Data.IsolationLevel.ReadUncommitted, IdReferenceType: new int[] { (int)idReference });

            // With no rows for this type the sequence starts at -1.
            int minId = -1;

            if (listMapping != null && listMapping.Count > 0)
            {
                // Each new local number is one below the lowest source id already stored for this
                // type, e.g. stored -1 and -5 give -6.
                minId = (int)listMapping.Min(q => q.IdSource) - 1;
            }

            //create mapping
            if (createMapping)
            {
                // Saving the row reserves the number so the next call goes one lower. A
                // destination of 0 marks a record the server has not numbered yet.
                var mapping = new OpMapping()
                {
                    ID_DESTINATION = 0,
                    ID_LORROTEC_SERVER = 0,
                    ID_MAPPING = 0,
                    ID_REFERENCE_TYPE = (int)idReference,
                    ID_SOURCE = minId,
                    TIMESTAMP = DateTime.Now
                };

                dataProvider.SaveMapping(mapping);
            }
            return minId;

        }

        /// <summary>
        /// Retrieve IdDestination from MpMapping using id
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="idSource"></param>
        /// <param name="idReference"></param>
        /// <param name="IdDestination"></param>
        /// <returns>false se non trova il mapping o se l'id destinazione è 0</returns>
        public static bool CheckIfMappingExsists(IMobileDataProvider dataProvider, Int64 idSource, Common.Enums.ReferenceType idReference, out Int64 IdDestination)
        {
            // The out value stays 0 on every false return.
            IdDestination = 0;

            if (dataProvider == null)
            {
                return false;
            }

            List<OpMapping> listMapping = dataProvider.GetMappingFilter(transactionLevel: System.Data.IsolationLevel.ReadUncommitted, IdReferenceType: new int[] { (int)idReference }, IdSource: new long[] { idSource });

            if (listMapping == null || listMapping.Count == 0)
                return false;

            // A row whose destination is still 0 counts as not mapped, so callers never receive 0
            // as a server number.
            if (listMapping.First().IdDestination == 0)
                return false;

            IdDestination = listMapping.First().IdDestination;

            return true;

        }

        /// <summary>
        /// Update IdDestination of the MpMapping found by id
        /// </summary>
        /// <param name="dataProvider"></param>
        /// <param name="idSource"></param>
        /// <param name="idDestination"></param>
        /// <param name="idReference"></param>
        /// <returns>false se non trova il mapping</returns>
        public static bool UpdateIdDestination(IMobileDataProvider dataProvider, Int64 idSource, Int64 idDestination, Common.Enums.ReferenceType idReference)
        {
            if (dataProvider == null)
            {
                return false;
            }

            List<OpMapping> listMapping = dataProvider.GetMappingFilter(transactionLevel: System.Data.IsolationLevel.ReadUncommitted, IdReferenceType: new int[] { (int)idReference }, IdSource: new long[] { idSource });

            // No row is created here; a source id that was never reserved returns false.
            if (listMapping == null || listMapping.Count == 0)
                return false;


            // Only the first matching row is updated; any other rows with the same source id and
            // type keep their old destination.
            listMapping.First().IdDestination = idDestination;
            dataProvider.SaveMapping(listMapping.First());

            return true;
        }

        /// <summary>
        /// After a meter, location or device created offline got its server id, points the local
        /// location equipment rows that still carry the temporary id at the server id. The reference
        /// type names the column that holds the id (Meter: ID_METER, Location: ID_LOCATION, Device:
        /// SERIAL_NBR).
        /// </summary>
        /// <returns>false without a provider or for another reference type</returns>
        public static bool UpdateLocationEquipment(IMobileDataProvider dataProvider, Int64 idSource, Int64 idDestination, Common.Enums.ReferenceType idReference)
        {
            if (dataProvider == null)
            {
                return false;
            }

            List<OpLocationEquipment> listLocationEquipment;
            switch (idReference)
            {
                case Common.Enums.ReferenceType.Meter:
                    listLocationEquipment = dataProvider.GetLocationEquipmentFilter(IdMeter: new long[] { idSource });
                    break;
                case Common.Enums.ReferenceType.Location:
                    listLocationEquipment = dataProvider.GetLocationEquipmentFilter(IdLocation: new long[] { idSource });
                    break;
                case Common.Enums.ReferenceType.Device:
                    listLocationEquipment = dataProvider.GetLocationEquipmentFilter(SerialNbr: new long[] { idSource });
                    break;
                default:
                    return false;
            }

            if (listLocationEquipment == null)
                return true;

            foreach (OpLocationEquipment locationEquipment in listLocationEquipment)
            {
                if (idReference == Common.Enums.ReferenceType.Meter)
                    locationEquipment.ID_METER = idDestination;
                else if (idReference == Common.Enums.ReferenceType.Location)
                    locationEquipment.ID_LOCATION = idDestination;
                else
                    locationEquipment.SERIAL_NBR = idDestination;

                dataProvider.SaveLocationEquipment(locationEquipment, false);
            }

            return true;
        }

        /// <summary>
        /// Same as UpdateLocationEquipment for the local data rows (DATA) owned by the meter,
        /// location or device that carried the temporary id.
        /// </summary>
        /// <returns>false without a provider or for another reference type</returns>
        public static bool UpdateData(IMobileDataProvider dataProvider, Int64 idSource, Int64 idDestination, Common.Enums.ReferenceType idReference)
        {
            if (dataProvider == null)
            {
                return false;
            }

            List<OpData> listData;
            switch (idReference)
            {
                case Common.Enums.ReferenceType.Meter:
                    listData = dataProvider.GetDataFilter(IdMeter: new long[] { idSource });
                    break;
                case Common.Enums.ReferenceType.Location:
                    listData = dataProvider.GetDataFilter(IdLocation: new long[] { idSource });
                    break;
                case Common.Enums.ReferenceType.Device:
                    listData = dataProvider.GetDataFilter(SerialNbr: new long[] { idSource });
                    break;
                default:
                    return false;
            }

            if (listData == null)
                return true;

            foreach (OpData data in listData)
            {
                if (idReference == Common.Enums.ReferenceType.Meter)
                    data.IdMeter = idDestination;
                else if (idReference == Common.Enums.ReferenceType.Location)
                    data.IdLocation = idDestination;
                else
                    data.SerialNbr = idDestination;

                dataProvider.SaveData(data, false);
            }

            return true;
        }

    }
}
