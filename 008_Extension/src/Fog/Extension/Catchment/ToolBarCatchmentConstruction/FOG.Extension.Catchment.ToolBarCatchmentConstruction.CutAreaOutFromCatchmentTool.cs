/*
 * Interactive tool that cuts a drawn area out of the catchment polygons. When the user finishes
 * the selection, OnStopSelect hands the geometry to the catchment editor's cutter inside one
 * workspace edit. The edit is committed on success; otherwise it is aborted and the error is
 * shown. IsEnabled defers to the cutter's CanCutOut while the current project is being edited.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using Resources = FOG.Extension.Properties.Resources;

namespace FOG.Extension.Catchment.ToolBarCatchmentConstruction
{
    [ProgId("FOG.Extension.Catchment.CutAreaOutFromCatchmentTool")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("643199FD-FC50-4683-B18C-25BB55D345FC")]
    public sealed class CutAreaOutFromCatchmentTool : CatchmentEditingInteractiveTool
    {
        #region Constructors (1)

        /// <summary>
        ///     Initializes a new instance of the CutAreaOutFromCatchmentTool class.
        /// </summary>
        public CutAreaOutFromCatchmentTool()
        {
            CurrentCursor = Cursors.Cross;

            BitmapName = "FOG.Extension.Catchment.ToolBarCatchmentConstruction.res.CutAreaOutFromCatchmentTool.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_CutAreaOutFromCatchmentTool";
        }

        #endregion Constructors

        #region Methods (3)

        // Public Methods (2) 

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { Resources.CUT_AREA_OUT_FROM_CATCHMENTS_TOOL });
            SetCaptionMessageTooltip(ProjectTypes.EpanetDemand,
                                                         new[] { Resources.CUT_AREA_OUT_FROM_DEMAND_ZONES_TOOL });
            // HystemExtran projects get their own caption through a separate setter rather than a
            // project-type entry.
            SetHystemExtranCaptionMessageTooltip(new[] { Resources.CUT_POLYGON_OUT_FROM_AREAS_TOOL });
        }

        /// <summary>
        /// Cuts the selected polygon out of the catchments
        /// </summary>
        /// <param name="selection">Selection in MAP coordinate system.</param>
        public override void OnStopSelect(IGeometry selection)
        {
           // Created before the try so the catch can always abort it; an exception from Create
           // itself leaves this method unhandled.
           FogWorkspaceEditingOperation transaction = FogWorkspaceEditingOperation.Create(CurrentProject.Structure.Workspace);
            try
            {
                transaction.StartEditing();
                CurrentProject.Structure.Catchment.CatchmentEditor.Cutter.CutOut(selection);
                // Reached only when CutOut returns without throwing, so a failed cut never commits
                // part of its changes.
                transaction.StopEditing(Resources.CUT_AREA_OUT);
            }
            catch (Exception ex)
            {
                transaction.AbortEditing();
                // The message is followed by the exception's full text, which includes its type
                // and stack trace.
                Context.ShowErrorMessage(ex.Message + Environment.NewLine + ex);
            }
        }

        // Protected Methods (1) 

        protected override bool IsEnabled()
        {
            if (base.IsEnabled() && Extension.Editor.IsEditingCurrentProject)
            {
                // The result is stored in LastEnabledState as well as returned, and every path
                // through this method sets it.
                LastEnabledState = CurrentProject.Structure.Catchment.CatchmentEditor.Cutter.CanCutOut;
                return LastEnabledState;
            }
            LastEnabledState = false;
            return LastEnabledState;
        }

        #endregion Methods
    }
}
