/*
 * Map tool that creates a new catchment area from a drawn polygon. The polygon is calibrated,
 * projected into the spatial reference of the selected runoff area type, and simplified. It is
 * then passed to the project's catchment creation inside a workspace edit operation, which is
 * aborted if creation fails. After that the area type's layer is refreshed. The tool is enabled
 * only during an edit session on the current project, and only while the catchment reports that an
 * area can be created.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Interfaces;
using FOG.Extension.Properties;

// ReSharper disable once CheckNamespace
namespace FOG.Extension.Catchment.ToolBarCatchmentConstruction
{
    [ProgId("FOG.Extension.Catchment.CreateCatchmentTool")]
    [Guid("EB2E86E6-50D2-42d0-9BC2-A362900AA9A3")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class CreateCatchmentTool : CatchmentEditingInteractiveTool
    {
        #region Class Constructor

        public CreateCatchmentTool()
        {
            CurrentCursor = Cursors.Cross;

            BitmapName = "FOG.Extension.Catchment.ToolBarCatchmentConstruction.res.CreateCatchmentTool.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_CreateCatchmentTool";
        }

        #endregion

        #region FOGMxTool Overrides

        public override void ResetCaptionMessageTooltip()
        {
            // Sets the default caption, then overrides it for EPANET demand projects and for
            // Hystem-Extran projects.
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.CREATE_CATCHMENT);
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand, Resources.CREATE_NEW_DEMAND_ZONE_CAPTION);
            SetHystemExtranCaptionMessageTooltip(Resources.CREATE_AREA);
        }

        public override void OnStopSelect(IGeometry selection)
        {
            var nukeEditOp = FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);
            try
            {
                if(CurrentProject != null)
                {
                    // The currently selected runoff area type decides the target spatial reference
                    // and which layer is refreshed.
                    IFogElement groupElement = CurrentProject.Structure.RunoffAreaTypes.SelectedItem.Element;
                    GeometryUtils.Calibrate(selection, groupElement.ESRISpatialReference);
                    GeometryUtils.Project(selection, groupElement.ESRISpatialReference);
                    // Projects before simplifying, so simplification runs on geometry in the
                    // target coordinate system.
                    GeometryUtils.Simplify(selection);

                    nukeEditOp.StartEditing();
                    CurrentProject.Structure.Catchment.CreateNewAreaFromUi(selection);
                    // The resource text is used as the name of the edit operation.
                    nukeEditOp.StopEditing(Resources.CREATE_AREA);
                    // Refreshes only the selected area type's layer, not the whole map.
                    Context.DefaultMapContext.Refresh((ILayer)groupElement.ESRIFeatureLayer);
                }
            }
            catch(Exception ex)
            {
                // Any failure aborts the edit operation and shows the message with the full
                // exception.
                nukeEditOp.AbortEditing();
                Context.ShowErrorMessage(ex.Message + Environment.NewLine + ex);
            }
        }

        protected override bool IsEnabled()
        {
            if(base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
            {
                // Writing LastEnabledState before returning lets a change to false deactivate the
                // tool through the base class.
                LastEnabledState = CurrentProject.Structure.Catchment.CanCreateArea;
                return LastEnabledState;
            }

            LastEnabledState = false;
            return LastEnabledState;
        }

        #endregion

    }
}
