/*
 * COM-registered catchment commands and one map tool for HystemExtran projects. Each command's
 * OnClicked wraps one workflow, geometry tool or dialog in a try/catch that turns exception types
 * into messages. OperationAbortedException becomes a "user canceled" info message, validation and
 * topology warnings become warning messages, and anything else becomes the generic error message.
 * Several commands enable themselves only for HystemExtran projects, some only while the current
 * project is being edited. The unassignment tool reacts to keys and finished selections to detach
 * chosen sources and redraw connection lines.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Utilities;
using FOG.Common.Utilities.Quick;
using Fog.Extension.Catchment;
using Fog.Extension.Catchment.ToolBarCatchmentConstruction;
using Fog.Extension.Impl;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Simplify;
using FOG.Project.HystemExtran7.Catchment.Visualization;
using FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents;
using FOG.Project.HystemExtran7.Objects.VirtualArea;
using FOG.Project.Topology;
using FOG.Project.Topology.Controls;
using Fog.HystemExtran.Extension.Properties;
using FogHeInterfaces;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using ICommand = ESRI.ArcGIS.SystemUI.ICommand;

namespace Fog.HystemExtran.Extension.Catchment
{
    [ComVisible(true)]
    [Guid("EC491743-B458-4491-820D-3E34A18DF077")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.UpdateVirtualAreaGeometriesCommand")]
    public class UpdateVirtualAreaGeometriesCommand : FogMxCommand
    {
        /// <summary>
        /// Sets the caption before the command name, so the caption text comes from the
        /// HystemExtran7 project resources.
        /// </summary>
        public UpdateVirtualAreaGeometriesCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Catchment_UpdateVirtualAreaGeometriesCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Project.HystemExtran7.Properties.Resources.UPDATE_VIRTUAL_AREA_GEOMETRIES);
        }

        protected override void OnClicked()
        {
            if (CurrentProject == null)
            {
                return;
            }

            try
            {
                // The command's own caption is handed to the workflow together with the project
                // structure. All virtual area geometries are updated in one call.
                new He7VirtualAreaGeometryUpdateWorkflow()
                    .UpdateGeometryForAllWithinEditOperation(
                        CurrentProjectStructure, ((ICommand)this).Caption);
            }
            catch (OperationAbortedException)
            {
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (FogValidationException ex)
            {
                Context.ShowWarningMessage(ex.Message);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        protected override bool IsEnabled()
        {
            // Requires both a HystemExtran project and an active edit session on that project,
            // because the update changes feature geometries.
            return base.IsEnabled() && IsCurrentProjectHystemExtran && Extension.Editor.IsEditingCurrentProject;
        }
    }

    [ComVisible(true)]
    [Guid("8cc77e82-f094-4fc8-9b81-7992685fe6c3")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.StartTopologyCheckingCommand")]
    public sealed class StartTopologyCheckingCommand : FogMxCommand
    {
        public StartTopologyCheckingCommand()
        {
            BitmapName =
                "Fog.HystemExtran.Extension.Catchment.res.StartTopologyCheckingCommand.bmp";
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Catchment_StartTopologyCheckingCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(
                ProjectTypes.Unknown,
                Resources.START_CATCHMENT_TOPOLOGY_CHECKING_COMMAND);
        }

        /// <summary>
        /// The dialog's choice is copied into a local before the using block disposes the dialog.
        /// Cancelling the dialog leaves without validating anything.
        /// </summary>
        protected override void OnClicked()
        {
            bool useCurrentExtent;
            using (var dlg = new FogCatchmentTopologyCheckingDialog(CurrentProject))
            {
                if (dlg.ShowDialog(Context.ApplicationWnd) != DialogResult.OK)
                    return;
                useCurrentExtent = dlg.UseCurrentExtent;
            }

            try
            {
                var topology = CurrentProject.Structure.Topology;
                // Passes the map's current extent when the user asked for it, and null otherwise.
                topology.Validate(useCurrentExtent ? Context.DefaultMapContext.Extent : null);

                bool hasErrors = topology.Errors.HasErrors;
                // Reuses an already open error viewer rather than opening a second one.
                var viewerForm =
                    CommonUtils.FindOpenedForms<FogCatchmentTopologyErrorViewer>().FirstOrDefault();
                if (viewerForm != null)
                {
                    // An open viewer is refreshed even when no errors were found, so it does not
                    // keep showing stale results.
                    viewerForm.PopulateErrorListIfRequired();
                }
                else if (hasErrors)
                {
                    // A new viewer opens only when there is something to show. With no errors and
                    // no open viewer, the user gets only the info message below.
                    viewerForm = new FogCatchmentTopologyErrorViewer(CurrentProject);
                    viewerForm.Show(Context.ApplicationWnd);
                }

                // With no errors, this message appears whether or not a viewer was already open.
                if (!hasErrors)
                    Context.ShowInfoMessage(FOG.Common.Properties.Resources.TOPOLOGICAL_ERROR_NOT_FOUND);
            }
            catch (OperationAbortedException)
            {
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (FeatureClassGeometryIsInvalidException gEx)
            {
                // Reports which feature class had invalid geometry, using its name in the
                // formatted resource text.
                Context.ShowWarningMessage(
                    string.Format(
                        Properties.Resources.TOPOLOGY_CHECK_ABORTED_BECAUSE_GEOMETRY_ERROR_IN_FEAUTURE_CLASS,
                        gEx.FeatureClassName));
            }
            catch (FogValidationException gEx)
            {
                Context.ShowWarningMessage(gEx.Message);
            }
            catch (FogTopologyWarningException ex)
            {
                Context.ShowWarningMessage(ex.Message);
            }
            catch (ArgumentException ex)
            {
                // ArgumentException text is shown as an error, unlike the warning-level exceptions
                // above.
                Context.ShowErrorMessage(ex.Message);
            }
            catch (Exception e)
            {
                Context.ShowUnknownErrorMessage(e);
            }
        }

        protected override bool IsEnabled()
        {
            return base.IsEnabled() && IsCurrentProjectHystemExtran;
        }
    }

    [ComVisible(true)]
    [Guid("6FCD6092-9883-4A70-824F-C31DBE763B83")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.RepairGeometriesCommand")]
    public class RepairGeometriesCommand : Fog.Extension.Catchment.RepairGeometriesCommand
    {
        public RepairGeometriesCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Catchment_RepairGeometriesCommand";
        }
    }

    [ComVisible(true)]
    [Guid("CD5B31A6-F95D-4129-AA36-7E456202AFF5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.VisualizeCatchmentsCommand")]
    public class VisualizeCatchmentsCommand : FogMxCommand
    {
        public VisualizeCatchmentsCommand()
        {
            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Catchment_VisualizeCatchmentsCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.VISUALIZE_CATCHMENTS_BY_GROUPS);
        }

        protected override void OnClicked()
        {
            try
            {
                // No IsEnabled override here, so availability depends only on the base class; the
                // tool groups the current project structure's catchments for display.
                new CatchmentVisualizationTool(CurrentProjectStructure).VisualizeCatchmentsByGroup();
            }
            catch (FogValidationException ex)
            {
                Context.ShowWarningMessage(ex.Message);
            }
            catch (OperationAbortedException)
            {
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (Exception e)
            {
                Context.ShowUnknownErrorMessage(e);
            }
        }
    }

    [ComVisible(true)]
    [Guid("C94CA66D-6358-487F-8BE4-99F07E891B4C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.RemoveInnerRingsCommand")]
    public class RemoveInnerRingsCommand : FogMxCommand
    {
        public RemoveInnerRingsCommand()
        {
            ResetCaptionMessageTooltip();
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, FOG.Project.HystemExtran7.Properties.Resources.REMOVE_INNER_RINGS_COMMAND);
        }

        protected override void OnClicked()
        {
            if (CurrentProject == null)
            {
                return;
            }

            try
            {
                // Works directly on the current project's structure. The null-project guard above
                // keeps this from being reached without a project.
                new RemoveInnerRingTool(CurrentProject.Structure).RemoveInnerRings();
            }
            catch (OperationAbortedException)
            {
                Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        protected override bool IsEnabled()
        {
            // Like the virtual area update, this needs a HystemExtran project that is currently
            // being edited.
            return base.IsEnabled() && IsCurrentProjectHystemExtran &&
                Extension.Editor.IsEditingCurrentProject;
        }
    }

    [ComVisible(true)]
    [Guid("CA09EC7C-676B-4149-A34A-0FBB0C1F5BFD")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.ManualUnassignmentTool")]
    public class UnassignManuallyTool : BaseManualAssignmentTool
    {
        public UnassignManuallyTool()
        {
            // Init default-cursor with custom cursor.
            var ms = new System.IO.MemoryStream(Resources.Cursor_Area);
            // The custom cursor is built from the raw bytes of the Cursor_Area resource.
            CurrentCursor = new Cursor(ms);

            BitmapName =
                "Fog.HystemExtran.Extension.Catchment.res.UnassignManuallyTool.bmp";

            ResetCaptionMessageTooltip();
            CommandName = "Fog_HystemExtran_Extension_Catchment_UnassignManuallyTool";

            // Starts outside a selection gesture, so keyboard shortcuts in OnKeyDown are live from
            // the beginning.
            m_startSelect = false;
        }

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(
                ProjectTypes.Unknown,
                FOG.Project.HystemExtran7.Properties.Resources.MANUAL_UNASSIGN_TOOL,
                Resources.MANUAL_UNASSIGN_TOOL_MESSAGE,
                FOG.Project.HystemExtran7.Properties.Resources.MANUAL_UNASSIGN_TOOL);
        }

        protected override bool IsEnabled()
        {
            // Disabled for the two workbench source types even when the base class would allow it.
            if (base.IsEnabled() &&
                SourceType != ManualAssignmentSourceType.workbench_nodes &&
                SourceType != ManualAssignmentSourceType.workbench_runoffarea)
            {
                return true;
            }
            return false;
        }

        public override void OnKeyDown(int keyCode, int shift)
        {
            try
            {
                // Shortcuts are ignored while a selection is in progress. The base handler still
                // runs for every key either way.
                if (!m_startSelect)
                {
                    if (keyCode == (int)Keys.Space)
                    {
                        // Space detaches the selected sources and then clears the selection;
                        // Escape only clears it.
                        UnassignSources();
                        ClearSelections();
                    }
                    else if (keyCode == (int)Keys.Escape)
                    {
                        ClearSelections();
                    }
                }
                base.OnKeyDown(keyCode, shift);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        public override void OnStopSelect(IGeometry selection)
        {
            try
            {
                // Ends the selection state first, so key shortcuts work again even if selecting
                // the features throws.
                m_startSelect = false;
                SelectSourceFeatures(selection);
            }
            catch (Exception ex)
            {
                Context.ShowUnknownErrorMessage(ex);
            }
        }

        private void UnassignSources()
        {
            var sources = GetSources();
            var assignManual =
                new FOG.Project.HystemExtran7.Catchment.Assign.SimpleManual.He7SimpleManualAssigner(CurrentProjectStructure);
            // A null target is how this tool unassigns: the simple manual assigner is called with
            // the selected sources and no target.
            assignManual.AssignSourcesToTarget(sources, null);

            var connectionLineLayer =
                CurrentProjectStructure["ConnectionLine"].ESRIFeatureLayer;

            // Redraws only the connection line layer, and only when that layer exists and is
            // visible, instead of refreshing the whole map.
            if (connectionLineLayer != null && connectionLineLayer.Visible)
            {
                Context.DefaultMapContext.Refresh(connectionLineLayer);
            }
        }
    }
}
