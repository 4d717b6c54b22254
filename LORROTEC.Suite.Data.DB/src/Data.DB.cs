/*
 * Declares plain data records whose public fields hold database-style values and are marked for
 * both data-contract and binary serialization. Each class has a parameterless constructor and a
 * copy constructor that assigns the source's fields to the new instance one by one. Those copies
 * are shallow. Numbers, dates, nullable numbers and strings end up independent. Object-typed
 * members such as VALUE, FILE_BYTES, FLOOR_PLAN and ROW_VERSION, and the DB_LOCATION array, keep
 * pointing at the same instance as the source. No class validates anything, so any range, required
 * value or consistency between fields depends entirely on whoever fills the records.
 */
namespace LORROTEC.Suite.Data.DB { 
using System;
using System.Runtime.Serialization;

/// <summary>
/// Both attributes are present, so DataContractSerializer writes only the [DataMember] fields,
/// while binary serialization writes every field. For this class the two sets are the same.
/// </summary>
[System.Serializable()]
[DataContract()]
public class DB_ERROR_LOG
{
	[DataMember()]
	public int ID_ERROR_LOG;
	[DataMember()]
	public int APPLICATION_ID;
	[DataMember()]
	public System.DateTime ERROR_DATE;
	[DataMember()]
	public string CLASS_NAME;
	[DataMember()]
	public string FUNCTION_NAME;
	[DataMember()]
	public string SOURCE;
	[DataMember()]
	public string MESSAGE;
	[DataMember()]
	public string STACK_TRACE;
	[DataMember()]
	public string DESCRIPTION;
	/// <summary>
	/// Any int is accepted; no range is checked on assignment, on copy or during serialization.
	/// </summary>
	[DataMember()]
	public int SEVERITY;

	/// <summary>
	/// Copies field by field from clone. A null clone throws NullReferenceException on the first
	/// read, before any field of the new object has been set.
	/// </summary>
	public DB_ERROR_LOG(DB_ERROR_LOG clone)
	{
	    ID_ERROR_LOG = clone.ID_ERROR_LOG;
	    APPLICATION_ID = clone.APPLICATION_ID;
	    ERROR_DATE = clone.ERROR_DATE;
	    CLASS_NAME = clone.CLASS_NAME;
	    FUNCTION_NAME = clone.FUNCTION_NAME;
	    SOURCE = clone.SOURCE;
	    MESSAGE = clone.MESSAGE;
	    STACK_TRACE = clone.STACK_TRACE;
	    DESCRIPTION = clone.DESCRIPTION;
	    SEVERITY = clone.SEVERITY;
	}

	/// <summary>
	/// Leaves every field at its default: 0 for the ints, null for the strings and
	/// DateTime.MinValue for ERROR_DATE.
	/// </summary>
	public DB_ERROR_LOG(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_ETL
{
	[DataMember()]
	public int ID_PARAM;
	[DataMember()]
	public string CODE;
	[DataMember()]
	public string DESCR;
	/// <summary>
	/// Typed as object, so any value fits, and the copy constructor shares it by reference.
	/// Example: if a.VALUE holds an array and b = new DB_ETL(a), writing into that array through b
	/// also changes what a sees, while assigning b.VALUE = 5 leaves a.VALUE as it was.
	/// </summary>
	[DataMember()]
	public object VALUE;

	public DB_ETL(DB_ETL clone)
	{
	    ID_PARAM = clone.ID_PARAM;
	    CODE = clone.CODE;
	    DESCR = clone.DESCR;
	    VALUE = clone.VALUE;
	}

	public DB_ETL(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_FAULT_CODE
{
	[DataMember()]
	public int ID_FAULT_CODE;
	[DataMember()]
	public int ID_FAULT_CODE_TYPE;
	/// <summary>
	/// Nullable, so null stays distinct from 0, and a copy keeps whichever value the source had.
	/// </summary>
	[DataMember()]
	public int? ID_FAULT_CODE_PARENT;
	[DataMember()]
	public string NAME;
	[DataMember()]
	public long? ID_CLIENT_DESCR;
	[DataMember()]
	public long? ID_COMPANY_DESCR;
	[DataMember()]
	public int PRIORITY;
	/// <summary>
	/// This string is not derived from ID_FAULT_CODE_PARENT here; the two agree only if the code
	/// that fills them keeps them in step.
	/// </summary>
	[DataMember()]
	public string FAULT_CODE_HIERARCHY;

	public DB_FAULT_CODE(DB_FAULT_CODE clone)
	{
	    ID_FAULT_CODE = clone.ID_FAULT_CODE;
	    ID_FAULT_CODE_TYPE = clone.ID_FAULT_CODE_TYPE;
	    ID_FAULT_CODE_PARENT = clone.ID_FAULT_CODE_PARENT;
	    NAME = clone.NAME;
	    ID_CLIENT_DESCR = clone.ID_CLIENT_DESCR;
	    ID_COMPANY_DESCR = clone.ID_COMPANY_DESCR;
	    PRIORITY = clone.PRIORITY;
	    FAULT_CODE_HIERARCHY = clone.FAULT_CODE_HIERARCHY;
	}

	public DB_FAULT_CODE(){}
	}

/// <summary>
/// Shares its five-field shape with DB_ISSUE_DATA, DB_LANGUAGE_DATA and DB_LORROTEC_SERVER_DATA: a
/// long id of its own, the owner's int id, ID_DATA_TYPE, INDEX_NBR and an object VALUE that copies
/// share.
/// </summary>
[System.Serializable()]
[DataContract()]
public class DB_FAULT_CODE_DATA
{
	[DataMember()]
	public long ID_FAULT_CODE_DATA;
	[DataMember()]
	public int ID_FAULT_CODE;
	[DataMember()]
	public long ID_DATA_TYPE;
	[DataMember()]
	public int INDEX_NBR;
	[DataMember()]
	public object VALUE;

	public DB_FAULT_CODE_DATA(DB_FAULT_CODE_DATA clone)
	{
	    ID_FAULT_CODE_DATA = clone.ID_FAULT_CODE_DATA;
	    ID_FAULT_CODE = clone.ID_FAULT_CODE;
	    ID_DATA_TYPE = clone.ID_DATA_TYPE;
	    INDEX_NBR = clone.INDEX_NBR;
	    VALUE = clone.VALUE;
	}

	public DB_FAULT_CODE_DATA(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_FAULT_CODE_SUMMARY
{
	[DataMember()]
	public int ID_FAULT_CODE_SUMMARY;
	/// <summary>
	/// Nullable here, although DB_FAULT_CODE and DB_FAULT_CODE_DATA hold ID_FAULT_CODE as a plain
	/// int. Assigning this value into either of them needs explicit handling of null.
	/// </summary>
	[DataMember()]
	public int? ID_FAULT_CODE;
	[DataMember()]
	public int ID_SERVICE_REFERENCE_TYPE;
	/// <summary>
	/// Object-typed, so a copy refers to the same instance as its source.
	/// </summary>
	[DataMember()]
	public object REFERENCE_VALUE;
	/// <summary>
	/// FAULTS_COUNT and TOTAL_COUNT are independent ints; nothing in this class ties one to the
	/// other.
	/// </summary>
	[DataMember()]
	public int FAULTS_COUNT;
	[DataMember()]
	public int TOTAL_COUNT;
	[DataMember()]
	public int ID_FAULT_CODE_SUMMARY_TYPE;

	public DB_FAULT_CODE_SUMMARY(DB_FAULT_CODE_SUMMARY clone)
	{
	    ID_FAULT_CODE_SUMMARY = clone.ID_FAULT_CODE_SUMMARY;
	    ID_FAULT_CODE = clone.ID_FAULT_CODE;
	    ID_SERVICE_REFERENCE_TYPE = clone.ID_SERVICE_REFERENCE_TYPE;
	    REFERENCE_VALUE = clone.REFERENCE_VALUE;
	    FAULTS_COUNT = clone.FAULTS_COUNT;
	    TOTAL_COUNT = clone.TOTAL_COUNT;
	    ID_FAULT_CODE_SUMMARY_TYPE = clone.ID_FAULT_CODE_SUMMARY_TYPE;
	}

	public DB_FAULT_CODE_SUMMARY(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_FAULT_CODE_TYPE
{
	[DataMember()]
	public int ID_FAULT_CODE_TYPE;
	[DataMember()]
	public string NAME;
	[DataMember()]
	public long? ID_DESCR;

	public DB_FAULT_CODE_TYPE(DB_FAULT_CODE_TYPE clone)
	{
	    ID_FAULT_CODE_TYPE = clone.ID_FAULT_CODE_TYPE;
	    NAME = clone.NAME;
	    ID_DESCR = clone.ID_DESCR;
	}

	public DB_FAULT_CODE_TYPE(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_FILE
{
	[DataMember()]
	public long ID_FILE;
	[DataMember()]
	public string PHYSICAL_FILE_NAME;
	/// <summary>
	/// Object-typed and shared by reference between copies. SIZE is a separate nullable field, not
	/// computed from these bytes, so the two can disagree unless the writer keeps them aligned.
	/// </summary>
	[DataMember()]
	public object FILE_BYTES;
	[DataMember()]
	public long? SIZE;
	[DataMember()]
	public System.DateTime INSERT_DATE;
	[DataMember()]
	public string DESCRIPTION;
	[DataMember()]
	public string VERSION;
	[DataMember()]
	public DateTime? LAST_DOWNLOADED;
	/// <summary>
	/// Starts as false on a new instance and is copied as a plain bool.
	/// </summary>
	[DataMember()]
	public bool IS_BLOCKED;

	public DB_FILE(DB_FILE clone)
	{
	    ID_FILE = clone.ID_FILE;
	    PHYSICAL_FILE_NAME = clone.PHYSICAL_FILE_NAME;
	    FILE_BYTES = clone.FILE_BYTES;
	    SIZE = clone.SIZE;
	    INSERT_DATE = clone.INSERT_DATE;
	    DESCRIPTION = clone.DESCRIPTION;
	    VERSION = clone.VERSION;
	    LAST_DOWNLOADED = clone.LAST_DOWNLOADED;
	    IS_BLOCKED = clone.IS_BLOCKED;
	}

	public DB_FILE(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_HOLIDAY_DATE
{
	/// <summary>
	/// There is no id field, and equality is not overridden, so two instances with the same DATE
	/// and COUNTRY_CODE still compare as different objects.
	/// </summary>
	[DataMember()]
	public System.DateTime DATE;
	[DataMember()]
	public string COUNTRY_CODE;

	public DB_HOLIDAY_DATE(DB_HOLIDAY_DATE clone)
	{
	    DATE = clone.DATE;
	    COUNTRY_CODE = clone.COUNTRY_CODE;
	}

	public DB_HOLIDAY_DATE(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_LORROTEC_SERVER
{
	[DataMember()]
	public int ID_LORROTEC_SERVER;
	[DataMember()]
	public string IP_ADDRESS;
	[DataMember()]
	public string DNS_NAME;
	[DataMember()]
	public string WEBSERVICE_ADDRESS;
	/// <summary>
	/// Nullable, so a missing timeout (null) stays distinct from a timeout of 0.
	/// </summary>
	[DataMember()]
	public int? WEBSERVICE_TIMEOUT;
	[DataMember()]
	public string LOGIN;
	[DataMember()]
	public string PASSWORD;
	[DataMember()]
	public string STANDARD_DESCRIPTION;
	[DataMember()]
	public bool IS_GOOD;
	[DataMember()]
	public System.DateTime CREATION_DATE;
	[DataMember()]
	public string UTDC_SSEC_USER;
	[DataMember()]
	public string UTDC_SSEC_PASS;
	[DataMember()]
	public string COLLATION;
	[DataMember()]
	public string DB_NAME;
	[DataMember()]
	public int LORROTEC_SERVER_VERSION;
	[DataMember()]
	public bool IS_IMRLT;

	/// <summary>
	/// All sixteen fields are value types, nullable value types or strings. Because strings are
	/// immutable, the copy shares no mutable state with its source.
	/// </summary>
	public DB_LORROTEC_SERVER(DB_LORROTEC_SERVER clone)
	{
	    ID_LORROTEC_SERVER = clone.ID_LORROTEC_SERVER;
	    IP_ADDRESS = clone.IP_ADDRESS;
	    DNS_NAME = clone.DNS_NAME;
	    WEBSERVICE_ADDRESS = clone.WEBSERVICE_ADDRESS;
	    WEBSERVICE_TIMEOUT = clone.WEBSERVICE_TIMEOUT;
	    LOGIN = clone.LOGIN;
	    PASSWORD = clone.PASSWORD;
	    STANDARD_DESCRIPTION = clone.STANDARD_DESCRIPTION;
	    IS_GOOD = clone.IS_GOOD;
	    CREATION_DATE = clone.CREATION_DATE;
	    UTDC_SSEC_USER = clone.UTDC_SSEC_USER;
	    UTDC_SSEC_PASS = clone.UTDC_SSEC_PASS;
	    COLLATION = clone.COLLATION;
	    DB_NAME = clone.DB_NAME;
	    LORROTEC_SERVER_VERSION = clone.LORROTEC_SERVER_VERSION;
	    IS_IMRLT = clone.IS_IMRLT;
	}

	public DB_LORROTEC_SERVER(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_LORROTEC_SERVER_DATA
{
	[DataMember()]
	public long ID_LORROTEC_SERVER_DATA;
	[DataMember()]
	public int ID_LORROTEC_SERVER;
	[DataMember()]
	public long ID_DATA_TYPE;
	[DataMember()]
	public int INDEX_NBR;
	/// <summary>
	/// VALUE is shared between copies. The record is identified by ID_LORROTEC_SERVER_DATA, and
	/// ID_DATA_TYPE plus INDEX_NBR pick out the slot within the server.
	/// </summary>
	[DataMember()]
	public object VALUE;

	public DB_LORROTEC_SERVER_DATA(DB_LORROTEC_SERVER_DATA clone)
	{
	    ID_LORROTEC_SERVER_DATA = clone.ID_LORROTEC_SERVER_DATA;
	    ID_LORROTEC_SERVER = clone.ID_LORROTEC_SERVER;
	    ID_DATA_TYPE = clone.ID_DATA_TYPE;
	    INDEX_NBR = clone.INDEX_NBR;
	    VALUE = clone.VALUE;
	}

	public DB_LORROTEC_SERVER_DATA(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_ISSUE
{
	[DataMember()]
	public int ID_ISSUE;
	[DataMember()]
	public int ID_ACTOR;
	[DataMember()]
	public int ID_OPERATOR_REGISTERING;
	/// <summary>
	/// Nullable, while ID_OPERATOR_REGISTERING is not, so only this operator id can be absent on a
	/// new instance.
	/// </summary>
	[DataMember()]
	public int? ID_OPERATOR_PERFORMER;
	[DataMember()]
	public int ID_ISSUE_TYPE;
	[DataMember()]
	public int ID_ISSUE_STATUS;
	[DataMember()]
	public int ID_DISTRIBUTOR;
	[DataMember()]
	public DateTime? REALIZATION_DATE;
	[DataMember()]
	public System.DateTime CREATION_DATE;
	[DataMember()]
	public string SHORT_DESCR;
	[DataMember()]
	public string LONG_DESCR;
	[DataMember()]
	public Int64? ID_LOCATION;
	[DataMember()]
	public System.DateTime? DEADLINE;
	[DataMember()]
	public int ID_PRIORITY;
	/// <summary>
	/// Object-typed and copied by reference, so a DB_ISSUE copy and its source hold the same
	/// ROW_VERSION instance.
	/// </summary>
	[DataMember()]
	public Object ROW_VERSION;

	/// <summary>
	/// ROW_VERSION is the only member whose instance the copy shares with its source; every other
	/// field is a value, a nullable value or a string.
	/// </summary>
	public DB_ISSUE(DB_ISSUE clone)
	{
	    ID_ISSUE = clone.ID_ISSUE;
	    ID_ACTOR = clone.ID_ACTOR;
	    ID_OPERATOR_REGISTERING = clone.ID_OPERATOR_REGISTERING;
	    ID_OPERATOR_PERFORMER = clone.ID_OPERATOR_PERFORMER;
	    ID_ISSUE_TYPE = clone.ID_ISSUE_TYPE;
	    ID_ISSUE_STATUS = clone.ID_ISSUE_STATUS;
	    ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
	    REALIZATION_DATE = clone.REALIZATION_DATE;
	    CREATION_DATE = clone.CREATION_DATE;
	    SHORT_DESCR = clone.SHORT_DESCR;
	    LONG_DESCR = clone.LONG_DESCR;
	    ID_LOCATION = clone.ID_LOCATION;
	    DEADLINE = clone.DEADLINE;
	    ID_PRIORITY = clone.ID_PRIORITY;
	    ROW_VERSION = clone.ROW_VERSION;
	}

	public DB_ISSUE(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_ISSUE_DATA
{
	[DataMember()]
	public long ID_ISSUE_DATA;
	[DataMember()]
	public int ID_ISSUE;
	[DataMember()]
	public long ID_DATA_TYPE;
	[DataMember()]
	public int INDEX_NBR;
	[DataMember()]
	public object VALUE;

	public DB_ISSUE_DATA(DB_ISSUE_DATA clone)
	{
	    ID_ISSUE_DATA = clone.ID_ISSUE_DATA;
	    ID_ISSUE = clone.ID_ISSUE;
	    ID_DATA_TYPE = clone.ID_DATA_TYPE;
	    INDEX_NBR = clone.INDEX_NBR;
	    VALUE = clone.VALUE;
	}

	public DB_ISSUE_DATA(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_ISSUE_GROUP
{
	[DataMember()]
	public int ID_ISSUE_GROUP;
	/// <summary>
	/// Nullable, so null is kept apart from 0 through copies and serialization.
	/// </summary>
	[DataMember()]
	public int? ID_PARENT_GROUP;
	[DataMember()]
	public string NAME;
	[DataMember()]
	public System.DateTime DATE_CREATED;
	[DataMember()]
	public int ID_DISTRIBUTOR;

	public DB_ISSUE_GROUP(DB_ISSUE_GROUP clone)
	{
	    ID_ISSUE_GROUP = clone.ID_ISSUE_GROUP;
	    ID_PARENT_GROUP = clone.ID_PARENT_GROUP;
	    NAME = clone.NAME;
	    DATE_CREATED = clone.DATE_CREATED;
	    ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
	}

	public DB_ISSUE_GROUP(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_ISSUE_HISTORY
{
	[DataMember()]
	public int ID_ISSUE_HISTORY;
	[DataMember()]
	public int ID_ISSUE;
	[DataMember()]
	public int ID_ISSUE_STATUS;
	[DataMember()]
	public int ID_OPERATOR;
	[DataMember()]
	public System.DateTime START_DATE;
	/// <summary>
	/// END_DATE is nullable while START_DATE is not. No check here keeps END_DATE at or after
	/// START_DATE.
	/// </summary>
	[DataMember()]
	public System.DateTime? END_DATE;
	[DataMember()]
	public string NOTES;
	[DataMember()]
	public string SHORT_DESCR;
	[DataMember()]
	public System.DateTime? DEADLINE;
	/// <summary>
	/// This is int? here but a plain int in DB_ISSUE. Copying a history value back into
	/// DB_ISSUE.ID_PRIORITY therefore needs a decision for null.
	/// </summary>
	[DataMember()]
	public int? ID_PRIORITY;
	[DataMember()]
	public Object ROW_VERSION;

	public DB_ISSUE_HISTORY(DB_ISSUE_HISTORY clone)
	{
	    ID_ISSUE_HISTORY = clone.ID_ISSUE_HISTORY;
	    ID_ISSUE = clone.ID_ISSUE;
	    ID_ISSUE_STATUS = clone.ID_ISSUE_STATUS;
	    ID_OPERATOR = clone.ID_OPERATOR;
	    START_DATE = clone.START_DATE;
	    END_DATE = clone.END_DATE;
	    NOTES = clone.NOTES;
	    SHORT_DESCR = clone.SHORT_DESCR;
	    DEADLINE = clone.DEADLINE;
	    ID_PRIORITY = clone.ID_PRIORITY;
	    ROW_VERSION = clone.ROW_VERSION;
	}

	public DB_ISSUE_HISTORY(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_ISSUE_STATUS
{
	[DataMember()]
	public int ID_ISSUE_STATUS;
	[DataMember()]
	public long? ID_DESCR;
	[DataMember()]
	public string DESCRIPTION;

	public DB_ISSUE_STATUS(DB_ISSUE_STATUS clone)
	{
	    ID_ISSUE_STATUS = clone.ID_ISSUE_STATUS;
	    ID_DESCR = clone.ID_DESCR;
	    DESCRIPTION = clone.DESCRIPTION;
	}

	public DB_ISSUE_STATUS(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_ISSUE_TYPE
{
	[DataMember()]
	public int ID_ISSUE_TYPE;
	[DataMember()]
	public long? ID_DESCR;
	[DataMember()]
	public string DESCRIPTION;

	public DB_ISSUE_TYPE(DB_ISSUE_TYPE clone)
	{
	    ID_ISSUE_TYPE = clone.ID_ISSUE_TYPE;
	    ID_DESCR = clone.ID_DESCR;
	    DESCRIPTION = clone.DESCRIPTION;
	}

	public DB_ISSUE_TYPE(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_LANGUAGE
{
	[DataMember()]
	public int ID_LANGUAGE;
	[DataMember()]
	public string NAME;
	[DataMember()]
	public string CULTURE_CODE;
	/// <summary>
	/// Stored separately from CULTURE_CODE; nothing here checks that the two describe the same
	/// culture.
	/// </summary>
	[DataMember()]
	public int CULTURE_LANGID;

	public DB_LANGUAGE(DB_LANGUAGE clone)
	{
	    ID_LANGUAGE = clone.ID_LANGUAGE;
	    NAME = clone.NAME;
	    CULTURE_CODE = clone.CULTURE_CODE;
	    CULTURE_LANGID = clone.CULTURE_LANGID;
	}

	public DB_LANGUAGE(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_LANGUAGE_DATA
{
	[DataMember()]
	public long ID_LANGUAGE_DATA;
	[DataMember()]
	public int ID_LANGUAGE;
	[DataMember()]
	public long ID_DATA_TYPE;
	[DataMember()]
	public int INDEX_NBR;
	[DataMember()]
	public object VALUE;

	public DB_LANGUAGE_DATA(DB_LANGUAGE_DATA clone)
	{
	    ID_LANGUAGE_DATA = clone.ID_LANGUAGE_DATA;
	    ID_LANGUAGE = clone.ID_LANGUAGE;
	    ID_DATA_TYPE = clone.ID_DATA_TYPE;
	    INDEX_NBR = clone.INDEX_NBR;
	    VALUE = clone.VALUE;
	}

	public DB_LANGUAGE_DATA(){}
	}

/// <summary>
/// Unlike the other classes in this namespace, three fields here lack [DataMember].
/// DataContractSerializer skips them, while binary serialization under [Serializable] still writes
/// them.
/// </summary>
[System.Serializable()]
[DataContract()]
public class DB_LOCATION
{
	/// <summary>
	/// Copies the three U_ fields that sit outside the data contract; the copy constructor calls it
	/// last. Any new field outside the contract has to be added here to survive copying.
	/// U_DATA_ARRAY is shared, so replacing an element through the copy also shows in the source.
	/// </summary>
	private void CloneUser(DB_LOCATION clone)
	{
	    U_STATUS = clone.U_STATUS;
	    U_GROUP_NAME = clone.U_GROUP_NAME;
	    U_DATA_ARRAY = clone.U_DATA_ARRAY;
	}

	[DataMember()]
	public long ID_LOCATION;
	[DataMember()]
	public int ID_LOCATION_TYPE;
	[DataMember()]
	public long? ID_LOCATION_PATTERN;
	[DataMember()]
	public long? ID_DESCR_PATTERN;
	[DataMember()]
	public int ID_DISTRIBUTOR;
	[DataMember()]
	public int? ID_CONSUMER;
	[DataMember()]
	public int ID_LOCATION_STATE_TYPE;
	[DataMember()]
	public bool IN_KPI;
	[DataMember()]
	public bool ALLOW_GROUPING;
	[DataMember()]
	public int? ID_SERVER;
	/// <summary>
	/// Example: a location with U_STATUS 3 and a U_GROUP_NAME comes back from a data-contract round
	/// trip with U_STATUS 0 and both reference fields null. These fields are not written, and
	/// deserialization does not run a constructor.
	/// </summary>
	public int U_STATUS;
	public string U_GROUP_NAME;
	public DB_DATA[] U_DATA_ARRAY;

	public DB_LOCATION(DB_LOCATION clone)
	{
	    ID_LOCATION = clone.ID_LOCATION;
	    ID_LOCATION_TYPE = clone.ID_LOCATION_TYPE;
	    ID_LOCATION_PATTERN = clone.ID_LOCATION_PATTERN;
	    ID_DESCR_PATTERN = clone.ID_DESCR_PATTERN;
	    ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
	    ID_CONSUMER = clone.ID_CONSUMER;
	    ID_LOCATION_STATE_TYPE = clone.ID_LOCATION_STATE_TYPE;
	    IN_KPI = clone.IN_KPI;
	    ALLOW_GROUPING = clone.ALLOW_GROUPING;
	    ID_SERVER = clone.ID_SERVER;
	    CloneUser(clone);
	}

	public DB_LOCATION(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_LOCATION_CONSUMER_HISTORY
{
	[DataMember()]
	public long ID_LOCATION_CONSUMER_HISTORY;
	[DataMember()]
	public long ID_LOCATION;
	[DataMember()]
	public int ID_CONSUMER;
	[DataMember()]
	public System.DateTime START_TIME;
	[DataMember()]
	public System.DateTime? END_TIME;
	[DataMember()]
	public string NOTES;

	public DB_LOCATION_CONSUMER_HISTORY(DB_LOCATION_CONSUMER_HISTORY clone)
	{
	    ID_LOCATION_CONSUMER_HISTORY = clone.ID_LOCATION_CONSUMER_HISTORY;
	    ID_LOCATION = clone.ID_LOCATION;
	    ID_CONSUMER = clone.ID_CONSUMER;
	    START_TIME = clone.START_TIME;
	    END_TIME = clone.END_TIME;
	    NOTES = clone.NOTES;
	}

	public DB_LOCATION_CONSUMER_HISTORY(){}
	}

[System.Serializable()]
[DataContract()]
public class DB_LOCATION_DETAILS
{
	[DataMember()]
	public long ID_LOCATION_DETAILS;
	[DataMember()]
	public long ID_LOCATION;
	[DataMember()]
	public string CID;
	[DataMember()]
	public string NAME;
	[DataMember()]
	public string CITY;
	[DataMember()]
	public string ADDRESS;
	[DataMember()]
	public string ZIP;
	[DataMember()]
	public string COUNTRY;
	/// <summary>
	/// LATITUDE and LONGITUDE are kept as strings, with no numeric parsing or range check in this
	/// class.
	/// </summary>
	[DataMember()]
	public string LATITUDE;
	[DataMember()]
	public string LONGITUDE;
	[DataMember()]
	public int? LORROTEC_SERVER;
	[DataMember()]
	public System.DateTime? CREATION_DATE;
	[DataMember()]
	public string LOCATION_MEMO;
	[DataMember()]
	public long? LOCATION_SOURCE_SERVER_ID;
	/// <summary>
	/// ID_DISTRIBUTOR, ID_LOCATION_TYPE, ID_LOCATION_STATE_TYPE, IN_KPI and ALLOW_GROUPING repeat
	/// fields of DB_LOCATION with the same types. Nothing here keeps the two records in step.
	/// </summary>
	[DataMember()]
	public int ID_DISTRIBUTOR;
	[DataMember()]
	public int ID_LOCATION_TYPE;
	[DataMember()]
	public int ID_LOCATION_STATE_TYPE;
	[DataMember()]
	public bool IN_KPI;
	[DataMember()]
	public bool ALLOW_GROUPING;

	public DB_LOCATION_DETAILS(DB_LOCATION_DETAILS clone)
	{
	    ID_LOCATION_DETAILS = clone.ID_LOCATION_DETAILS;
	    ID_LOCATION = clone.ID_LOCATION;
	    CID = clone.CID;
	    NAME = clone.NAME;
	    CITY = clone.CITY;
	    ADDRESS = clone.ADDRESS;
	    ZIP = clone.ZIP;
	    COUNTRY = clone.COUNTRY;
	    LATITUDE = clone.LATITUDE;
	    LONGITUDE = clone.LONGITUDE;
	    LORROTEC_SERVER = clone.LORROTEC_SERVER;
	    CREATION_DATE = clone.CREATION_DATE;
	    LOCATION_MEMO = clone.LOCATION_MEMO;
	    LOCATION_SOURCE_SERVER_ID = clone.LOCATION_SOURCE_SERVER_ID;
	    ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
	    ID_LOCATION_TYPE = clone.ID_LOCATION_TYPE;
	    ID_LOCATION_STATE_TYPE = clone.ID_LOCATION_STATE_TYPE;
	    IN_KPI = clone.IN_KPI;
	    ALLOW_GROUPING = clone.ALLOW_GROUPING;
	}

	public DB_LOCATION_DETAILS(){}
	}

/// <summary>
/// Has no id field of its own. ID_LOCATION and ENTRANCE_INDEX_NBR are the fields it shares with
/// DB_LOCATION_ENTRANCE_FLOOR.
/// </summary>
[System.Serializable()]
[DataContract()]
public class DB_LOCATION_ENTRANCE
{
	[DataMember()]
	public long ID_LOCATION;
	[DataMember()]
	public int ENTRANCE_INDEX_NBR;
	/// <summary>
	/// A plain int that is not tied to any count of section or floor records.
	/// </summary>
	[DataMember()]
	public int SECTION_COUNT;
	[DataMember()]
	public string NAME;
	/// <summary>
	/// Object-typed, so copies share the same floor-plan instance with their source.
	/// </summary>
	[DataMember()]
	public Object FLOOR_PLAN;

	public DB_LOCATION_ENTRANCE(DB_LOCATION_ENTRANCE clone)
	{
	    ID_LOCATION = clone.ID_LOCATION;
	    ENTRANCE_INDEX_NBR = clone.ENTRANCE_INDEX_NBR;
	    SECTION_COUNT = clone.SECTION_COUNT;
	    NAME = clone.NAME;
	    FLOOR_PLAN = clone.FLOOR_PLAN;
	}

	public DB_LOCATION_ENTRANCE(){}
	}

/// <summary>
/// Repeats ID_LOCATION and ENTRANCE_INDEX_NBR from DB_LOCATION_ENTRANCE and adds FLOOR_INDEX_NBR.
/// Matching those values is the only link between the two classes; no object reference joins them.
/// </summary>
[System.Serializable()]
[DataContract()]
public class DB_LOCATION_ENTRANCE_FLOOR
{
	[DataMember()]
	public long ID_LOCATION;
	[DataMember()]
	public int ENTRANCE_INDEX_NBR;
	[DataMember()]
	public int FLOOR_INDEX_NBR;
	[DataMember()]
	public string NAME;

	public DB_LOCATION_ENTRANCE_FLOOR(DB_LOCATION_ENTRANCE_FLOOR clone)
	{
	    ID_LOCATION = clone.ID_LOCATION;
	    ENTRANCE_INDEX_NBR = clone.ENTRANCE_INDEX_NBR;
	    FLOOR_INDEX_NBR = clone.FLOOR_INDEX_NBR;
	    NAME = clone.NAME;
	}

	public DB_LOCATION_ENTRANCE_FLOOR(){}
	}

}
