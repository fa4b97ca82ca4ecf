/*
 * Importer whose transfer dialog is a basic import wizard. The wizard is given the project, the
 * structure and site names, and this importer, and is shown modally over the project's owner
 * window.
 */
using System.Windows.Forms;
using FOG.Project.ProjectManagement;
using FOG.Project.DataTransfer.Wizard;

namespace FOG.Project.DataTransfer
{
    public class FogSimpleProjectDataImporter : FogSmartProjectDataImporter
    {
        public override void ShowDataTransferDialog()
        {
            BasicImportWizardDialog wizard = new BasicImportWizardDialog(Project, StructureNames, SiteNames) { Importer=this};
            wizard.ShowDialog(Project.OwnerHWnd);
        }
    }
}
