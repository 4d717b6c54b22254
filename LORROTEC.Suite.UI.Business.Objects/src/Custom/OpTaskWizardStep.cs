using LORROTEC.Suite.Common.Enums;
using System.Collections.Generic;
using System;

namespace LORROTEC.Suite.UI.Business.Objects.Custom
{
    /// <summary>
    /// Wizard step linked to others by step id: one next step when the condition holds, another
    /// when it does not, plus a back link. Fields are not initialised, so ControlValue is null
    /// until set.
    /// </summary>
    public class OpTaskWizardStep
    {
        /// <summary>
        /// id trenutnog step
        /// </summary>
        public int IdStep;
        /// <summary>
        /// id sledca stepa u slucaju da je uslov ispunjen
        /// </summary>
        public int IdNextStepYes;
        /// <summary>
        /// id sledec stepa u slucaju da uslov nije ispunjen
        /// </summary>
        public int IdNextStepNo;
        /// <summary>
        /// id prethodnog stepa
        /// </summary>
        public int IdPreviousStep;
        /// <summary>
        /// Tip stepa, definisan u enum-u
        /// </summary>
        public TaskWizardStepType StepType;
        /// <summary>
        /// Broj mogucih unosa, u slucaju da se unosi vise uskladistenja istovremeno
        /// </summary>
        public Int32 StepParts;
        /// <summary>
        /// Trenutni uskladistenja
        /// </summary>
        public Int32 CurrentPart;
        /// <summary>
        /// koji dozvoljava ponavljanje pojedinih stepa, bez krivice sistema
        /// </summary>
        public bool CorrectenessRequired;
        /// <summary>
        /// Vrednost unesena od strane korisnika
        /// </summary>
        public List<OpControlValue> ControlValue;
    }
}
