using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Assignment of a supplier to a location for a span of time, together with the supplier's account
 /// number.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_LOCATION_SUPPLIER
 {
  /// <summary>
  /// Primary key of location supplier.
  /// </summary>
  /// <value>
  /// Primary key of location supplier
  /// </value>  
  [DataMember]
  public int ID_LOCATION_SUPPLIER;
  /// <summary>
  /// Foreign key of location.
  /// </summary>
  /// <value>
  /// Foreign key of location
  /// </value>  
  [DataMember]
  public long ID_LOCATION;
  /// <summary>
  /// Foreign key of supplier.
  /// </summary>
  /// <value>
  /// Foreign key of supplier
  /// </value>  
  [DataMember]
  public int ID_DISTRIBUTOR_SUPPLIER;
  /// <summary>
  /// Supplier assigned account number. Unique for supplier accounting. No other Distribution Category List is allowed to use this account.
  /// </summary>
  /// <value>
  /// Supplier assigned account number. Unique for supplier accounting. No other Distribution Category List is allowed to use this account
  /// </value>  
  [DataMember]
  public int ACCOUNT_NO;
  /// <summary>
  /// Time when the supplier is introduced to the Distribution Category List.
  /// </summary>
  /// <value>
  /// Time when the supplier is introduced to the Distribution Category List
  /// </value>  
  [DataMember]
  public DateTime START_TIME;
  /// <summary>
  /// Time when the supplier is no longer valid for the Distribution Category List.
  /// </summary>
  /// <value>
  /// Time when the supplier is no longer valid for the Distribution Category List
  /// </value>  
  [DataMember]
  public DateTime? END_TIME;
  /// <summary>
  /// Descriptive note about the supplier assignment to this Distribution Category List.
  /// </summary>
  /// <value>
  /// Descriptive note about the supplier assignment to this Distribution Category List
  /// </value>  
  [DataMember]
  public string NOTES;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_LOCATION_SUPPLIER(DB_LOCATION_SUPPLIER clone)
  {
   // The key is an int while ID_LOCATION is a long. Keep these widths in step with the database
   // columns when changing types.
   ID_LOCATION_SUPPLIER = clone.ID_LOCATION_SUPPLIER;
   ID_LOCATION = clone.ID_LOCATION;
   ID_DISTRIBUTOR_SUPPLIER = clone.ID_DISTRIBUTOR_SUPPLIER;
   // ACCOUNT_NO is an int, so an account number with leading zeros or more than ten digits cannot
   // be held here.
   ACCOUNT_NO = clone.ACCOUNT_NO;
   START_TIME = clone.START_TIME;
   // A null END_TIME leaves the assignment valid with no end. The copy keeps it open.
   END_TIME = clone.END_TIME;
   // Notes are an immutable string, so sharing the reference is enough.
   NOTES = clone.NOTES;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_LOCATION_SUPPLIER()
  {
  }
 } // DB_LOCATION_SUPPLIER CLASS
} // LORROTEC.Suite.Data.DB namespace
