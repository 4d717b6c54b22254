/*
 * Plain task wizard definition: version, texts, steps, parameters and untyped restrictions; all
 * lists stay null until assigned.
 */
using System.Collections.Generic;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    public class OpTaskWizard
    {
        public int WizardVersion;
        public string WizardName;
        public string WizardDescription;
        public List<OpTaskWizardStep> TaskWizardSteps;
        public List<OpDictItem> WizardParameters;
        public List<object> WizardRestrictions;
    }
}
