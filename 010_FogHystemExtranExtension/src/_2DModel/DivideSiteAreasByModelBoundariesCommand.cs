/*
 * Provides a COM-registered command that divides site areas along the 2D model boundaries using
 * SiteAreaDividerBy2DModelBoundaries. The constructor sets the caption and the command name.
 * OnClicked treats aborts and not-applicable data as information rather than errors, and passes
 * anything else to the generic error dialog. IsEnabled uses the same rule as the clip command: an
 * edited HystemExtran7 project whose "Boundaries" element exists, is a feature class and has a
 * feature layer.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Project.HystemExtran7.FOG2DTools.TopologyTools;
using Fog.Extension.Impl;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project;

namespace Fog.HystemExtran.Extension._2DModel
{
    [ComVisible(true)]
    [Guid("2a4c5cd8-e038-4c9a-a972-add796ddeb75")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension._2DModel.DivideSiteAreasByModelBoundariesCommand")]
    public sealed class DivideSiteAreasByModelBoundariesCommand : FogMxCommand
    {
        #region Constructor & destructor

        public DivideSiteAreasByModelBoundariesCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_DivideSiteAreasByModelBoundariesCommand";
        }

        #endregion

        #region Override

        protected override bool IsDialogOpeningCommand => true;

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                new[] { Properties.Resources.
                    DIVIDE_SITE_AREAS_ALONG_2D_MODEL_BOUNDARIES_CAPTION });
        }

        protected override void OnClicked()
        {
            try
            {
                var divider = new SiteAreaDividerBy2DModelBoundaries(CurrentProjectStructure);
                // The division runs on the catchment border method of a divider built fresh for
                // this click.
                divider.DivideSiteAreasOnCatchmentBorder();
            }
            catch (OperationAbortedException ex)
            {
                // An abort shows its own message as information, not as an error.
                Context.ShowInfoMessage(ex.Message);
            }
            catch (NotApplicableDataException ex)
            {
                // Data the divider cannot handle is also reported as information with the
                // exception's own text, so the user is told why nothing changed.
                Context.ShowInfoMessage(ex.Message);
            }
            catch (Exception ex)
            {
                // Exceptions of any other type fall through to the generic unknown-error handling.
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        protected override bool IsEnabled()
        {
            if (base.IsEnabled() &&
                CurrentProjectType == ProjectTypes.HystemExtran7 &&
                Extension.Editor.IsEditingCurrentProject)
            {
                // A missing "Boundaries" element skips the inner check and leads to false.
                IFogElement boundaries = CurrentProject.Structure["Boundaries"];
                if (boundaries != null)
                {
                    return boundaries.IsFeatureClass
                           && boundaries.ESRIFeatureLayer != null;
                }
            }

            return false;
        }

        #endregion
    }
}
