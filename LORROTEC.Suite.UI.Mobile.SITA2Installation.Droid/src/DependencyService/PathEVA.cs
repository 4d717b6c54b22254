/*
 * Returns the path of a LORROTEC ELISE folder inside the personal special folder. The Create
 * option only makes sure the personal folder itself exists.
 */
using LORROTEC.Suite.UI.Mobile.Common.DependencyServiceInterfaces;
using System;
using System.IO;

namespace LORROTEC.Suite.UI.Mobile.SITA2Installation.Droid.Utils.DependencyService
{
    class PathEVA : IPathToGeneralFolder
    {
        public string GetPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), "LORROTEC ELISE");
        }
    }
}
