/*
 * Scans every entity of one class in an Evdania system for names used more than once. If any name
 * repeats, it shows one error listing the repeats and returns false. The dialog wrappers call it
 * to reject their input.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Project.HystemExtran7.Properties;
using Evdania.Business.Framework;

namespace FOG.Project.HystemExtran7.Assistants.DialogWrapper
{
    internal static class DuplicateChecker
    {
        public static bool CheckDuplicates(EvdaniaSystem extranSystem, string className, IWin32Window dialogWindow)
        {
            var existingNames = new HashSet<string>();
            var duplicateNames = new List<string>();

            foreach (IBusinessEntity entry in extranSystem.GetList(className))
            {
                // HashSet.Add returns false for a name already present, so a name seen three times
                // is listed twice: A, B, A, A gives [A, A].
                if (!existingNames.Add(entry.Name))
                {
                    duplicateNames.Add(entry.Name);
                }
            }

            if (duplicateNames.Any())
            {
                var nameList = FogQueryConstructor.CreateCommaSeparatedList(duplicateNames);
                CommonUtils.ShowErrorMessage(dialogWindow, Resources.DUPLICATES + ": " + nameList);
                return false;
            }

            return true;
        }
    }
}
