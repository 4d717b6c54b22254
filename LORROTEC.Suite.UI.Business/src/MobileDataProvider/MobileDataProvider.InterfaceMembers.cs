/*
 * Stores DW data objects in the local SQLite database and exposes the state the interfaces need:
 * report data types, data source data, the logged operator, the database clients, module and
 * culture. SaveData turns an OpData into a SQLite row, gives it an ID if it has none, and writes
 * it through SQLiteClient.
 */
using System;
using System.Collections.Generic;
using LORROTEC.Suite.Services.Common.Components.IMREVAComponent;
using LORROTEC.Suite.Services.Common.Utils;
using CoreObjects = LORROTEC.Suite.UI.Business.Objects.CORE;
using DwObjects = LORROTEC.Suite.UI.Business.Objects.DW;
using UtilObjects = LORROTEC.Suite.UI.Business.Objects.Util;
using CustomObjects = LORROTEC.Suite.UI.Business.Objects.Custom;
using LORROTEC.Suite.Data.DB.CORE;
using LORROTEC.Suite.Data.DB.DW;
using LORROTEC.Suite.Data.DB;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Components.Custom;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.DW;
using LORROTEC.Suite.UI.Business.Objects.Util;
using LORROTEC.Suite.UI.Mobile.Common.Logger;
using Xamarin.Forms;

namespace LORROTEC.Suite.UI.Business.MobileDataProvider
{
    public partial class MobileDataProvider : IMobileDataProvider
    {
        #region INTERFACE

        #region IDataProvider

        #region Methods

        /// <summary>
        /// Returns the ID of the row written, which may differ from toBeSaved.IdData when a new ID
        /// was assigned.
        /// </summary>
        public virtual long SaveData(DwObjects.OpData toBeSaved)
        {
            try
            {
                var data = new SQLiteDB.DATA(new LORROTEC.Suite.Data.DB.DW.DB_DATA(toBeSaved));

                // A zero IdData marks a new record. The ID from GetMinIDByReferenceType goes only
                // on the row, not on toBeSaved, so callers must read the return value.
                if (toBeSaved.IdData == 0)
                {
                    data.ID_DATA = (long)MappingComponent.GetMinIDByReferenceType(this, LORROTEC.Suite.Common.Enums.ReferenceType.Data, true);
                }
                
                // If a row with the same primary key already exists, it is replaced instead of
                // causing a conflict.
                SQLiteClient.Database.InsertOrReplace(data);

                return data.ID_DATA;
            }
            catch (Exception stgError)
            {
                // The failure is logged, then rethrown with a bare throw so callers get the
                // original exception and stack trace.
                LORROTECLog.AddToLog(EventID.DataProvider.StoredProcedure, "SaveData", stgError);
                throw;
            }
        }

        #endregion

        #endregion

        #region IOperationDataProviderSingle

        #region ReportDataType

        public virtual bool ReportDataTypeIsFullCache { get; set; }
        public bool ReportDataTypeCacheEnabled { get; set; }

        public virtual List<DwObjects.OpReportDataType> ReportDataType { get; set; }

        #endregion

        #region DataSourceData

        public virtual List<DwObjects.OpDataSourceData> DataSourceData { get; set; }

        #endregion

        #endregion IOperationDataProviderSingle

        #region IBusinessComponentDataProvider

        public virtual OpOperator LoggedOperator { get; set; }

        /// <summary>
        /// Only code inside this class can set it.
        /// </summary>
        public virtual DBCollectorWrapper DBCollectorClient { get; private set; }

        public virtual SQLiteWrapper SQLiteClient { get; set; }

        #endregion IBusinessComponentDataProvider

        #region IClvDataProvider

        public Module IdModule { get; set; }

        public string CultureName { get; set; }

        #endregion

        #endregion INTERFACE
    }
}
