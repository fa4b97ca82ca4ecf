/*
 * A COM-visible ArcMap tool that places point flow sources (consumers) by mouse click. Activation
 * loads the default symbol of the point flow source layer and creates a snapping environment. Each
 * mouse move snaps the cursor point and draws it as a preview. A click snaps the point, projects
 * it into that layer's spatial reference and hands it to the HE7 catchment engine. Deactivation
 * drops both fields and updates the screen.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment;
using ESRI.ArcGIS.Carto;

namespace FOG.Project.HystemExtran7.Commands
{
    [Guid("2F94680E-1B05-4f72-99EA-024872B83F91")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Project.HystemExtran7.Commands.CreateConsumerTool")]
    [ComVisible(true)]
	public sealed class CreateConsumerTool : FOGMxTool
    {
        /// <summary>
        /// Both fields are set in OnClicked and cleared in OnDeactivate, so the mouse handlers rely
        /// on OnClicked having run first.
        /// </summary>
        ISymbol m_symbol;
        FogSnappingEnvironment m_snappingEnvironment;

        // Constructor
        public CreateConsumerTool()
        {
            base.CurrentCursor = Cursors.Cross;
            BitmapName = "FOG.Project.HystemExtran7.Commands.res.CreateConsumerTool.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGHE7_CreateConsumerTool";
        }
        
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Properties.Resources.CREATE_POINT_SOURCE_TOOL_CAPTION);
        }

        protected override void OnClicked()
        {
            var pointFlow = CurrentProject.Structure[He7StructureConstants.PointFlowSource.ELEMENT_NAME];
            m_symbol = GraphicalUtils.GetDefaultSymbol(pointFlow.ESRIFeatureLayer);
            m_snappingEnvironment = new FogSnappingEnvironment(Context);
        }

        public override bool OnDeactivate()
        {
            m_symbol = null;
            Context.DefaultMapContext.UpdateScreen();
            m_snappingEnvironment = null;
            return base.OnDeactivate();
        }

        protected override bool IsEnabled()
        {
            // The tool needs an HE7 project under edit and a point flow source element that is a
            // feature class with a feature layer; a missing element disables it.
            if (base.IsEnabled() && CurrentProjectType == ProjectTypes.HystemExtran7 && Extension.Editor.IsEditingCurrentProject)
            {
                IFogElement consumerElement = CurrentProject.Structure[He7StructureConstants.PointFlowSource.ELEMENT_NAME];
                if (consumerElement != null)
                {
                    return consumerElement.IsFeatureClass && consumerElement.ESRIFeatureLayer != null;
                }
            }
            return false;
        }

        public override void OnMouseMove(int button, int shift, int x, int y)
        {
            IPoint point = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
            m_snappingEnvironment.SnapPoint(point);
            // The screen is updated before drawing, so the preview symbol is drawn after the
            // refresh at the snapped position.
            Context.DefaultMapContext.UpdateScreen();
            Context.DefaultMapContext.DrawGeometry(point, m_symbol);
        }

        public override void OnMouseDown(int button, int shift, int x, int y)
        {
            // The click is snapped the same way as the preview drawn during mouse moves.
            IPoint point = Context.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
            m_snappingEnvironment?.SnapPoint(point);
            Context.DefaultMapContext.UpdateScreen();
            IFogElement pointFlowElement = CurrentProject.Structure[He7StructureConstants.PointFlowSource.ELEMENT_NAME];
            // The snapped point is in map coordinates; a projected copy is made so the point
            // reaches the catchment engine in the point flow source feature class's own spatial
            // reference.
            IPoint projectedPoint = point.CopyAndProject(pointFlowElement.ESRISpatialReference);
            // DevNote: This calibration is required so that the point is drawn in the correct location after InsertConsumer returns.
            projectedPoint.Calibrate(point.SpatialReference);
            InsertConsumer(projectedPoint);
            // Only the point flow source layer is refreshed, so that the new feature appears.
            Context.DefaultMapContext.Refresh((ILayer) pointFlowElement.ESRIFeatureLayer);
        }

        private void InsertConsumer(IPoint point)
        {
            ((He7CatchmentEngine)CurrentProject.Structure.Catchment).CreateSanitarySite(point);
        }
    }
}
