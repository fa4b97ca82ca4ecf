/*
 * Extends FrmProfil so its name check also fails when any two SonderprofilDO entities share a
 * name.
 */
using System.Windows.Forms;
using Evdania.HE_Editor.Core;

namespace FOG.Project.HystemExtran7.Assistants.DialogWrapper
{
    internal class FrmProfilForFog : FrmProfil
    {
        protected override bool CheckEntityName(string name = null)
        {
            var basicChecksPassed = base.CheckEntityName(name);

            // The base check has already run; a duplicate overrides its result and clears
            // DialogResult so the dialog is not accepted.
            if (!DuplicateChecker.CheckDuplicates(
                base.ExtranSystem,
                "SonderprofilDO",
                this))
            {
                base.DialogResult = DialogResult.None;
                return false;
            }

            return basicChecksPassed;
        }
    }
}
