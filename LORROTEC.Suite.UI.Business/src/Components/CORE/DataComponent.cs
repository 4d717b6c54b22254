using System;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Business.Objects;
using LORROTEC.Suite.UI.Business.Objects.CORE;
using LORROTEC.Suite.UI.Business.Objects.DW;
using OpData = LORROTEC.Suite.UI.Business.Objects.CORE.OpData;


namespace LORROTEC.Suite.UI.Business.Components.CORE
{
    /// <summary>
    /// Static facade that routes each record kind to its own delete or save call on the data
    /// provider; it holds no state, so every call depends only on the provider passed in.
    /// </summary>
    public class DataComponent
    {
        
        #region Delete			

		///<summary>
		///        Class                : DataComponent
        ///        Method               : Delete 
        ///        Description          : Delete the specified Data object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToDelete">Object to delete.</param>
        ///<param name         = "useDBCollector">Flag for use read or write database as collector db</param>
        public static void Delete(IDataProvider dataProvider, OpData objectToDelete, bool useDBCollector = false)
        {
            // The collector flag is passed through unchanged, so the caller decides which database
            // the delete hits; other overloads have no such choice.
            dataProvider.DeleteData(objectToDelete, useDBCollector);            
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Delete 
        ///        Description          : Delete the specified OpIssueData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToDelete">Object to delete.</param>
        public static void Delete(IDataProvider dataProvider, OpIssueData objectToDelete)
        {
            dataProvider.DeleteIssueData(objectToDelete);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Delete 
        ///        Description          : Delete the specified OpTaskData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToDelete">Object to delete.</param>
        public static void Delete(IDataProvider dataProvider, OpTaskData objectToDelete)
        {
            dataProvider.DeleteTaskData(objectToDelete);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Delete 
        ///        Description          : Delete the specified OpPackageData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToDelete">Object to delete.</param>
        public static void Delete(IDataProvider dataProvider, OpPackageData objectToDelete)
        {
            dataProvider.DeletePackageData(objectToDelete);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Delete 
        ///        Description          : Delete the specified OpConsumerData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToDelete">Object to delete.</param>
        public static void Delete(IDataProvider dataProvider, OpConsumerData objectToDelete)
        {
            dataProvider.DeleteConsumerData(objectToDelete);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Delete 
        ///        Description          : Delete the specified OpReportData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToDelete">Object to delete.</param>
        public static void Delete(IDataProvider dataProvider, OpReportData objectToDelete)
        {
            // Report data is always deleted with false for the second provider argument; this
            // overload gives callers no way to set it.
            dataProvider.DeleteReportData(objectToDelete, false);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Delete 
        ///        Description          : Delete the specified OpRouteData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToDelete">Object to delete.</param>
        public static void Delete(IDataProvider dataProvider, OpRouteData objectToDelete)
        {
            dataProvider.DeleteRouteData(objectToDelete);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Delete 
        ///        Description          : Delete the specified OpOperatorData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToDelete">Object to delete.</param>
        public static void Delete(IDataProvider dataProvider, OpOperatorData objectToDelete)
        {
            // Operator data is always deleted with false for the second provider argument, the
            // same value the matching Save passes.
            dataProvider.DeleteOperatorData(objectToDelete, false);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Delete 
        ///        Description          : Delete the specified OpSessionData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToDelete">Object to delete.</param>
        public static void Delete(IDataProvider dataProvider, OpSessionData objectToDelete)
        {
            dataProvider.DeleteSessionData(objectToDelete);
        }
		#endregion
        
        #region Save
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified IOpData object (overload for save generic apps data (save SetResult if objectToSave is a OpTaskData, SaveData otherwise))
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        ///<param name         = "useDBCollector">Flag for use read or write database as collector db</param>
        public static long Save(IDataProvider dataProvider, IOpData objectToSave, bool useDBCollector = false)
        {
            // Order matters: OpTaskData is tested before OpData, so if a task record also matches
            // a later type it still goes to SaveTaskData and its result path, never to SaveData.
            if (objectToSave is OpTaskData)
                return Save(dataProvider, (OpTaskData)objectToSave);
            else if (objectToSave is OpData)
                return Save(dataProvider, (OpData)objectToSave, useDBCollector);
            else if (objectToSave is OpProfileData)
                return Save(dataProvider, (OpProfileData)objectToSave);
            else if (objectToSave is OpOperatorData)
                return Save(dataProvider, (OpOperatorData)objectToSave);
            else
                throw new ArgumentException("The type " + (objectToSave == null ? "<null>" : objectToSave.GetType().ToString()) + " is not supported");
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpProfileData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpProfileData objectToSave)
        {
            // Returns whatever long the provider gives back for the saved record; this class does
            // not check it.
            return dataProvider.SaveProfileData(objectToSave);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified Data object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        ///<param name         = "useDBCollector">Flag for use read or write database as collector db</param>
        public static long Save(IDataProvider dataProvider, OpData objectToSave, bool useDBCollector = false)
        {
            // Same collector flag rule as Delete: when it is left at false, the provider picks its
            // usual database.
            return dataProvider.SaveData(objectToSave, useDBCollector);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpTaskData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpTaskData objectToSave)
        {
            return dataProvider.SaveTaskData(objectToSave);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpRouteData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpRouteData objectToSave)
        {
            return dataProvider.SaveRouteData(objectToSave);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpRoutePointData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpRoutePointData objectToSave)
        {
            return dataProvider.SaveRoutePointData(objectToSave);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpIssueData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpIssueData objectToSave)
        {
            return dataProvider.SaveIssueData(objectToSave);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpOperatorData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpOperatorData objectToSave)
        {
            // Operator data is always saved with false for the second provider argument, the same
            // value Delete passes.
            return dataProvider.SaveOperatorData(objectToSave, false);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpDistributorData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpDistributorData objectToSave)
        {
            return dataProvider.SaveDistributorData(objectToSave);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpSystemData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpSystemData objectToSave)
        {
            return dataProvider.SaveSystemData(objectToSave);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpPackageData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpPackageData objectToSave)
        {
            return dataProvider.SavePackageData(objectToSave);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpReportData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpReportData objectToSave)
        {
            // Report data is always saved with false for the second provider argument, the same
            // value its Delete passes.
            return dataProvider.SaveReportData(objectToSave, false);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpConsumerData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpConsumerData objectToSave)
        {
            return dataProvider.SaveConsumerData(objectToSave);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpConsumerTypeData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToSave">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpConsumerTypeData objectToSave)
        {
            return dataProvider.SaveConsumerTypeData(objectToSave);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpTariffData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToDelete">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpTariffData objectToDelete)
        {
            // The parameter is named objectToDelete but the record is saved, not deleted.
            return dataProvider.SaveTariffData(objectToDelete);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpModuleData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToDelete">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpModuleData objectToDelete)
        {
            return dataProvider.SaveModuleData(objectToDelete);
        }
		///<summary>
		///        Class                : DataComponent
        ///        Method               : Save 
        ///        Description          : Save the specified OpSessionData object
        ///        Enhancements         :
        ///        Authors              : 
        ///        Date                 :
        ///</summary>
        ///<param name         = "dataProvider">The data provider.</param>
        ///<param name		= "objectToDelete">Object to save.</param>
        public static long Save(IDataProvider dataProvider, OpSessionData objectToDelete)
        {
            return dataProvider.SaveSessionData(objectToDelete);
        }
		#endregion
    }
}
