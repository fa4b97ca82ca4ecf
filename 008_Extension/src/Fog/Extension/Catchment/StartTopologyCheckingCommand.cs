/*
 * Runs a catchment topology check for Hystem-Extran projects. A dialog first asks whether to check
 * only the current map extent. The project topology is then validated, and the result goes either
 * to an error viewer that is already open or to a new one, which is created only when errors
 * exist. A message reports a clean result or an abort, and warnings and other failures are shown
 * without being rethrown.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using FOG.Project.Topology;
using FOG.Project.Topology.Controls;
using Fog.Extension.Impl;
using CommonResources = FOG.Common.Properties.Resources;

// ReSharper disable once CheckNamespace
namespace FOG.Extension.Catchment
{
    [ProgId("FOG.Extension.Catchment.StartTopologyCheckingCommand")]
    [Guid("3613AC2F-FD78-4bcf-BFE3-647037B791A8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class StartTopologyCheckingCommand : FogMxCommand
    {
        #region Class Constructor

        public StartTopologyCheckingCommand()
        {
            BitmapName = "FOG.Extension.Catchment.res.StartTopologyCheckingCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_StartTopologyCheckingCommand";
        }

        #endregion

        #region FOGMxCommand Overrides

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.START_CATCHMENT_TOPOLOGY_CHECKING_COMMAND);
        }

        protected override void OnClicked()
        {
            bool shallUseCurrentExtent;

            // The dialog is disposed before validation starts; only its extent choice is kept, and
            // a cancel leaves without validating.
            using(FogCatchmentTopologyCheckingDialog dialog = new FogCatchmentTopologyCheckingDialog(base.CurrentProject))
            {
                if(dialog.ShowDialog(base.Context.ApplicationWnd) == DialogResult.OK)
                {
                    shallUseCurrentExtent = dialog.UseCurrentExtent;
                }
                else
                    return;
            }

            try
            {
                IFogTopology topology = base.CurrentProject.Structure.Topology;

                // A null extent validates the whole dataset rather than the visible map area.
                topology.Validate(shallUseCurrentExtent ? base.Context.DefaultMapContext.Extent : null);

                bool hasErrors = topology.Errors.HasErrors;

                // An open viewer is reused and refreshed even when no errors remain, so its list
                // does not keep stale entries.
                FogCatchmentTopologyErrorViewer topologyErrorViewer = CommonUtils.FindOpenedForms<FogCatchmentTopologyErrorViewer>().FirstOrDefault();
                if(topologyErrorViewer != null)
                {
                    topologyErrorViewer.PopulateErrorListIfRequired();
                }
                else if(hasErrors)
                {
                    topologyErrorViewer = new FogCatchmentTopologyErrorViewer(base.CurrentProject);
                    topologyErrorViewer.Show(base.Context.ApplicationWnd);
                }

                // Runs even if a viewer was refreshed, so the user always gets feedback that no
                // errors were found.
                if(!hasErrors)
                {
                    base.Context.ShowInfoMessage(CommonResources.TOPOLOGICAL_ERROR_NOT_FOUND);
                }
            }
            catch(OperationAbortedException)
            {
                base.Context.ShowInfoMessage(CommonResources.USER_CANCELED);
            }
            catch(FogTopologyWarningException warningException)
            {
                base.Context.ShowWarningMessage(warningException.Message);
            }
            catch(Exception errorException)
            {
                // Appends the whole exception text, stack trace included, not just its message.
                base.Context.ShowErrorMessage(CommonResources.ERROR_ABORTS_OPERATION + Environment.NewLine + errorException);
            }
        }

        protected override bool IsEnabled()
        {
            // Enabled only for Hystem-Extran projects.
            return base.IsEnabled() && base.IsCurrentProjectHystemExtran;
        }

        #endregion
    }
}
