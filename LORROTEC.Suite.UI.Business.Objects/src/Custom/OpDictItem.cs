/*
 * A serializable pair with a text key and any object as its value.
 */
using System;
using System.Runtime.Serialization;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
	[Serializable]
	[DataContract]
	public class OpDictItem
	{
		[DataMember]
		public string Key { get; set; }

		[DataMember]
		public object Value { get; set; }
	}
}
