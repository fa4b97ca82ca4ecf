/*
 * Extends FrmMessdaten so its name check also fails when any two MessdatenDO entities share a
 * name.
 */
using System.Windows.Forms;
using Evdania.HE_Editor.Core;

namespace FOG.Project.HystemExtran7.Assistants.DialogWrapper
{
    internal class FrmMessdatenForFog : FrmMessdaten
    {
        protected override bool CheckEntityName(string name = null)
        {
            var basicChecksPassed = base.CheckEntityName(name);

            // The whole MessdatenDO list is scanned, not just the given name; a clash forces false
            // and clears DialogResult.
            if (!DuplicateChecker.CheckDuplicates(
                base.ExtranSystem,
                "MessdatenDO",
                this))
            {
                base.DialogResult = DialogResult.None;
                return false;
            }

            return basicChecksPassed;
        }
    }
}
