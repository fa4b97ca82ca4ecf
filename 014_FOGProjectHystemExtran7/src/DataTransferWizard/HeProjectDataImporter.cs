using System;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7.DataTransferWizard.Wizard;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    /// <summary>
    /// Contains logic to import municipal data as either basin, link or catchment elements in a FOG Project.
    /// </summary>
    class HeProjectDataImporter : FogSmartProjectDataImporter, IFogProjectDataImporter2
    {
        /// <summary>
        /// Displays the Import dialog with all galleries
        /// </summary>
        public override void ShowDataTransferDialog()
        {
            // ShowDialog blocks until the wizard closes, with the project window as owner.
            new HeImportWizardDialog( Project, StructureNames, SiteNames, AuxiliaryTableImportNames )
            {
                Importer = this
            }.ShowDialog( Project.OwnerHWnd );
        }

        /// <summary>
        /// Opens the data transfer wizard on the tab page selected by the given import type
        /// </summary>
        public void ShowDataTransferDialog( string importType )
        {
            // The same setup as the parameterless overload, except that the starting tab is chosen
            // before the dialog loads.
            var f = new HeImportWizardDialog( Project, StructureNames, SiteNames, AuxiliaryTableImportNames )
            {
                Importer = this
            };
            // This must be called before ShowDialog, because the selection takes effect when the
            // form loads.
            f.SetPreSelectedTabpageOnLoad( importType );
            f.ShowDialog( Project.OwnerHWnd );
        }

        /// <summary>
        /// Checks that all valid objects are provided to let the process continue.
        /// </summary>
        protected override void Validate()
        {
            // A null Parameters also fails this type test, so null is rejected with the same
            // exception.
            if ( !( Parameters is IHe7ProjectDataImportParameters ) )
            {
                throw new ArgumentException( string.Format( Resources.MUST_IMPLEMENT_TEMPLATE, typeof( IHe7ProjectDataImportParameters ).Name ), "parameters" );
            }
        }
    }
}
