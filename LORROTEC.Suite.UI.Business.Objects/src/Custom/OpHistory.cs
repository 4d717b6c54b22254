/*
 * Records one history event for an object: its date, event type, short and long description, plus
 * an optional attached object. The event type is held both as the raw enum, serialized privately,
 * and as an OpEnumObject for display.
 */
using System;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
	[DataContract]
	public class OpHistory
	{
		[DataMember]
		public DateTime EventDate { get; private set; }
		[DataMember]
		private ObjectHistoryEventType ObjectHistoryEventType { get; set; }
		[DataMember]
		public OpEnumObject EventType { get; private set; }
		[DataMember]
		public string Descr { get; private set; }
		[DataMember]
		public string LongDescr { get; private set; }
		public Object EventObject { get; set; }

		public OpHistory(DateTime eventDate, ObjectHistoryEventType objectHistoryEventType, string descr, string longDescr)
		{
			EventDate = eventDate;
			ObjectHistoryEventType = objectHistoryEventType;
			// Wrapping the enum fills in its description and key from the current culture.
			EventType = new OpEnumObject(objectHistoryEventType);
			Descr = descr;
			LongDescr = longDescr;
		}

		public OpHistory(DateTime eventDate, OpEnumObject objectHistoryEventTypeEnum, string descr, string longDescr)
		{
			EventDate = eventDate;
			// The OpEnumObject must come from its enum constructor with an ObjectHistoryEventType
			// value. A null EnumValue, as after deserialization, fails the unboxing cast.
			ObjectHistoryEventType = (ObjectHistoryEventType)objectHistoryEventTypeEnum.EnumValue;
			EventType = objectHistoryEventTypeEnum;
			Descr = descr;
			LongDescr = longDescr;
		}
	}
}
