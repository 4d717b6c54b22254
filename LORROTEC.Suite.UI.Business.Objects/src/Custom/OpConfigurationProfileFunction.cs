/*
 * Serializable record of one device function inside a configuration profile, with a position index
 * and an OpState change marker. KnownType lets OpScheduleConfiguration instances travel where this
 * type is declared.
 */
using System;
using System.Runtime.Serialization;
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    [DataContract]
    [KnownType(typeof(OpScheduleConfiguration))]
    public class OpConfigurationProfileFunction : IOpChangeState
    {
        [DataMember]
        public Int64 IdConfigurationProfile { get; set; }
        [DataMember]
        public Int32 IndexNbr { get; set; }
        [DataMember]
        public DeviceFunctionType FunctionType { get; set; }

        [DataMember]
        public OpChangeState OpState { get; set; }

        public OpConfigurationProfileFunction()
        {
        }

        /// <summary>
        /// Sets only the function type; the profile id and index stay 0.
        /// </summary>
        public OpConfigurationProfileFunction(DeviceFunctionType FunctionType)
        {
            this.FunctionType = FunctionType;
        }


    }
}
