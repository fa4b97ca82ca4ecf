/*
 * Extends FrmEvdaniaLaengsschnitt so its name check also fails when two EvdaniaLaengsschnittDO
 * entities share a name.
 */
using System.Windows.Forms;
using Evdania.HE_Editor.Core;

namespace FOG.Project.HystemExtran7.Assistants.DialogWrapper
{
    internal class FrmEvdaniaLaengsschnittForFog : FrmEvdaniaLaengsschnitt
    {
        protected override bool CheckEntityName(string name = null)
        {
            var basicChecksPassed = base.CheckEntityName(name);

            // The base check always runs first; a duplicate then forces false and clears
            // DialogResult so the dialog is not accepted.
            if (!DuplicateChecker.CheckDuplicates(base.ExtranSystem, "EvdaniaLaengsschnittDO", this))
            {
                base.DialogResult = DialogResult.None;
                return false;
            }

            return basicChecksPassed;
        }
    }
}
