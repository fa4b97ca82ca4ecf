/*
 * Lets the user choose options in a dialog, then runs He7SiteAreaDividerByElement to split site
 * areas along 2D model boundaries while an ArcMap progress dialog is shown. Afterwards it warns if
 * overlapping boundaries took part in the division and refreshes the map layer of each element the
 * divider changed. Cancelling the dialog ends the command with no changes.
 */
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Division;
using FOG.Project.HystemExtran7.Properties;
using System.Linq;

namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    public class SiteAreaDividerBy2DModelBoundaries
    {
        private readonly ApplicationContext m_appContext;
        private readonly IFogStructure m_structure;

        public SiteAreaDividerBy2DModelBoundaries(IFogStructure structure)
        {
            m_structure = structure;
            m_appContext = new ApplicationContext(structure.Application);
        }

        public void DivideSiteAreasOnCatchmentBorder()
        {
            He7SiteAreaDividerByElementParameters divideParameters;
            He7SiteAreaDividerByElement divider;
            using (He7Flooding2DDivideSiteAreasByModelBoundaryDialog divideOptionsDialog = new He7Flooding2DDivideSiteAreasByModelBoundaryDialog(m_structure))
            {
                // Any result other than OK returns; the parameters are read before the dialog is
                // disposed.
                if (divideOptionsDialog.ShowDialog(m_structure.Project.OwnerHWnd) != System.Windows.Forms.DialogResult.OK) return;
                divideParameters = divideOptionsDialog.Parameters;
            }

            using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_appContext.ApplicationWnd.Handle.ToInt32()))
            {
                divider = new He7SiteAreaDividerByElement
                {
                    Structure = m_structure,
                    ProgressBar = progressBar,
                    Parameters = divideParameters,
                    Caption = Resources.DIVIDE_SITE_AREAS_ALONG_2D_MODEL_BOUNDARIES_OPERATION
                };

                // When the option is set, the divider is limited to a copy of the current map
                // extent instead of the live extent object.
                if (divideParameters.UseCurrentMapExtent)
                {
                    divider.DomainExtent = GeometryUtils.CreateCopy(m_appContext.DefaultMapContext.Extent);
                }

                divider.DivideAreas();
            }

            // Checked after the progress dialog has been disposed, so the warning shows once the
            // division is finished.
            if (divider.IsDividedByOverlappingDevisionElements)
            {
                m_appContext.ShowWarningMessage("Site areas were divided by overlapping 2d model boundaries");
            }

            // Elements without a feature layer are skipped because there is no map layer to
            // refresh for them.
            var updatedLayers = divider.UpdatedElements
                .Where(element => element.ESRIFeatureLayer != null);
            foreach (var updatedElement in updatedLayers)
            {
                m_appContext.DefaultMapContext.Refresh(updatedElement.ESRIFeatureLayer);
            }
        }
    }
}
