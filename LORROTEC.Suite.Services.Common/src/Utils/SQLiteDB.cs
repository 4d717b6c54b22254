/*
 * Defines the row types for a local SQLite store that is read and written through sqlite-net. Most
 * nested classes derive from a matching DB.DB_* type and redeclare its properties with new. Each
 * redeclared getter and setter forwards to the base member, so a value set through either view is
 * seen through the other. The redeclarations are where the PrimaryKey and AutoIncrement attributes
 * sit, and a few of them expose a VALUE-like member as string or long? with a conversion on read
 * or on copy. Cloning constructors copy a DB_* instance into the local type field by field, and
 * every class that has one also declares a parameterless constructor so sqlite-net can build rows
 * when reading. QUEUE_LIST, IMRSE_PROC_ARG and USER_SESSION stand alone with auto-properties, and
 * no state is shared between any of the classes.
 */
using LORROTEC.Suite.Data;
using DB = LORROTEC.Suite.Data.DB;
using SQLite;
using System;
using System.Globalization;

namespace LORROTEC.Suite.Services.Common.Utils
{
    /// <summary>
    /// Has no fields or methods of its own; it only groups the nested row classes, so callers name
    /// them as SQLiteDB.ACTION, SQLiteDB.TASK and so on. Without a Table attribute, sqlite-net
    /// names each table after the nested class's simple name, so SQLiteDB.DATA maps to a table
    /// called DATA.
    /// </summary>
    public class SQLiteDB
    {
        #region Subclasses    

        /// <summary>
        /// Local row for DB_ACTION. The key is a caller-supplied long and is not auto-incremented,
        /// so an ACTION created with the parameterless constructor and left at ID_ACTION 0 would
        /// collide on insert with any other row whose key is also 0.
        /// </summary>
        public class ACTION : DB.DB_ACTION
        {
            /// <summary>
            /// The key attribute sits on this redeclaration because the hidden property belongs to
            /// the base type. The accessors only forward, so setting ID_ACTION here and then
            /// reading it through a DB_ACTION reference to the same object gives the same number.
            /// </summary>
            [PrimaryKeyAttribute()]
            public new long ID_ACTION
            {
                get { return base.ID_ACTION; }
                set { base.ID_ACTION = value; }
            }

            public new long? SERIAL_NBR
            {
                get { return base.SERIAL_NBR; }
                set { base.SERIAL_NBR = value; }
            }

            public new long? ID_METER
            {
                get { return base.ID_METER; }
                set { base.ID_METER = value; }
            }

            public new long? ID_LOCATION
            {
                get { return base.ID_LOCATION; }
                set { base.ID_LOCATION = value; }
            }

            public new int ID_ACTION_TYPE
            {
                get { return base.ID_ACTION_TYPE; }
                set { base.ID_ACTION_TYPE = value; }
            }

            public new int ID_ACTION_STATUS
            {
                get { return base.ID_ACTION_STATUS; }
                set { base.ID_ACTION_STATUS = value; }
            }

            public new long ID_ACTION_DATA
            {
                get { return base.ID_ACTION_DATA; }
                set { base.ID_ACTION_DATA = value; }
            }

            public new long? ID_ACTION_PARENT
            {
                get { return base.ID_ACTION_PARENT; }
                set { base.ID_ACTION_PARENT = value; }
            }

            public new long? ID_DATA_ARCH
            {
                get { return base.ID_DATA_ARCH; }
                set { base.ID_DATA_ARCH = value; }
            }

            public new int? ID_MODULE
            {
                get { return base.ID_MODULE; }
                set { base.ID_MODULE = value; }
            }

            public new int? ID_OPERATOR
            {
                get { return base.ID_OPERATOR; }
                set { base.ID_OPERATOR = value; }
            }

            /// <summary>
            /// A non-nullable DateTime. It stays at DateTime.MinValue unless it is assigned by a
            /// caller, a constructor or the base type.
            /// </summary>
            public new DateTime CREATION_DATE
            {
                get { return base.CREATION_DATE; }
                set { base.CREATION_DATE = value; }
            }

            //Konstruktory
            public ACTION()
            { }
            /// <summary>
            /// Copies all twelve redeclared members from a DB_ACTION through the properties above,
            /// which write straight into the base members. A member of DB_ACTION that is not
            /// redeclared here is not copied, so a new base field also needs a line in this
            /// constructor. A null clone throws NullReferenceException at the first read.
            /// </summary>
            public ACTION(DB.DB_ACTION clone)
            {
                ID_ACTION = clone.ID_ACTION;
                SERIAL_NBR = clone.SERIAL_NBR;
                ID_METER = clone.ID_METER;
                ID_LOCATION = clone.ID_LOCATION;
                ID_ACTION_TYPE = clone.ID_ACTION_TYPE;
                ID_ACTION_STATUS = clone.ID_ACTION_STATUS;
                ID_ACTION_DATA = clone.ID_ACTION_DATA;
                ID_ACTION_PARENT = clone.ID_ACTION_PARENT;
                ID_DATA_ARCH = clone.ID_DATA_ARCH;
                ID_MODULE = clone.ID_MODULE;
                ID_OPERATOR = clone.ID_OPERATOR;
                CREATION_DATE = clone.CREATION_DATE;
            }
        }

        /// <summary>
        /// Local row for DB_ARTICLE whose key is auto-incremented. On a plain sqlite-net Insert the
        /// key column is left for SQLite to fill, and the generated id is written back into
        /// ID_ARTICLE afterwards.
        /// </summary>
        public class ARTICLE : DB.DB_ARTICLE
        {
            /// <summary>
            /// Because AutoIncrement is set, any ID_ARTICLE already on the object is not sent by
            /// Insert. Only an insert that writes every column, such as InsertOrReplace, stores a
            /// chosen id.
            /// </summary>
            [PrimaryKeyAttribute(), AutoIncrementAttribute()]
            public new long ID_ARTICLE
            {
                get { return base.ID_ARTICLE; }
                set { base.ID_ARTICLE = value; }
            }

            public new long? EXTERNAL_ID
            {
                get { return base.EXTERNAL_ID; }
                set { base.EXTERNAL_ID = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

            public new string DESCRIPTION
            {
                get { return base.DESCRIPTION; }
                set { base.DESCRIPTION = value; }
            }

            public new bool IS_UNIQUE
            {
                get { return base.IS_UNIQUE; }
                set { base.IS_UNIQUE = value; }
            }

            /// <summary>
            /// VISIBLE is the only nullable flag here, so it can hold null alongside true and
            /// false. IS_UNIQUE and IS_VELVIRA can only be true or false.
            /// </summary>
            public new bool? VISIBLE
            {
                get { return base.VISIBLE; }
                set { base.VISIBLE = value; }
            }

            public new bool IS_VELVIRA
            {
                get { return base.IS_VELVIRA; }
                set { base.IS_VELVIRA = value; }
            }

            public ARTICLE()
            { }


            /// <summary>
            /// Copies seven members, ID_ARTICLE included. If this object is then stored with a
            /// plain Insert, the copied id is replaced by the one SQLite generates, so a local row
            /// keeps the source id only through an insert that includes the key column.
            /// </summary>
            public ARTICLE(DB.DB_ARTICLE clone)
            {
                ID_ARTICLE = clone.ID_ARTICLE;
                EXTERNAL_ID = clone.EXTERNAL_ID;
                NAME = clone.NAME;
                DESCRIPTION = clone.DESCRIPTION;
                IS_UNIQUE = clone.IS_UNIQUE;
                VISIBLE = clone.VISIBLE;
                IS_VELVIRA = clone.IS_VELVIRA;
            }
        }

        /// <summary>
        /// Local row for DB_ACTOR with a caller-supplied int key. It has only a parameterless
        /// constructor, so rows are filled by setting properties one by one or by sqlite-net when
        /// reading.
        /// </summary>
        public class ACTOR : DB.DB_ACTOR
        {
            [PrimaryKeyAttribute()]
            public new int ID_ACTOR
            {
                get { return base.ID_ACTOR; }
                set { base.ID_ACTOR = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

            public new string SURNAME
            {
                get { return base.SURNAME; }
                set { base.SURNAME = value; }
            }

            public new string CITY
            {
                get { return base.CITY; }
                set { base.CITY = value; }
            }

            public  new string ADDRESS
            {
                get { return base.ADDRESS; }
                set { base.ADDRESS = value; }
            }

            public  new string POSTCODE
            {
                get { return base.POSTCODE; }
                set { base.POSTCODE = value; }
            }

            public new string EMAIL
            {
                get { return base.EMAIL; }
                set { base.EMAIL = value; }
            }

            public new string MOBILE
            {
                get { return base.MOBILE; }
                set { base.MOBILE = value; }
            }

            public new string PHONE
            {
                get { return base.PHONE; }
                set { base.PHONE = value; }
            }

            public new int ID_LANGUAGE
            {
                get { return base.ID_LANGUAGE; }
                set { base.ID_LANGUAGE = value; }
            }

             public new string DESCRIPTION
            {
                get { return base.DESCRIPTION; }
                set { base.DESCRIPTION = value; }
            }

            /// <summary>
            /// A byte array, which sqlite-net stores as a blob column. An unset AVATAR is null, not
            /// an empty array, unless the base type sets it.
            /// </summary>
            public new byte[] AVATAR
            {
                get { return base.AVATAR; }
                set { base.AVATAR = value; }
            }

            public ACTOR()
            { }

        }

        /// <summary>
        /// Local row for DB_CONSUMER keyed by a caller-supplied int. ID_CONSUMER_TYPE is nullable,
        /// while ID_ACTOR and ID_DISTRIBUTOR are plain ints and read as 0 until they are set.
        /// </summary>
        public class CONSUMER : DB.DB_CONSUMER
        {
            [PrimaryKeyAttribute()]
            public new int ID_CONSUMER
            {
                get { return base.ID_CONSUMER; }
                set { base.ID_CONSUMER = value; }
            }

            /// <summary>
            /// Has the same name and type as CONSUMER_TYPE.ID_CONSUMER_TYPE below, apart from being
            /// nullable here.
            /// </summary>
            public new int? ID_CONSUMER_TYPE
            {
                get { return base.ID_CONSUMER_TYPE; }
                set { base.ID_CONSUMER_TYPE = value; }
            }

            public new int ID_ACTOR
            {
                get { return base.ID_ACTOR; }
                set { base.ID_ACTOR = value; }
            }

            public new int ID_DISTRIBUTOR
            {
                get { return base.ID_DISTRIBUTOR; }
                set { base.ID_DISTRIBUTOR = value; }
            }

            public new string DESCRIPTION
            {
                get { return base.DESCRIPTION; }
                set { base.DESCRIPTION = value; }
            }

            public new bool IS_BLOCKED
            {
                get { return base.IS_BLOCKED; }
                set { base.IS_BLOCKED = value; }
            }

            public CONSUMER()
            { }
        }

        /// <summary>
        /// Lookup row for DB_CONSUMER_TYPE with an int key supplied by the caller. ID_DESCR has the
        /// same name and long type as DESCR.ID_DESCR.
        /// </summary>
        public class CONSUMER_TYPE : DB.DB_CONSUMER_TYPE
        {
            [PrimaryKeyAttribute()]
            public new int ID_CONSUMER_TYPE
            {
                get { return base.ID_CONSUMER_TYPE; }
                set { base.ID_CONSUMER_TYPE = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

            public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

            public new int ID_DISTRIBUTOR
            {
                get { return base.ID_DISTRIBUTOR; }
                set { base.ID_DISTRIBUTOR = value; }
            }

            public CONSUMER_TYPE()
            { }
        }

        /// <summary>
        /// No property here carries PrimaryKey, so the local table has no declared key. Insert and
        /// queries work, but sqlite-net's object-based Update and Delete need a key and cannot be
        /// used with this type.
        /// </summary>
        public class DATA_FORMAT_GROUP_DETAILS : DB.DB_DATA_FORMAT_GROUP_DETAILS
        {
            public new int ID_DATA_FORMAT_GROUP
            {
                get { return base.ID_DATA_FORMAT_GROUP; }
                set { base.ID_DATA_FORMAT_GROUP = value; }
            }

            public new long ID_DATA_TYPE
            {
                get { return base.ID_DATA_TYPE; }
                set { base.ID_DATA_TYPE = value; }
            }

            /// <summary>
            /// The in and out format and unit ids are all nullable; only ID_DATA_FORMAT_GROUP and
            /// ID_DATA_TYPE must hold a value.
            /// </summary>
            public new int? ID_DATA_TYPE_FORMAT_IN
            {
                get { return base.ID_DATA_TYPE_FORMAT_IN; }
                set { base.ID_DATA_TYPE_FORMAT_IN = value; }
            }

            public new int? ID_DATA_TYPE_FORMAT_OUT
            {
                get { return base.ID_DATA_TYPE_FORMAT_OUT; }
                set { base.ID_DATA_TYPE_FORMAT_OUT = value; }
            }

            public new int? ID_UNIT_IN
            {
                get { return base.ID_UNIT_IN; }
                set { base.ID_UNIT_IN = value; }
            }

            public new int? ID_UNIT_OUT
            {
                get { return base.ID_UNIT_OUT; }
                set { base.ID_UNIT_OUT = value; }
            }
        }

        /// <summary>
        /// Local row for DB_DATA keyed by a caller-supplied long, with VALUE redeclared as string
        /// so the local column holds text.
        /// </summary>
        public class DATA : DB.DB_DATA
        {
            [PrimaryKeyAttribute()]
            public new long ID_DATA
            {
                get { return base.ID_DATA; }
                set { base.ID_DATA = value; }
            }

            public new long? SERIAL_NBR
            {
                get { return base.SERIAL_NBR; }
                set { base.SERIAL_NBR = value; }
            }

            public new long? ID_METER
            {
                get { return base.ID_METER; }
                set { base.ID_METER = value; }
            }

            public new long? ID_LOCATION
            {
                get { return base.ID_LOCATION; }
                set { base.ID_LOCATION = value; }
            }

            public new long ID_DATA_TYPE
            {
                get { return base.ID_DATA_TYPE; }
                set { base.ID_DATA_TYPE = value; }
            }

            public new int INDEX_NBR
            {
                get { return base.INDEX_NBR; }
                set { base.INDEX_NBR = value; }
            }

            /// <summary>
            /// The cast in the getter expects the base VALUE to hold a string or null, which is
            /// what this setter and both constructors store. A non-string placed in the base member
            /// through a DB_DATA reference would make the cast throw InvalidCastException.
            /// </summary>
            public new string VALUE
            {
                get { return (string)base.VALUE; }
                set { base.VALUE = value; }
            }

            public new int STATUS
            {
                get { return base.STATUS; }
                set { base.STATUS = value; }
            }

            public DATA()
            { }

            /// <summary>
            /// Builds a local row from a DB_DATA and turns VALUE into text with ToString, keeping
            /// null as null. ToString follows the value's own formatting, which for numbers depends
            /// on the current culture: a double 1.5 becomes "1.5" under an English culture and
            /// "1,5" under a culture with a comma decimal separator.
            /// </summary>
            public DATA(DB.DB_DATA data)
            {
                ID_DATA = data.ID_DATA;
                SERIAL_NBR = data.SERIAL_NBR;
                ID_METER = data.ID_METER;
                ID_LOCATION = data.ID_LOCATION;
                ID_DATA_TYPE = data.ID_DATA_TYPE;
                INDEX_NBR = data.INDEX_NBR;
                VALUE = (data.VALUE == null)? null : data.VALUE.ToString();
                STATUS = data.STATUS;
            }

            /// <summary>
            /// The same copy from the DB.DW form of DB_DATA. Its STATUS needs an explicit (int)
            /// conversion to fit the int STATUS here, and VALUE is turned into text the same way as
            /// in the constructor above.
            /// </summary>
            public DATA(DB.DW.DB_DATA data)
            {
                ID_DATA = data.ID_DATA;
                SERIAL_NBR = data.SERIAL_NBR;
                ID_METER = data.ID_METER;
                ID_LOCATION = data.ID_LOCATION;
                ID_DATA_TYPE = data.ID_DATA_TYPE;
                INDEX_NBR = data.INDEX_NBR;
                VALUE = (data.VALUE == null) ? null : data.VALUE.ToString();
                STATUS = (int)data.STATUS;
            }
        }

        /// <summary>
        /// Local row for DB_DATA_TYPE with a caller-supplied long key. ID_DATA_TYPE_CLASS,
        /// ID_REFERENCE_TYPE, ID_DATA_TYPE_FORMAT and ID_UNIT have the same names as the keys of
        /// DATA_TYPE_CLASS, REFERENCE_TYPE, DATA_TYPE_FORMAT and UNIT in this class.
        /// </summary>
        public class DATA_TYPE : DB.DB_DATA_TYPE
        {
            [PrimaryKeyAttribute()]
            public new long ID_DATA_TYPE
            {
                get { return base.ID_DATA_TYPE; }
                set { base.ID_DATA_TYPE = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

            public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

            public new int ID_DATA_TYPE_CLASS
            {
                get { return base.ID_DATA_TYPE_CLASS; }
                set { base.ID_DATA_TYPE_CLASS = value; }
            }

            public new int? ID_REFERENCE_TYPE
            {
                get { return base.ID_REFERENCE_TYPE; }
                set { base.ID_REFERENCE_TYPE = value; }
            }

            public new int? ID_DATA_TYPE_FORMAT
            {
                get { return base.ID_DATA_TYPE_FORMAT; }
                set { base.ID_DATA_TYPE_FORMAT = value; }
            }

            /// <summary>
            /// sqlite-net stores each of these bool members as an integer column holding 0 or 1.
            /// </summary>
            public new bool IS_ARCHIVE_ONLY
            {
                get { return base.IS_ARCHIVE_ONLY; }
                set { base.IS_ARCHIVE_ONLY = value; }
            }

            public new bool IS_REMOTE_READ
            {
                get { return base.IS_REMOTE_READ; }
                set { base.IS_REMOTE_READ = value; }
            }

            public new bool IS_REMOTE_WRITE
            {
                get { return base.IS_REMOTE_WRITE; }
                set { base.IS_REMOTE_WRITE = value; }
            }

            public new bool IS_EDITABLE
            {
                get { return base.IS_EDITABLE; }
                set { base.IS_EDITABLE = value; }
            }

            /// <summary>
            /// Unlike the other reference ids in this class, ID_UNIT is not nullable, so it reads
            /// as 0 when nothing has been assigned.
            /// </summary>
            public new int ID_UNIT
            {
                get { return base.ID_UNIT; }
                set { base.ID_UNIT = value; }
            }

            public DATA_TYPE()
            { }
        }

        /// <summary>
        /// Lookup with only a key, a name and a description id. It declares no constructor, so the
        /// compiler's parameterless one is the one sqlite-net uses.
        /// </summary>
        public class DATA_TYPE_CLASS : DB.DB_DATA_TYPE_CLASS
        {
            [PrimaryKeyAttribute()]
            public new int ID_DATA_TYPE_CLASS
            {
                get { return base.ID_DATA_TYPE_CLASS; }
                set { base.ID_DATA_TYPE_CLASS = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

            public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }
        }

        /// <summary>
        /// Holds optional limits for one format: text length, number precision, scale and range, a
        /// date-time format string, a regular expression, a required flag and a unique-type id.
        /// Every limit is nullable; the class only stores these values and checks no value against
        /// them.
        /// </summary>
        public class DATA_TYPE_FORMAT : DB.DB_DATA_TYPE_FORMAT
        {
            [PrimaryKeyAttribute()]
            public new int ID_DATA_TYPE_FORMAT
            {
                get { return base.ID_DATA_TYPE_FORMAT; }
                set { base.ID_DATA_TYPE_FORMAT = value; }
            }

            public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

            public new int? TEXT_MIN_LENGTH
            {
                get { return base.TEXT_MIN_LENGTH; }
                set { base.TEXT_MIN_LENGTH = value; }
            }

            public new int? TEXT_MAX_LENGTH
            {
                get { return base.TEXT_MAX_LENGTH; }
                set { base.TEXT_MAX_LENGTH = value; }
            }

            public new int? NUMBER_MIN_PRECISION
            {
                get { return base.NUMBER_MIN_PRECISION; }
                set { base.NUMBER_MIN_PRECISION = value; }
            }

            public new int? NUMBER_MAX_PRECISION
            {
                get { return base.NUMBER_MAX_PRECISION; }
                set { base.NUMBER_MAX_PRECISION = value; }
            }

            public new int? NUMBER_MIN_SCALE
            {
                get { return base.NUMBER_MIN_SCALE; }
                set { base.NUMBER_MIN_SCALE = value; }
            }

            public new int? NUMBER_MAX_SCALE
            {
                get { return base.NUMBER_MAX_SCALE; }
                set { base.NUMBER_MAX_SCALE = value; }
            }

            /// <summary>
            /// The value limits are doubles and are stored as SQLite REAL, so whole numbers above
            /// 2^53 (9007199254740992) cannot all be held exactly. For example, 9007199254740993
            /// reads back as 9007199254740992.
            /// </summary>
            public new double? NUMBER_MIN_VALUE
            {
                get { return base.NUMBER_MIN_VALUE; }
                set { base.NUMBER_MIN_VALUE = value; }
            }

            public new double? NUMBER_MAX_VALUE
            {
                get { return base.NUMBER_MAX_VALUE; }
                set { base.NUMBER_MAX_VALUE = value; }
            }

            /// <summary>
            /// DATETIME_FORMAT and REGULAR_EXPRESSION are kept as plain text; nothing here parses
            /// or compiles them.
            /// </summary>
            public new string DATETIME_FORMAT
            {
                get { return base.DATETIME_FORMAT; }
                set { base.DATETIME_FORMAT = value; }
            }

            public new string REGULAR_EXPRESSION
            {
                get { return base.REGULAR_EXPRESSION; }
                set { base.REGULAR_EXPRESSION = value; }
            }

            public new bool? IS_REQUIRED
            {
                get { return base.IS_REQUIRED; }
                set { base.IS_REQUIRED = value; }
            }

            public new int? ID_UNIQUE_TYPE
            {
                get { return base.ID_UNIQUE_TYPE; }
                set { base.ID_UNIQUE_TYPE = value; }
            }

            
        }

        /// <summary>
        /// Local row for DB_DATA_TYPE_GROUP with an int key supplied by the caller. It exposes the
        /// base REFERENCE_VALUE as a nullable long instead of the base's own type.
        /// </summary>
        public class DATA_TYPE_GROUP : DB.DB_DATA_TYPE_GROUP
        {
            [PrimaryKeyAttribute()]
            public new int ID_DATA_TYPE_GROUP
            {
                get { return base.ID_DATA_TYPE_GROUP; }
                set { base.ID_DATA_TYPE_GROUP = value; }
            }

            public new int ID_DATA_TYPE_GROUP_TYPE
            {
                get { return base.ID_DATA_TYPE_GROUP_TYPE; }
                set { base.ID_DATA_TYPE_GROUP_TYPE = value; }
            }


             public new int? ID_REFERENCE_TYPE
            {
                get { return base.ID_REFERENCE_TYPE; }
                set { base.ID_REFERENCE_TYPE = value; }
            }


             /// <summary>
             /// Null stays null. Any other value goes through Convert.ToInt64, so a string "42"
             /// reads as 42, a double 2.5 rounds to the even neighbour and gives 2, and text that
             /// is not a number throws FormatException. The setter stores the long? straight back
             /// into the base member.
             /// </summary>
             public new long? REFERENCE_VALUE
             {
                 get 
                 {
                     if (base.REFERENCE_VALUE == null) return null;
                     return Convert.ToInt64(base.REFERENCE_VALUE);
                 }
                 set
                 {
                     base.REFERENCE_VALUE = value;
                 }
             }
             
            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

            /// <summary>
            /// Has the same name stem and type as ID_DATA_TYPE_GROUP above; null leaves no parent
            /// recorded for this group row.
            /// </summary>
            public new int? ID_PARENT_GROUP
            {
                get { return base.ID_PARENT_GROUP; }
                set { base.ID_PARENT_GROUP = value; }
            }
        }

        /// <summary>
        /// Links a data type to a group, with an optional order number and description id. Sorting
        /// by ORDER_NBR in SQLite puts the null entries first in ascending order.
        /// </summary>
        public class DATA_TYPE_IN_GROUP : DB.DB_DATA_TYPE_IN_GROUP
        {
            [PrimaryKeyAttribute()]
            public new int ID_DATA_TYPE_GROUP
            {
                get { return base.ID_DATA_TYPE_GROUP; }
                set { base.ID_DATA_TYPE_GROUP = value; }
            }

            public new long ID_DATA_TYPE
            {
                get { return base.ID_DATA_TYPE; }
                set { base.ID_DATA_TYPE = value; }
            }

            public new int? ORDER_NBR
            {
                get { return base.ORDER_NBR; }
                set { base.ORDER_NBR = value; }
            }

            public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }
        }
        
        /// <summary>
        /// No property carries PrimaryKey, so the local table enforces no uniqueness. Two rows with
        /// the same ID_DESCR and ID_LANGUAGE can both be inserted, and sqlite-net's object-based
        /// Update and Delete cannot be used with this type.
        /// </summary>
        public class DESCR : DB.DB_DESCR
        {
            public new long ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

            public new int ID_LANGUAGE
            {
                get { return base.ID_LANGUAGE; }
                set { base.ID_LANGUAGE = value; }
            }

            public new string DESCRIPTION
            {
                get { return base.DESCRIPTION; }
                set { base.DESCRIPTION = value; }
            }

            public new string EXTENDED_DESCRIPTION
            {
                get { return base.EXTENDED_DESCRIPTION; }
                set { base.EXTENDED_DESCRIPTION = value; }
            }

            /// <summary>
            /// Nullable; a row without a server id keeps null here.
            /// </summary>
            public new int? ID_SERVER
            {
                get { return base.ID_SERVER; }
                set { base.ID_SERVER = value; }
            }
        }
        
        /// <summary>
        /// Local row for DB_DEVICE keyed by SERIAL_NBR, a long the caller supplies, so two devices
        /// given the same serial number cannot both be inserted.
        /// </summary>
        public class DEVICE : DB.DB_DEVICE
        {
            [PrimaryKeyAttribute()]
            public new long SERIAL_NBR
            {
                get { return base.SERIAL_NBR; }
                set { base.SERIAL_NBR = value; }
            }

            public new int ID_DEVICE_TYPE
            {
                get { return base.ID_DEVICE_TYPE; }
                set { base.ID_DEVICE_TYPE = value; }
            }

             public new long? SERIAL_NBR_PATTERN
            {
                get { return base.SERIAL_NBR_PATTERN; }
                set { base.SERIAL_NBR_PATTERN = value; }
            }

             public new long? ID_DESCR_PATTERN
            {
                get { return base.ID_DESCR_PATTERN; }
                set { base.ID_DESCR_PATTERN = value; }
            }

             public new int ID_DEVICE_ORDER_NUMBER
            {
                get { return base.ID_DEVICE_ORDER_NUMBER; }
                set { base.ID_DEVICE_ORDER_NUMBER = value; }
            }

             public new int ID_DISTRIBUTOR
            {
                get { return base.ID_DISTRIBUTOR; }
                set { base.ID_DISTRIBUTOR = value; }
            }

             public new int ID_DEVICE_STATE_TYPE
            {
                get { return base.ID_DEVICE_STATE_TYPE; }
                set { base.ID_DEVICE_STATE_TYPE = value; }
            }


             /// <summary>
             /// Copies the seven redeclared members from a DB_DEVICE. Declaring this constructor
             /// removes the compiler's default one, so the parameterless DEVICE() below is what
             /// lets sqlite-net create instances when it reads rows.
             /// </summary>
             public DEVICE(DB.DB_DEVICE clone)
            {
                SERIAL_NBR = clone.SERIAL_NBR;
                ID_DEVICE_TYPE = clone.ID_DEVICE_TYPE;
                SERIAL_NBR_PATTERN = clone.SERIAL_NBR_PATTERN;
                ID_DESCR_PATTERN = clone.ID_DESCR_PATTERN;
                ID_DEVICE_ORDER_NUMBER = clone.ID_DEVICE_ORDER_NUMBER;
                ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
                ID_DEVICE_STATE_TYPE = clone.ID_DEVICE_STATE_TYPE;
            }
             /// <summary>
             /// Needed by sqlite-net's query methods, which create rows through a parameterless
             /// constructor.
             /// </summary>
             public DEVICE() { }
        }

        /// <summary>
        /// Local row for DB_DEVICE_DRIVER with a caller-supplied int key. PLUGIN_NAME is stored as
        /// text and AUTO_UPDATE as a 0 or 1 integer.
        /// </summary>
        public class DEVICE_DRIVER : DB.DB_DEVICE_DRIVER
        {
            [PrimaryKeyAttribute()]
            public new int ID_DEVICE_DRIVER
            {
                get { return base.ID_DEVICE_DRIVER; }
                set { base.ID_DEVICE_DRIVER = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

             public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

             public new string PLUGIN_NAME
            {
                get { return base.PLUGIN_NAME; }
                set { base.PLUGIN_NAME = value; }
            }

             public new bool AUTO_UPDATE
            {
                get { return base.AUTO_UPDATE; }
                set { base.AUTO_UPDATE = value; }
            }
        }

        /// <summary>
        /// Holds a name and three text parts named after quarters. They are stored as given, with
        /// no length or format rule applied by this class.
        /// </summary>
        public class DEVICE_ORDER_NUMBER : DB.DB_DEVICE_ORDER_NUMBER
        {
            [PrimaryKeyAttribute()]
            public new int ID_DEVICE_ORDER_NUMBER
            {
                get { return base.ID_DEVICE_ORDER_NUMBER; }
                set { base.ID_DEVICE_ORDER_NUMBER = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

             public new string FIRST_QUARTER
            {
                get { return base.FIRST_QUARTER; }
                set { base.FIRST_QUARTER = value; }
            }

             public new string SECOND_QUARTER
            {
                get { return base.SECOND_QUARTER; }
                set { base.SECOND_QUARTER = value; }
            }

             public new string THIRD_QUARTER
            {
                get { return base.THIRD_QUARTER; }
                set { base.THIRD_QUARTER = value; }
            }
        }
        
        /// <summary>
        /// Local row for DB_DEVICE_TYPE with a caller-supplied int key. The nullable driver,
        /// protocol and default order-number ids may each be left empty.
        /// </summary>
        public class DEVICE_TYPE : DB.DB_DEVICE_TYPE
        {
            [PrimaryKeyAttribute()]
            public new int ID_DEVICE_TYPE
            {
                get { return base.ID_DEVICE_TYPE; }
                set { base.ID_DEVICE_TYPE = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

             public new int ID_DEVICE_TYPE_CLASS
            {
                get { return base.ID_DEVICE_TYPE_CLASS; }
                set { base.ID_DEVICE_TYPE_CLASS = value; }
            }

             public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

             public new bool TWO_WAY_TRANS_AVAILABLE
            {
                get { return base.TWO_WAY_TRANS_AVAILABLE; }
                set { base.TWO_WAY_TRANS_AVAILABLE = value; }
            }

             public new int? ID_DEVICE_DRIVER
            {
                get { return base.ID_DEVICE_DRIVER; }
                set { base.ID_DEVICE_DRIVER = value; }
            }

             public new int? ID_PROTOCOL
            {
                get { return base.ID_PROTOCOL; }
                set { base.ID_PROTOCOL = value; }
            }

             /// <summary>
             /// The property name must match the base member it hides exactly, because new only
             /// hides a member with the same name. sqlite-net also uses this name as the column
             /// name.
             /// </summary>
             public new int? DEFAULT_ID_DEVICE_ODER_NUMBER
            {
                get { return base.DEFAULT_ID_DEVICE_ODER_NUMBER; }
                set { base.DEFAULT_ID_DEVICE_ODER_NUMBER = value; }
            }
        }

        /// <summary>
        /// Lookup with a key, a name and a description id, and only the compiler's default
        /// constructor.
        /// </summary>
        public class DEVICE_TYPE_CLASS : DB.DB_DEVICE_TYPE_CLASS
        {
            [PrimaryKeyAttribute()]
            public new int ID_DEVICE_TYPE_CLASS
            {
                get { return base.ID_DEVICE_TYPE_CLASS; }
                set { base.ID_DEVICE_TYPE_CLASS = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

             public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

        }

        /// <summary>
        /// Local row for DB_DISTRIBUTOR keyed by a caller-supplied int. CITY and ADDRESS are plain
        /// text columns.
        /// </summary>
        public class DISTRIBUTOR : DB.DB_DISTRIBUTOR
        {
            [PrimaryKeyAttribute()]
            public new int ID_DISTRIBUTOR
            {
                get { return base.ID_DISTRIBUTOR; }
                set { base.ID_DISTRIBUTOR = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

            public new string CITY
            {
                get { return base.CITY; }
                set { base.CITY = value; }
            }

            public new string ADDRESS
            {
                get { return base.ADDRESS; }
                set { base.ADDRESS = value; }
            }

            public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }
        }

        /// <summary>
        /// One indexed value for a distributor and a data type. The key is a caller-supplied long,
        /// and INDEX_NBR separates several values of the same type.
        /// </summary>
        public class DISTRIBUTOR_DATA : DB.DB_DISTRIBUTOR_DATA
        {
            [PrimaryKeyAttribute()]
            public new long ID_DISTRIBUTOR_DATA
            {
                get { return base.ID_DISTRIBUTOR_DATA; }
                set { base.ID_DISTRIBUTOR_DATA = value; }
            }

            public new int ID_DISTRIBUTOR
            {
                get { return base.ID_DISTRIBUTOR; }
                set { base.ID_DISTRIBUTOR = value; }
            }

            public new long ID_DATA_TYPE
            {
                get { return base.ID_DATA_TYPE; }
                set { base.ID_DATA_TYPE = value; }
            }

            public new int INDEX_NBR
            {
                get { return base.INDEX_NBR; }
                set { base.INDEX_NBR = value; }
            }

            /// <summary>
            /// Like DATA.VALUE, the getter casts the base value to string, so it relies on the base
            /// member holding only a string or null.
            /// </summary>
            public new string VALUE
            {
                get { return (string)base.VALUE; }
                set { base.VALUE = value; }
            }
        }
        
        /// <summary>
        /// Local row for DB_LANGUAGE keyed by a caller-supplied int. CULTURE_CODE and
        /// CULTURE_LANGID are stored as given and are not checked against CultureInfo here.
        /// </summary>
        public class LANGUAGE : DB.DB_LANGUAGE
        {
            [PrimaryKeyAttribute()]
            public new int ID_LANGUAGE
            {
                get { return base.ID_LANGUAGE; }
                set { base.ID_LANGUAGE = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

            public new string CULTURE_CODE
            {
                get { return base.CULTURE_CODE; }
                set { base.CULTURE_CODE = value; }
            }

             public new int CULTURE_LANGID
            {
                get { return base.CULTURE_LANGID; }
                set { base.CULTURE_LANGID = value; }
            }

         }
        
        /// <summary>
        /// Local row for DB_LOCATION keyed by a caller-supplied long. ID_CONSUMER is nullable; the
        /// distributor and state-type ids are not.
        /// </summary>
        public class LOCATION : DB.DB_LOCATION
        {
            [PrimaryKeyAttribute()]
            public new long ID_LOCATION
            {
                get { return base.ID_LOCATION; }
                set { base.ID_LOCATION = value; }
            }

            public new int ID_LOCATION_TYPE
            {
                get { return base.ID_LOCATION_TYPE; }
                set { base.ID_LOCATION_TYPE = value; }
            }

            public new long? ID_LOCATION_PATTERN
            {
                get { return base.ID_LOCATION_PATTERN; }
                set { base.ID_LOCATION_PATTERN = value; }
            }

            public new long? ID_DESCR_PATTERN
            {
                get { return base.ID_DESCR_PATTERN; }
                set { base.ID_DESCR_PATTERN = value; }
            }

            public new int ID_DISTRIBUTOR
            {
                get { return base.ID_DISTRIBUTOR; }
                set { base.ID_DISTRIBUTOR = value; }
            }

            public new int? ID_CONSUMER
            {
                get { return base.ID_CONSUMER; }
                set { base.ID_CONSUMER = value; }
            }

            public new int ID_LOCATION_STATE_TYPE
            {
                get { return base.ID_LOCATION_STATE_TYPE; }
                set { base.ID_LOCATION_STATE_TYPE = value; }
            }

            /// <summary>
            /// Both flags are stored as 0 or 1 integers by sqlite-net.
            /// </summary>
            public new bool IN_KPI
            {
                get { return base.IN_KPI; }
                set { base.IN_KPI = value; }
            }

            public new bool ALLOW_GROUPING
            {
                get { return base.ALLOW_GROUPING; }
                set { base.ALLOW_GROUPING = value; }
            }

            public LOCATION()
            { }

            /// <summary>
            /// Copies the nine redeclared members from a DB_LOCATION; a base member not redeclared
            /// here is not carried over.
            /// </summary>
            public LOCATION(DB.DB_LOCATION dbLocation)
            {
                ID_LOCATION = dbLocation.ID_LOCATION;
                ID_LOCATION_TYPE = dbLocation.ID_LOCATION_TYPE;
                ID_LOCATION_PATTERN = dbLocation.ID_LOCATION_PATTERN;
                ID_DESCR_PATTERN = dbLocation.ID_DESCR_PATTERN;
                ID_DISTRIBUTOR = dbLocation.ID_DISTRIBUTOR;
                ID_CONSUMER = dbLocation.ID_CONSUMER;
                ID_LOCATION_STATE_TYPE = dbLocation.ID_LOCATION_STATE_TYPE;
                IN_KPI = dbLocation.IN_KPI;
                ALLOW_GROUPING = dbLocation.ALLOW_GROUPING;
            }
        }

        /// <summary>
        /// Local row for DB_LOCATION_EQUIPMENT whose long key is auto-incremented, so a plain
        /// Insert lets SQLite pick the id and writes it back into ID_LOCATION_EQUIPMENT.
        /// </summary>
        public class LOCATION_EQUIPMENT : DB.DB_LOCATION_EQUIPMENT
        {
            [PrimaryKeyAttribute(), AutoIncrementAttribute()]
            public new long ID_LOCATION_EQUIPMENT
            {
                get { return base.ID_LOCATION_EQUIPMENT; }
                set { base.ID_LOCATION_EQUIPMENT = value; }
            }

            /// <summary>
            /// ID_LOCATION, ID_METER and SERIAL_NBR are all nullable, so a row may name any subset
            /// of them.
            /// </summary>
            public new long? ID_LOCATION
            {
                get { return base.ID_LOCATION; }
                set { base.ID_LOCATION = value; }
            }

            public new long? ID_METER
            {
                get { return base.ID_METER; }
                set { base.ID_METER = value; }
            }

            public new long? SERIAL_NBR
            {
                get { return base.SERIAL_NBR; }
                set { base.SERIAL_NBR = value; }
            }

            public new DateTime START_TIME
            {
                get { return base.START_TIME; }
                set { base.START_TIME = value; }
            }

            /// <summary>
            /// END_TIME is nullable while START_TIME is not, so a row always carries a start time
            /// but may have no end time.
            /// </summary>
            public new DateTime? END_TIME
            {
                get { return base.END_TIME; }
                set { base.END_TIME = value; }
            }

            /// <summary>
            /// Copies all six members, including the auto-increment key, which a plain Insert
            /// replaces with a new id. The explicit parameterless constructor below is needed
            /// because this one removes the default.
            /// </summary>
            public LOCATION_EQUIPMENT(DB.DB_LOCATION_EQUIPMENT clone)
            {
                ID_LOCATION_EQUIPMENT = clone.ID_LOCATION_EQUIPMENT;
                ID_LOCATION = clone.ID_LOCATION;
                ID_METER = clone.ID_METER;
                SERIAL_NBR = clone.SERIAL_NBR;
                START_TIME = clone.START_TIME;
                END_TIME = clone.END_TIME;
            }

            public LOCATION_EQUIPMENT()
            { }
        }

        /// <summary>
        /// Local row for DB_LOCATION_HIERARCHY with a caller-supplied long key and a nullable
        /// parent id of the same type. HIERARCHY is a plain string that this class neither builds
        /// nor parses.
        /// </summary>
        public class LOCATION_HIERARCHY : DB.DB_LOCATION_HIERARCHY
        {
            [PrimaryKeyAttribute()]
            public new long ID_LOCATION_HIERARCHY
            {
                get { return base.ID_LOCATION_HIERARCHY; }
                set { base.ID_LOCATION_HIERARCHY = value; }
            }

            public new long? ID_LOCATION_HIERARCHY_PARENT
            {
                get { return base.ID_LOCATION_HIERARCHY_PARENT; }
                set { base.ID_LOCATION_HIERARCHY_PARENT = value; }
            }

            public new long ID_LOCATION
            {
                get { return base.ID_LOCATION; }
                set { base.ID_LOCATION = value; }
            }

            public new string HIERARCHY
            {
                get { return base.HIERARCHY; }
                set { base.HIERARCHY = value; }
            }
        }

        /// <summary>
        /// Lookup for DB_LOCATION_STATE_TYPE that has both a description id and a direct
        /// DESCRIPTION string.
        /// </summary>
        public class LOCATION_STATE_TYPE : DB.DB_LOCATION_STATE_TYPE
        {
            [PrimaryKeyAttribute()]
            public new int ID_LOCATION_STATE_TYPE
            {
                get { return base.ID_LOCATION_STATE_TYPE; }
                set { base.ID_LOCATION_STATE_TYPE = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

             public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

             public new string DESCRIPTION
            {
                get { return base.DESCRIPTION; }
                set { base.DESCRIPTION = value; }
            }
        }

        /// <summary>
        /// Lookup for DB_LOCATION_TYPE with a caller-supplied int key.
        /// </summary>
        public class LOCATION_TYPE : DB.DB_LOCATION_TYPE
        {
            [PrimaryKeyAttribute()]
            public new int ID_LOCATION_TYPE
            {
                get { return base.ID_LOCATION_TYPE; }
                set { base.ID_LOCATION_TYPE = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

             public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }
        }
        
        /// <summary>
        /// Local row for DB_METER keyed by a caller-supplied long. ID_METER_PATTERN and
        /// ID_DESCR_PATTERN are optional.
        /// </summary>
        public class METER : DB.DB_METER
        {
            [PrimaryKeyAttribute()]
            public new long ID_METER
            {
                get { return base.ID_METER; }
                set { base.ID_METER = value; }
            }

            public new int ID_METER_TYPE
            {
                get { return base.ID_METER_TYPE; }
                set { base.ID_METER_TYPE = value; }
            }

             public new long? ID_METER_PATTERN
            {
                get { return base.ID_METER_PATTERN; }
                set { base.ID_METER_PATTERN = value; }
            }

             public new long? ID_DESCR_PATTERN
            {
                get { return base.ID_DESCR_PATTERN; }
                set { base.ID_DESCR_PATTERN = value; }
            }

             public new int ID_DISTRIBUTOR
            {
                get { return base.ID_DISTRIBUTOR; }
                set { base.ID_DISTRIBUTOR = value; }
            }

             public METER()
             {
             }
             /// <summary>
             /// Copies the five redeclared members from a DB_METER; anything else on the base type
             /// keeps its default.
             /// </summary>
             public METER(DB.DB_METER meter)
             {
                 ID_METER = meter.ID_METER;
                 ID_METER_TYPE = meter.ID_METER_TYPE;
                 ID_METER_PATTERN = meter.ID_METER_PATTERN;
                 ID_DESCR_PATTERN = meter.ID_DESCR_PATTERN;
                 ID_DISTRIBUTOR = meter.ID_DISTRIBUTOR;

             }
        }

        /// <summary>
        /// Lookup for DB_METER_TYPE. ID_METER_TYPE_CLASS has the same name and type as the key of
        /// METER_TYPE_CLASS.
        /// </summary>
        public class METER_TYPE : DB.DB_METER_TYPE
        {
            [PrimaryKeyAttribute()]
            public new int ID_METER_TYPE
            {
                get { return base.ID_METER_TYPE; }
                set { base.ID_METER_TYPE = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

             public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

             public new int ID_METER_TYPE_CLASS
            {
                get { return base.ID_METER_TYPE_CLASS; }
                set { base.ID_METER_TYPE_CLASS = value; }
            }

        }

        /// <summary>
        /// Lookup for DB_METER_TYPE_CLASS with only a key, a name and a description id.
        /// </summary>
        public class METER_TYPE_CLASS : DB.DB_METER_TYPE_CLASS
        {
            [PrimaryKeyAttribute()]
            public new int ID_METER_TYPE_CLASS
            {
                get { return base.ID_METER_TYPE_CLASS; }
                set { base.ID_METER_TYPE_CLASS = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

             public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

        }
        
        /// <summary>
        /// Lookup for DB_MODULE with only a key, a name and a description id.
        /// </summary>
        public class MODULE : DB.DB_MODULE
        {
            [PrimaryKeyAttribute()]
            public new int ID_MODULE
            {
                get { return base.ID_MODULE; }
                set { base.ID_MODULE = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

             public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

        }

        /// <summary>
        /// One indexed value for a module and a data type, stored as text. The key is a
        /// caller-supplied long.
        /// </summary>
        public class MODULE_DATA : DB.DB_MODULE_DATA
        {
            [PrimaryKeyAttribute()]
            public new long ID_MODULE_DATA
            {
                get { return base.ID_MODULE_DATA; }
                set { base.ID_MODULE_DATA = value; }
            }

            public new int ID_MODULE
            {
                get { return base.ID_MODULE; }
                set { base.ID_MODULE = value; }
            }

            public new long ID_DATA_TYPE
            {
                get { return base.ID_DATA_TYPE; }
                set { base.ID_DATA_TYPE = value; }
            }

            /// <summary>
            /// The getter casts the base VALUE to string, so it expects the base member to hold a
            /// string or null.
            /// </summary>
            public new string VALUE
            {
                get { return (string)base.VALUE; }
                set { base.VALUE = value; }
            }

            public new int INDEX_NBR
            {
                get { return base.INDEX_NBR; }
                set { base.INDEX_NBR = value; }
            }

        }

        /// <summary>
        /// Local row for DB_OPERATOR_DATA with an auto-incremented long key, so a plain Insert
        /// assigns ID_OPERATOR_DATA.
        /// </summary>
        public class OPERATOR_DATA : DB.DB_OPERATOR_DATA
        {
            [PrimaryKeyAttribute(), AutoIncrementAttribute()]
            public new long ID_OPERATOR_DATA
            {
                get { return base.ID_OPERATOR_DATA; }
                set { base.ID_OPERATOR_DATA = value; }
            }

            public new int ID_OPERATOR
            {
                get { return base.ID_OPERATOR; }
                set { base.ID_OPERATOR = value; }
            }

            public new long ID_DATA_TYPE
            {
                get { return base.ID_DATA_TYPE; }
                set { base.ID_DATA_TYPE = value; }
            }

            public new int INDEX_NBR
            {
                get { return base.INDEX_NBR; }
                set { base.INDEX_NBR = value; }
            }

            /// <summary>
            /// Unlike the casting getters in DATA and MODULE_DATA, this one calls ToString on the
            /// base value. A number stored there is returned as culture-formatted text instead of
            /// causing a cast failure, and null stays null.
            /// </summary>
            public new string VALUE
            {
                get { return base.VALUE == null ? null : base.VALUE.ToString(); }
                set { base.VALUE = value; }
            }

            public new int? ID_DISTRIBUTOR
            {
                get { return base.ID_DISTRIBUTOR; }
                set { base.ID_DISTRIBUTOR = value; }
            }

            public new int? ID_SERVER
            {
                get { return base.ID_SERVER; }
                set { base.ID_SERVER = value; }
            }

            public OPERATOR_DATA()
            { }

            /// <summary>
            /// Copies seven members and stores VALUE as text, so a double 0.25 from the source
            /// becomes "0.25" or "0,25" depending on the current culture. The copied key is not
            /// kept by a plain Insert.
            /// </summary>
            public OPERATOR_DATA(DB.DB_OPERATOR_DATA clone)
            {
                ID_OPERATOR_DATA = clone.ID_OPERATOR_DATA;
                ID_OPERATOR = clone.ID_OPERATOR;
                ID_DATA_TYPE = clone.ID_DATA_TYPE;
                INDEX_NBR = clone.INDEX_NBR;
                VALUE = clone.VALUE == null ? null : clone.VALUE.ToString();
                ID_DISTRIBUTOR = clone.ID_DISTRIBUTOR;
                ID_SERVER = clone.ID_SERVER;
            }
        }
        
        /// <summary>
        /// Local row for DB_OPERATOR keyed by a caller-supplied int. ID_ACTOR and ID_DISTRIBUTOR
        /// have the same names and types as the keys of ACTOR and DISTRIBUTOR.
        /// </summary>
        public class OPERATOR : DB.DB_OPERATOR
        {
            [PrimaryKeyAttribute()]
            public new int ID_OPERATOR
            {
                get { return base.ID_OPERATOR; }
                set { base.ID_OPERATOR = value; }
            }

            public new int ID_ACTOR
            {
                get { return base.ID_ACTOR; }
                set { base.ID_ACTOR = value; }
            }

             public new int ID_DISTRIBUTOR
            {
                get { return base.ID_DISTRIBUTOR; }
                set { base.ID_DISTRIBUTOR = value; }
            }

             public new long? SERIAL_NBR
            {
                get { return base.SERIAL_NBR; }
                set { base.SERIAL_NBR = value; }
            }

             public new string LOGIN
            {
                get { return base.LOGIN; }
                set { base.LOGIN = value; }
            }

             /// <summary>
             /// Stored exactly as assigned; this class applies no transformation to the value.
             /// </summary>
             public new string PASSWORD
            {
                get { return base.PASSWORD; }
                set { base.PASSWORD = value; }
            }

             public new bool IS_BLOCKED
            {
                get { return base.IS_BLOCKED; }
                set { base.IS_BLOCKED = value; }
            }

             public new string DESCRIPTION
            {
                get { return base.DESCRIPTION; }
                set { base.DESCRIPTION = value; }
            }
        }

        /// <summary>
        /// Local row for DB_PROFILE with optional module, server and description ids.
        /// </summary>
        public class PROFILE : DB.DB_PROFILE
        {
            [PrimaryKeyAttribute()]
            public new int ID_PROFILE
            {
                get { return base.ID_PROFILE; }
                set { base.ID_PROFILE = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

             public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

             public new int? ID_MODULE
            {
                get { return base.ID_MODULE; }
                set { base.ID_MODULE = value; }
            }

             public new int? ID_SERVER
            {
                get { return base.ID_SERVER; }
                set { base.ID_SERVER = value; }
            }
        }

        /// <summary>
        /// One indexed text value for a profile and a data type, keyed by a caller-supplied long.
        /// </summary>
        public class PROFILE_DATA : DB.DB_PROFILE_DATA
        {
            [PrimaryKeyAttribute()]
            public new long ID_PROFILE_DATA
            {
                get { return base.ID_PROFILE_DATA; }
                set { base.ID_PROFILE_DATA = value; }
            }

            public new int ID_PROFILE
            {
                get { return base.ID_PROFILE; }
                set { base.ID_PROFILE = value; }
            }

            public new long ID_DATA_TYPE
            {
                get { return base.ID_DATA_TYPE; }
                set { base.ID_DATA_TYPE = value; }
            }

            public new int INDEX_NBR
            {
                get { return base.INDEX_NBR; }
                set { base.INDEX_NBR = value; }
            }

            /// <summary>
            /// The getter casts the base VALUE to string, so it expects only a string or null in
            /// the base member.
            /// </summary>
            public new string VALUE
            {
                get { return (string)base.VALUE; }
                set { base.VALUE = value; }
            }
             
             public new int? ID_SERVER
             {
                 get { return base.ID_SERVER;}
                 set { base.ID_SERVER = value;}
             }
        }

        /// <summary>
        /// No property carries PrimaryKey, so the local table does not stop two rows with the same
        /// ID_REFERENCE_TYPE, and object-based Update and Delete need a key.
        /// </summary>
        public class REFERENCE_TYPE : DB.DB_REFERENCE_TYPE
        {
            public new int ID_REFERENCE_TYPE
            {
                get { return base.ID_REFERENCE_TYPE; }
                set { base.ID_REFERENCE_TYPE = value; }
            }

             public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

             public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }
        }
        
        /// <summary>
        /// No key is declared for units either. SCALE and BIAS are stored as doubles, and nothing
        /// in this class applies them to a value.
        /// </summary>
        public class UNIT : DB.DB_UNIT
        {
            public new int ID_UNIT
            {
                get { return base.ID_UNIT; }
                set { base.ID_UNIT = value; }
            }

            public new int ID_UNIT_BASE
            {
                get { return base.ID_UNIT_BASE; }
                set { base.ID_UNIT_BASE = value; }
            }

             public new double SCALE
            {
                get { return base.SCALE; }
                set { base.SCALE = value; }
            }

             public new double BIAS
            {
                get { return base.BIAS; }
                set { base.BIAS = value; }
            }

             public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

             public new long? ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

        }

        /// <summary>
        /// No key is declared. VIEW is a keyword in SQLite, so hand-written SQL against this table
        /// must quote the name, for example "VIEW"; the SQL that sqlite-net generates already
        /// quotes table and column names.
        /// </summary>
        public class VIEW : DB.DB_VIEW
        {
            public new int ID_VIEW
            {
                get { return base.ID_VIEW; }
                set { base.ID_VIEW = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

             public new int ID_REFERENCE_TYPE
            {
                get { return base.ID_REFERENCE_TYPE; }
                set { base.ID_REFERENCE_TYPE = value; }
            }
        }
        
        /// <summary>
        /// Column description rows without a declared key. TABLE and KEY are SQL keywords used as
        /// column names, so a hand-written query must write them as "TABLE" and "KEY".
        /// </summary>
        public class VIEW_COLUMN : DB.DB_VIEW_COLUMN
        {
            public new int ID_VIEW_COLUMN
            {
                get { return base.ID_VIEW_COLUMN; }
                set { base.ID_VIEW_COLUMN = value; }
            }

            public new int ID_VIEW
            {
                get { return base.ID_VIEW; }
                set { base.ID_VIEW = value; }
            }

             public new long ID_DATA_TYPE
            {
                get { return base.ID_DATA_TYPE; }
                set { base.ID_DATA_TYPE = value; }
            }

             public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

             public new string TABLE
            {
                get { return base.TABLE; }
                set { base.TABLE = value; }
            }

             public new bool PRIMARY_KEY
            {
                get { return base.PRIMARY_KEY; }
                set { base.PRIMARY_KEY = value; }
            }

             /// <summary>
             /// Reads back through Convert.ToString, which returns the text form of whatever the
             /// base member holds using the current culture. The setter always stores a string.
             /// </summary>
             public new string DEFAULT_VALUE
             {
                 get { return Convert.ToString(base.DEFAULT_VALUE); }
                 set { base.DEFAULT_VALUE = value; }
             }

             public new long? SIZE
            {
                get { return base.SIZE; }
                set { base.SIZE = value; }
            }

             public new int ID_VIEW_COLUMN_SOURCE
            {
                get { return base.ID_VIEW_COLUMN_SOURCE; }
                set { base.ID_VIEW_COLUMN_SOURCE = value; }
            }

             public new int ID_VIEW_COLUMN_TYPE
            {
                get { return base.ID_VIEW_COLUMN_TYPE; }
                set { base.ID_VIEW_COLUMN_TYPE = value; }
            }

             public new bool KEY
            {
                get { return base.KEY; }
                set { base.KEY = value; }
            }

            /// <summary>
            /// Nullable; it has the same name stem and type as ID_VIEW_COLUMN above.
            /// </summary>
            public new int? ID_KEY_VIEW_COLUMN
            {
                get { return base.ID_KEY_VIEW_COLUMN; }
                set { base.ID_KEY_VIEW_COLUMN = value; }
            }

        }
        
        /// <summary>
        /// Local row for DB_TASK keyed by a caller-supplied int, so a new TASK must be given its id
        /// before it is inserted.
        /// </summary>
        public class TASK : DB.DB_TASK
        {
            [PrimaryKeyAttribute()]
            public new int ID_TASK
            {
                get { return base.ID_TASK; }
                set { base.ID_TASK = value; }
            }

            public new int ID_TASK_TYPE
            {
                get { return base.ID_TASK_TYPE; }
                set { base.ID_TASK_TYPE = value; }
            }

            public new int? ID_ISSUE
            {
                get { return base.ID_ISSUE; }
                set { base.ID_ISSUE = value; }
            }

            public new int? ID_TASK_GROUP
            {
                get { return base.ID_TASK_GROUP; }
                set { base.ID_TASK_GROUP = value; }
            }

           public new long? ID_PLANNED_ROUTE
            {
                get { return base.ID_PLANNED_ROUTE; }
                set { base.ID_PLANNED_ROUTE = value; }
            }

             public new int ID_OPERATOR_REGISTERING
            {
                get { return base.ID_OPERATOR_REGISTERING; }
                set { base.ID_OPERATOR_REGISTERING = value; }
            }

             public new int? ID_OPERATOR_PERFORMER
            {
                get { return base.ID_OPERATOR_PERFORMER; }
                set { base.ID_OPERATOR_PERFORMER = value; }
            }

             public new int ID_TASK_STATUS
            {
                get { return base.ID_TASK_STATUS; }
                set { base.ID_TASK_STATUS = value; }
            }

             public new DateTime CREATION_DATE
            {
                get { return base.CREATION_DATE; }
                set { base.CREATION_DATE = value; }
            }

             public new bool? ACCEPTED
            {
                get { return base.ACCEPTED; }
                set { base.ACCEPTED = value; }
            }

             public new int? ID_OPERATOR_ACCEPTED
            {
                get { return base.ID_OPERATOR_ACCEPTED; }
                set { base.ID_OPERATOR_ACCEPTED = value; }
            }

             public new DateTime? ACCEPTANCE_DATE
            {
                get { return base.ACCEPTANCE_DATE; }
                set { base.ACCEPTANCE_DATE = value; }
            }

             public new string NOTES
            {
                get { return base.NOTES; }
                set { base.NOTES = value; }
            }

             public new DateTime? DEADLINE
            {
                get { return base.DEADLINE; }
                set { base.DEADLINE = value; }
            }

          
            /// <summary>
            /// ID_LOCATION, ID_ACTOR and the other optional links are nullable.
            /// ID_OPERATOR_REGISTERING, ID_TASK_STATUS, PRIORITY and ID_DISTRIBUTOR are not, and
            /// read as 0 until they are set.
            /// </summary>
            public new long? ID_LOCATION
            {
                get { return base.ID_LOCATION; }
                set { base.ID_LOCATION = value; }
            }

             public new int? ID_ACTOR
            {
                get { return base.ID_ACTOR; }
                set { base.ID_ACTOR = value; }
            }

             public new string TOPIC_NUMBER
            {
                get { return base.TOPIC_NUMBER; }
                set { base.TOPIC_NUMBER = value; }
            }

             public new int PRIORITY
            {
                get { return base.PRIORITY; }
                set { base.PRIORITY = value; }
            }

             public new long? OPERATION_CODE
            {
                get { return base.OPERATION_CODE; }
                set { base.OPERATION_CODE = value; }
            }

             /// <summary>
             /// Held as object and passed through without conversion in either direction.
             /// </summary>
             public new object ROW_VERSION
             {
                 get { return base.ROW_VERSION; }
                 set { base.ROW_VERSION = value; }
             }

             public new int ID_DISTRIBUTOR
            {
                get { return base.ID_DISTRIBUTOR; }
                set { base.ID_DISTRIBUTOR = value; }
            }

             public TASK()
             { }

            /// <summary>
            /// Copies every one of the twenty-one redeclared members from a DB_TASK, ROW_VERSION
            /// included, which is assigned as is. A base member added later is only carried over if
            /// a line is added here.
            /// </summary>
            public TASK(DB.DB_TASK task)
            {
                ID_TASK = task.ID_TASK;
                ID_TASK_TYPE = task.ID_TASK_TYPE;
                ID_ISSUE = task.ID_ISSUE;
                ID_TASK_GROUP = task.ID_TASK_GROUP;
                ID_PLANNED_ROUTE = task.ID_PLANNED_ROUTE;
                ID_OPERATOR_REGISTERING = task.ID_OPERATOR_REGISTERING;
                ID_OPERATOR_PERFORMER = task.ID_OPERATOR_PERFORMER;
                ID_TASK_STATUS = task.ID_TASK_STATUS;
                CREATION_DATE = task.CREATION_DATE;
                ACCEPTED = task.ACCEPTED;
                ID_OPERATOR_ACCEPTED = task.ID_OPERATOR_ACCEPTED;
                ACCEPTANCE_DATE = task.ACCEPTANCE_DATE;
                NOTES = task.NOTES;
                DEADLINE = task.DEADLINE;
                ID_LOCATION = task.ID_LOCATION;
                ID_ACTOR = task.ID_ACTOR;
                TOPIC_NUMBER = task.TOPIC_NUMBER;
                PRIORITY = task.PRIORITY;
                OPERATION_CODE = task.OPERATION_CODE;
                ROW_VERSION = task.ROW_VERSION;
                ID_DISTRIBUTOR = task.ID_DISTRIBUTOR;
            }
        }

        /// <summary>
        /// One indexed value for a task and a data type, with a caller-supplied long key and VALUE
        /// exposed as text.
        /// </summary>
        public class TASK_DATA : DB.DB_TASK_DATA
        {
            [PrimaryKeyAttribute()]
            public new long ID_TASK_DATA
            {
                get { return base.ID_TASK_DATA; }
                set { base.ID_TASK_DATA = value; }
            }

            public new int ID_TASK
            {
                get { return base.ID_TASK; }
                set { base.ID_TASK = value; }
            }

             public new long ID_DATA_TYPE
            {
                get { return base.ID_DATA_TYPE; }
                set { base.ID_DATA_TYPE = value; }
            }

             public new int INDEX_NBR
            {
                get { return base.INDEX_NBR; }
                set { base.INDEX_NBR = value; }
            }

             public new string VALUE
            {
                // The getter casts the base VALUE to string. The constructor below stores only
                // text or null, but a non-string set through a DB_TASK_DATA reference would fail
                // the cast.
                get { return (string)base.VALUE; }
                set { base.VALUE = value; }
            }

             public TASK_DATA() { }

             /// <summary>
             /// Builds a local row and turns the source VALUE into text by its runtime type. A
             /// double is formatted with the given culture, a bool becomes "1" or "0" under the
             /// invariant culture, and anything else uses its own ToString.
             /// </summary>
             public TASK_DATA(DB.DB_TASK_DATA element, CultureInfo culture = null)
            {
                // Leaving culture out gives the invariant culture, so a double 1.5 becomes "1.5".
                // Passing pl-PL would give "1,5" instead.
                if (culture == null)
                    culture = CultureInfo.InvariantCulture;

                this.ID_TASK_DATA = element.ID_TASK_DATA;
                this.ID_TASK = element.ID_TASK;
                this.ID_DATA_TYPE = element.ID_DATA_TYPE;
                this.INDEX_NBR = element.INDEX_NBR;

                // Checked first, so a double is always formatted with the chosen culture. 1234.5
                // becomes "1234.5" under the invariant culture, with no group separators.
                if (element.VALUE is double)
                {
                    double value = (double)element.VALUE;
                    this.VALUE = value.ToString(culture);
                }
                else if (element.VALUE is bool && culture == CultureInfo.InvariantCulture)
                {
                    // Reached only when the culture is the CultureInfo.InvariantCulture instance
                    // itself, compared by reference. true gives "1" and false gives "0". With any
                    // other culture, including a separately built invariant CultureInfo, the bool
                    // falls through to ToString and gives "True" or "False".
                    bool value = (bool)element.VALUE;
                    this.VALUE = value ? "1" : "0";
                }
                else
                {
                    // Null stays null. Other types, such as int, use their own ToString without
                    // the culture argument, so their text follows the thread's current culture.
                    this.VALUE = (element.VALUE == null)? null : element.VALUE.ToString();
                }
            }
        }

        /// <summary>
        /// Local row for DB_TASK_TYPE keyed by a caller-supplied int. ROW_VERSION is passed through
        /// as object, as in TASK.
        /// </summary>
        public class TASK_TYPE : DB.DB_TASK_TYPE
        {
            [PrimaryKeyAttribute()]
            public new int ID_TASK_TYPE
            {
                get { return base.ID_TASK_TYPE; }
                set { base.ID_TASK_TYPE = value; }
            }

            public new int ID_TASK_TYPE_GROUP
            {
                get { return base.ID_TASK_TYPE_GROUP; }
                set { base.ID_TASK_TYPE_GROUP = value; }
            }

            public new string NAME
            {
                get { return base.NAME; }
                set { base.NAME = value; }
            }

            public new string DESCR
            {
                get { return base.DESCR; }
                set { base.DESCR = value; }
            }

            public new bool REMOTE
            {
                get { return base.REMOTE; }
                set { base.REMOTE = value; }
            }

            public new int? DURATION_ESTIMATE
            {
                get { return base.DURATION_ESTIMATE; }
                set { base.DURATION_ESTIMATE = value; }
            }

            public new int ID_OPERATOR_CREATOR
            {
                get { return base.ID_OPERATOR_CREATOR; }
                set { base.ID_OPERATOR_CREATOR = value; }
            }

            public new DateTime CREATION_DATE
            {
                get { return base.CREATION_DATE; }
                set { base.CREATION_DATE = value; }
            }

            public new bool AUTHORIZED
            {
                get { return base.AUTHORIZED; }
                set { base.AUTHORIZED = value; }
            }

            public new bool LORROTEC_OPERATOR
            {
                get { return base.LORROTEC_OPERATOR; }
                set { base.LORROTEC_OPERATOR = value; }
            }

            public new object ROW_VERSION
            {
                get { return base.ROW_VERSION; }
                set { base.ROW_VERSION = value; }
            }
        }

        /// <summary>
        /// Lookup for DB_TASK_STATUS. Its ID_DESCR is a non-nullable long, unlike the nullable
        /// ID_DESCR in the other lookups, so it reads as 0 when unset.
        /// </summary>
        public class TASK_STATUS : DB.DB_TASK_STATUS
        {
             [PrimaryKeyAttribute()]
            public new int ID_TASK_STATUS
            {
                get { return base.ID_TASK_STATUS; }
                set { base.ID_TASK_STATUS = value; }
            }

             public new long ID_DESCR
            {
                get { return base.ID_DESCR; }
                set { base.ID_DESCR = value; }
            }

             public new string DESCRIPTION
            {
                get { return base.DESCRIPTION; }
                set { base.DESCRIPTION = value; }
            }

             /// <summary>
             /// Stored as a 0 or 1 integer.
             /// </summary>
             public new bool IS_FINISHED
            {
                get { return base.IS_FINISHED; }
                set { base.IS_FINISHED = value; }
            }
        }

        /// <summary>
        /// A standalone sqlite-net table with no DB_* base. Its values live in its own
        /// auto-properties instead of being forwarded.
        /// </summary>
        public class QUEUE_LIST
        {
            /// <summary>
            /// The key is not auto-incremented, so callers must give each entry a distinct
            /// ID_OBJECT; inserting a second entry with the same id fails on the primary-key
            /// constraint.
            /// </summary>
            [PrimaryKeyAttribute()]
            public long ID_OBJECT { get; set; }
            /// <summary>
            /// IS_SENDING and SENT_ATTEMPT_COUNT start at false and 0 on a new object and change
            /// only when a caller sets them.
            /// </summary>
            public bool IS_SENDING { get; set; }
            public int SENT_ATTEMPT_COUNT { get; set; }
            /// <summary>
            /// Plain text; this class does not parse or validate its contents.
            /// </summary>
            public string JOBJECT { get; set; }
            public int? ID_OPERATOR { get; set; }
            public DateTime? CREATION_DATE { get; set; }
            public string DESCRIPTION { get; set; }
            public int? ID_PARENT { get; set; }

        }

        /// <summary>
        /// Local row for DB_DEPOSITORY_ELEMENT with an auto-incremented int key, so a plain Insert
        /// lets SQLite choose ID_DEPOSITORY_ELEMENT and writes it back.
        /// </summary>
        public class DEPOSITORY_ELEMENT : DB.DB_DEPOSITORY_ELEMENT
        {
            [PrimaryKeyAttribute(), AutoIncrementAttribute()]
            public new int ID_DEPOSITORY_ELEMENT
            {
                get { return base.ID_DEPOSITORY_ELEMENT; }
                set { base.ID_DEPOSITORY_ELEMENT = value; }
            }

            public new long? ID_LOCATION
            {
                get { return base.ID_LOCATION; }
                set { base.ID_LOCATION = value; }
            }

            public new int? ID_TASK
            {
                get { return base.ID_TASK; }
                set { base.ID_TASK = value; }
            }

            public new int? ID_PACKAGE
            {
                get { return base.ID_PACKAGE; }
                set { base.ID_PACKAGE = value; }
            }

            public new long ID_ARTICLE
            {
                get { return base.ID_ARTICLE; }
                set { base.ID_ARTICLE = value; }
            }

            public new int ID_DEVICE_TYPE_CLASS
            {
                get { return base.ID_DEVICE_TYPE_CLASS; }
                set { base.ID_DEVICE_TYPE_CLASS = value; }
            }

            public new int ID_DEVICE_STATE_TYPE
            {
                get { return base.ID_DEVICE_STATE_TYPE; }
                set { base.ID_DEVICE_STATE_TYPE = value; }
            }

            public new long? SERIAL_NBR
            {
                get { return base.SERIAL_NBR; }
                set { base.SERIAL_NBR = value; }
            }

            public new DateTime START_DATE
            {
                get { return base.START_DATE; }
                set { base.START_DATE = value; }
            }

            /// <summary>
            /// END_DATE is nullable while START_DATE is not, so every element carries a start date.
            /// </summary>
            public new DateTime? END_DATE
            {
                get { return base.END_DATE; }
                set { base.END_DATE = value; }
            }

            public new bool REMOVED
            {
                get { return base.REMOVED; }
                set { base.REMOVED = value; }
            }

            public new bool ORDERED
            {
                get { return base.ORDERED; }
                set { base.ORDERED = value; }
            }

            /// <summary>
            /// ACCEPTED is nullable, so it can hold null besides true and false, while REMOVED and
            /// ORDERED are plain bools.
            /// </summary>
            public new bool? ACCEPTED
            {
                get { return base.ACCEPTED; }
                set { base.ACCEPTED = value; }
            }

            public new string NOTES
            {
                get { return base.NOTES; }
                set { base.NOTES = value; }
            }

            public new string EXTERNAL_SN
            {
                get { return base.EXTERNAL_SN; }
                set { base.EXTERNAL_SN = value; }
            }

            public new int? ID_REFERENCE
            {
                get { return base.ID_REFERENCE; }
                set { base.ID_REFERENCE = value; }
            }

            /// <summary>
            /// Copies all sixteen redeclared members, the auto-increment key included; a plain
            /// Insert of the result still gets a new key from SQLite.
            /// </summary>
            public DEPOSITORY_ELEMENT(DB.DB_DEPOSITORY_ELEMENT clone)
            {
                ID_DEPOSITORY_ELEMENT = clone.ID_DEPOSITORY_ELEMENT;
                ID_LOCATION = clone.ID_LOCATION;
                ID_TASK = clone.ID_TASK;
                ID_PACKAGE = clone.ID_PACKAGE;
                ID_ARTICLE = clone.ID_ARTICLE;
                ID_DEVICE_TYPE_CLASS = clone.ID_DEVICE_TYPE_CLASS;
                ID_DEVICE_STATE_TYPE = clone.ID_DEVICE_STATE_TYPE;
                SERIAL_NBR = clone.SERIAL_NBR;
                START_DATE = clone.START_DATE;
                END_DATE = clone.END_DATE;
                REMOVED = clone.REMOVED;
                ORDERED = clone.ORDERED;
                ACCEPTED = clone.ACCEPTED;
                NOTES = clone.NOTES;
                EXTERNAL_SN = clone.EXTERNAL_SN;
                ID_REFERENCE = clone.ID_REFERENCE;
            }

            /// <summary>
            /// Needed because the cloning constructor above removes the compiler's default
            /// constructor, and sqlite-net creates rows through one.
            /// </summary>
            public DEPOSITORY_ELEMENT() { }
        }

        /// <summary>
        /// Data rows for a depository element, keyed by a caller-supplied long.
        /// </summary>
        public class DEPOSITORY_ELEMENT_DATA : DB.DB_DEPOSITORY_ELEMENT_DATA
        {
            [PrimaryKeyAttribute()]
            public new long ID_DEPOSITORY_ELEMENT_DATA
            {
                get { return base.ID_DEPOSITORY_ELEMENT_DATA; }
                set { base.ID_DEPOSITORY_ELEMENT_DATA = value; }
            }

            public new int ID_DEPOSITORY_ELEMENT
            {
                get { return base.ID_DEPOSITORY_ELEMENT; }
                set { base.ID_DEPOSITORY_ELEMENT = value; }
            }

            public new long ID_DATA_TYPE
            {
                get { return base.ID_DATA_TYPE; }
                set { base.ID_DATA_TYPE = value; }
            }

            public new int INDEX_NBR
            {
                get { return base.INDEX_NBR; }
                set { base.INDEX_NBR = value; }
            }

            /// <summary>
            /// Unlike the other VALUE members here, this one stays object, so whatever the caller
            /// assigns is handed to sqlite-net without any text conversion.
            /// </summary>
            public new object VALUE
            {
                get { return base.VALUE; }
                set { base.VALUE = value; }
            }

        }

        /// <summary>
        /// Local row for DB_MAPPING that pairs a source id with a destination id for a reference
        /// type and a server id, keyed by a caller-supplied long.
        /// </summary>
        public class MAPPING : DB.DB_MAPPING
        {
            [PrimaryKeyAttribute()]
            public new long ID_MAPPING
            {
                get { return base.ID_MAPPING; }
                set { base.ID_MAPPING = value; }
            }

            public new int ID_REFERENCE_TYPE
            {
                get { return base.ID_REFERENCE_TYPE; }
                set { base.ID_REFERENCE_TYPE = value; }
            }

            public new long ID_SOURCE
            {
                get { return base.ID_SOURCE; }
                set { base.ID_SOURCE = value; }
            }

            public new long ID_DESTINATION
            {
                get { return base.ID_DESTINATION; }
                set { base.ID_DESTINATION = value; }
            }

            public new int ID_LORROTEC_SERVER
            {
                get { return base.ID_LORROTEC_SERVER; }
                set { base.ID_LORROTEC_SERVER = value; }
            }

            /// <summary>
            /// A non-nullable DateTime, so a mapping created with the parameterless constructor
            /// keeps DateTime.MinValue unless TIMESTAMP is set.
            /// </summary>
            public new DateTime TIMESTAMP
            {
                get { return base.TIMESTAMP; }
                set { base.TIMESTAMP = value; }
            }

            public MAPPING()
            { }

            /// <summary>
            /// Copies all six members from a DB_MAPPING, the key included.
            /// </summary>
            public MAPPING(DB.DB_MAPPING item)
            {
                ID_MAPPING = item.ID_MAPPING;
                ID_REFERENCE_TYPE = item.ID_REFERENCE_TYPE;
                ID_SOURCE = item.ID_SOURCE;
                ID_DESTINATION = item.ID_DESTINATION;
                ID_LORROTEC_SERVER = item.ID_LORROTEC_SERVER;
                TIMESTAMP = item.TIMESTAMP;
            }
        }

        /// <summary>
        /// A standalone record with no key attribute and no base type. sqlite-net can insert and
        /// query it, but it cannot update or delete it by object.
        /// </summary>
        public class IMRSE_PROC_ARG
        {
            public long ID { get; set; }
            public int TYPE { get; set; }
            public long  VALUE { get; set; }
            public DateTime TIME { get; set; }

            /// <summary>
            /// Leaves TIME at DateTime.MinValue and the numbers at 0.
            /// </summary>
            public IMRSE_PROC_ARG()
            { }

            /// <summary>
            /// Fills ID, TYPE and VALUE from the arguments and stamps TIME at construction.
            /// </summary>
            public IMRSE_PROC_ARG(long id, int type, long value)
            {
                this.ID = id;
                this.TYPE = type;
                this.VALUE = value;
                // DateTime.Now is local time, so TIME values written on machines in different time
                // zones cannot be compared directly.
                this.TIME = DateTime.Now;
            }
        }

        /// <summary>
        /// A standalone table keyed by a caller-supplied long. It stores a collector URL, a login
        /// and a password as plain strings, exactly as assigned.
        /// </summary>
        public class USER_SESSION
        {
            [PrimaryKeyAttribute()]
            public long ID_USER_SESSION { get; set; }
            public string DBCOLLECTOR_URL { get; set; }
            public string LOGIN { get; set; }
            public string PASSWORD { get; set; }
        }  
        
        #endregion
    }
}
