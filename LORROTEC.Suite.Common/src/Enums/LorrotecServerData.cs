namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Values of a LORROTEC server (its server data). The value is the data type id (ID_DATA_TYPE) the value is stored under; the code states none, so the members keep their declared order.
    /// </summary>
    public enum LorrotecServerData
    {
        ACTION_QUEUE_NAME,
        CORE_SERVER_ID,
        DBCOLLECTOR_WEBSERVICE_ADDRESS,
        DBCOLLECTOR_WEBSERVICE_BINDING,
        DBCOLLECTOR_WEBSERVICE_CALLBACKADDRESS,
        DEPLOYMENT_SERVER_ID,
        DSSDATAACCESS_WEBSERVICE_ADDRESS,
        DW_SERVER_ID,
        ESB_DRIVER_WEBSERVICE_ADDRESS,
        ESB_DRIVER_WEBSERVICE_BINDING,
        ESB_DRIVER_WEBSERVICE_CALLBACKADDRESS,
        HOST_MSMQ,
        IMRELISE_WEBSERVICE_ADDRESS,
        IMREVAR_WEBSERVICE_ADDRESS,
        IS_IMRSC,
        IS_LOCALHOST,
        PERFORMANCE_WEBSERVICE_ADDRESS,
        PERFORMANCE_WEBSERVICE_BINDING,
        PERFORMANCE_WEBSERVICE_CALLBACKADDRESS,
        PHONE,
        R_WEBSERVICE_ADDRESS,
        SIMAX_WEBSERVICE_ADDRESS,
        SIMAX_WEBSERVICE_BINDING,
        USERPORTAL_WEBSERVICE_ADDRESS
    }
}
