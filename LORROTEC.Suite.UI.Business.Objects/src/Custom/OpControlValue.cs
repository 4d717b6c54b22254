/*
 * Plain holder pairing a control name with a typed value and a tag.
 */
using LORROTEC.Suite.Common.Enums;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    public class OpControlValue
    {
        public string ControlName;
        public DataTypeClass Class;
        public object Value;
        public string Tag;
    }
}
