/*
 * Map tool that creates a disjoint catchment area from a drawn polygon, using the polygon
 * selection inherited from the base tool. The polygon goes to CreatDisjointCatchment without the
 * calibrate, project and simplify steps used by CreateCatchmentTool, inside a workspace edit
 * operation that is aborted on failure. The tool is enabled only during an edit session on the
 * current project.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Interfaces;
using FOG.Extension.Properties;

// ReSharper disable once CheckNamespace
namespace FOG.Extension.Catchment.ToolBarCatchmentConstruction
{
    [ProgId("FOG.Extension.Catchment.CreateDisjointCatchmentTool")]
    [Guid("E4392544-39FA-455a-84AE-0F6FCBBAB892")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class CreateDisjointCatchmentTool : CatchmentEditingInteractiveTool
    {
        #region Class Constructor

        public CreateDisjointCatchmentTool()
        {
            CurrentCursor = Cursors.Cross;

            BitmapName = "FOG.Extension.Catchment.ToolBarCatchmentConstruction.res.CreateDisjointCatchmentTool.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_CreateDisjointCatchmentTool";
        }

        #endregion

        #region FOGMxTool Overrides

        public override void ResetCaptionMessageTooltip()
        {
            // Default caption first, then overrides for EPANET demand and Hystem-Extran projects.
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CREATE_DIFFERENCE_CATCHMENT_TOOL);
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand, Resources.CREATE_DIFFERENCE_DEMAND_ZONE_CATCHMENT_CAPTION);
            SetHystemExtranCaptionMessageTooltip(Resources.CREATE_DIFFERENCE_AREA);
        }

        public override void OnStopSelect(IGeometry selection)
        {
            // Without a current project the selection is dropped and no edit operation is created.
            if(CurrentProject != null)
            {
                var nukeEditOp = FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);
                try
                {
                    nukeEditOp.StartEditing();
                    CurrentProject.Structure.Catchment.CreatDisjointCatchment(selection);
                    // The edit operation is named with the disjoint-area resource text; unlike the
                    // plain create tool, no layer refresh follows.
                    nukeEditOp.StopEditing(Resources.CREATE_DISJOINT_AREA);
                }
                catch(Exception ex)
                {
                    // On failure the operation is aborted, so partial edits are not committed, and
                    // the full exception text is shown.
                    nukeEditOp.AbortEditing();
                    Context.ShowErrorMessage(ex.Message + Environment.NewLine + ex);
                }
            }
        }

        protected override bool IsEnabled()
        {
            if(base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
            {
                // Uses the same CanCreateArea condition as CreateCatchmentTool; a change to
                // false deactivates the tool through LastEnabledState.
                LastEnabledState = CurrentProject.Structure.Catchment.CanCreateArea;
                return LastEnabledState;
            }

            LastEnabledState = false;
            return LastEnabledState;
        }

        #endregion
    }
}
