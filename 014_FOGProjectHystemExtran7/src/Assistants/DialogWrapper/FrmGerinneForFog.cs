/*
 * Extends FrmGerinne so its name check also fails when two OffenesSonderprofilDO entities share a
 * name.
 */
using System.Windows.Forms;
using Evdania.HE_Editor.Core;


namespace FOG.Project.HystemExtran7.Assistants.DialogWrapper
{
    internal class FrmGerinneForFog : FrmGerinne
    {
        protected override bool CheckEntityName(string name = null)
        {
            var basicChecksPassed = base.CheckEntityName(name);

            // A duplicate overrides the base result, which was computed first, and clears
            // DialogResult so the dialog is not accepted.
            if (!DuplicateChecker.CheckDuplicates(base.ExtranSystem, "OffenesSonderprofilDO", this))
            {
                base.DialogResult = DialogResult.None;
                return false;
            }

            return basicChecksPassed;
        }
    }
}
