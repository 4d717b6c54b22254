/*
 * Pairs two nullable report ids, either of which may be null.
 */
using System.Runtime.Serialization;
namespace LORROTEC.Suite.Data.DB.DW 
{
	[DataContract()]
	public class DB_REPORT_MAPPING
	{
		[DataMember()]
		public int? ID_REPORT_IMRSC;
		
		[DataMember()]
		public int? ID_REPORT_LORROTEC_SERVER;
		
	}
}
