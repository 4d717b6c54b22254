/*
 * Declares what a mobile plugin exposes: the current plugin, its version, a maximum run time and a
 * running flag, along with Start and Finish. It also exposes an Intent that callers set, extend or
 * trim by field names from the aliased Core.Utils.Enums namespace. Commands are run by name with
 * one untyped argument.
 */
using LORROTEC.Suite.Common.Enums;
using LORROTEC.Suite.UI.Mobile.Common.Core.Utils;
using System;
using System.Collections.Generic;
using Enums = LORROTEC.Suite.UI.Mobile.Common.Core.Utils.Enums;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Core.Interfaces
{
    public interface IMobilePlugin
    {
        MobilePlugin CurrentMobilePlugin { get; }
        TimeSpan CurrentMobilePluginMaxDurationTime { get; set; }
        Intent GetIntent { get; }
        Version GetPluginVersion { get; }
        bool IsRunning { get; set; }

        void Start();
        void Finish();
        void SetIntent(Intent intent, bool replace = false);
        void AddToIntent(List<Tuple<Enums.FieldName, Object>> elemntsToAdd);
        void RemoveFromIntent(List<Enums.FieldName> elementsToRemove);
        object ExecutCommand(string commandName, object value);
    }
}
