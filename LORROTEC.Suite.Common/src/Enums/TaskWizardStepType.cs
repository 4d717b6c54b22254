namespace LORROTEC.Suite.Common.Enums
{
    /// <summary>
    /// Used only as a type by the code; no member is named anywhere.
    /// </summary>
    public enum TaskWizardStepType
    {

    }
}
