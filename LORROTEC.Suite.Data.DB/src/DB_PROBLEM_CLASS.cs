using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.Data.DB 
{

	/// <summary>
	/// Lookup row for a problem class, with a name and an optional description id. Wrapped by
	/// OpProblemClass.
	/// </summary>
	[DataContract]
	[Serializable()]
	public class DB_PROBLEM_CLASS
	{
		[DataMember]
		public int ID_PROBLEM_CLASS;
		[DataMember]
		public string NAME;
		[DataMember]
		public Int64? ID_DESCR;

		public DB_PROBLEM_CLASS(DB_PROBLEM_CLASS clone)
		{
			ID_PROBLEM_CLASS = clone.ID_PROBLEM_CLASS;
			NAME = clone.NAME;
			ID_DESCR = clone.ID_DESCR;
		}
		public DB_PROBLEM_CLASS() {}
	}//DB_PROBLEM_CLASS

}
