using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB
{
 /// <summary>
 /// Mobile network settings keyed by a combined country and network code. They include SMS centre
 /// and APN access data.
 /// </summary>
 [Serializable]
 [DataContract]
 public class DB_MOBILE_NETWORK_CODE
 {
  /// <summary>
  /// Network unique code is combination of MCC and MNC codes.
  /// </summary>
  /// <value>
  /// Network unique code is combination of MCC and MNC codes
  /// </value>  
  [DataMember]
  public int CODE;
  /// <summary>
  /// Mobile country code.
  /// </summary>
  /// <value>
  /// Mobile country code
  /// </value>  
  [DataMember]
  public string MMC;
  /// <summary>
  /// Code network operator.
  /// </summary>
  /// <value>
  /// Code network operator
  /// </value>  
  [DataMember]
  public string MNC;
  /// <summary>
  /// Brand name of the network.
  /// </summary>
  /// <value>
  /// Brand name of the network
  /// </value>  
  [DataMember]
  public string BRAND;
  /// <summary>
  /// Name of the network operator.
  /// </summary>
  /// <value>
  /// Name of the network operator
  /// </value>  
  [DataMember]
  public string OPERATOR;
  /// <summary>
  /// Possible selectable bands in the area of activity GSM modem.
  /// </summary>
  /// <value>
  /// Possible selectable bands in the area of activity GSM modem
  /// </value>  
  [DataMember]
  public string BANDS;
  /// <summary>
  /// Service center for SMS messages.
  /// </summary>
  /// <value>
  /// Service center for SMS messages
  /// </value>  
  [DataMember]
  public string SMS_SERVICE_CENTER;
  /// <summary>
  /// Network address for GPRS service.
  /// </summary>
  /// <value>
  /// Network address for GPRS service
  /// </value>  
  [DataMember]
  public string APN_ADDRESS;
  /// <summary>
  /// Login to the network for GPRS service.
  /// </summary>
  /// <value>
  /// Login to the network for GPRS service
  /// </value>  
  [DataMember]
  public string APN_LOGIN;
  /// <summary>
  /// Password to the network for GPRS service.
  /// </summary>
  /// <value>
  /// Password to the network for GPRS service
  /// </value>  
  [DataMember]
  public string APN_PASSWORD;
  /// <summary>
  /// Constructor for cloning.
  /// </summary>
  /// <param name="clone">Instance to clone</param>
  public DB_MOBILE_NETWORK_CODE(DB_MOBILE_NETWORK_CODE clone)
  {
   // CODE is an int, so leading zeros of the network part are lost in it. The MMC and MNC strings
   // keep the codes exactly as written.
   CODE = clone.CODE;
   // The field is named MMC although it holds the mobile country code. The name is part of the
   // data contract, and renaming it changes the wire name.
   MMC = clone.MMC;
   MNC = clone.MNC;
   BRAND = clone.BRAND;
   OPERATOR = clone.OPERATOR;
   BANDS = clone.BANDS;
   SMS_SERVICE_CENTER = clone.SMS_SERVICE_CENTER;
   APN_ADDRESS = clone.APN_ADDRESS;
   APN_LOGIN = clone.APN_LOGIN;
   // The APN password is copied as plain text, and DataContract serialization writes it as plain
   // text too.
   APN_PASSWORD = clone.APN_PASSWORD;
  }
  /// <summary>
  /// Constructor for database processing.
  /// </summary>
  public DB_MOBILE_NETWORK_CODE()
  {
  }
 } // DB_MOBILE_NETWORK_CODE CLASS
} // LORROTEC.Suite.Data.DB namespace
