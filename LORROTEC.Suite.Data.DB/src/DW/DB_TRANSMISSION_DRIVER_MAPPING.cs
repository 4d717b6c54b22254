/*
 * Pairs two nullable transmission driver ids, either of which may be null.
 */
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DW 
{
	[DataContract()]
	public class DB_TRANSMISSION_DRIVER_MAPPING
	{
		[DataMember()]
		public int? ID_TRANSMISSION_DRIVER_LORROTEC_SERVER;
		
		[DataMember()]
		public int? ID_TRANSMISSION_DRIVER_IMRSC;
		
	}
}
