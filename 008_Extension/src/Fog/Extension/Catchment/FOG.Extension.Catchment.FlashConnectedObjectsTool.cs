using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Extension.Properties;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace FOG.Extension.Catchment
{
    /// <summary>
    /// Tool for flashing the connected objects.
    /// </summary>
    [ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), ComVisible(true)]
    [ProgId("FOG.Extension.Catchment.FlashConnectedObjectsTool")]
    [Guid("9C31C984-6ED5-47b5-9A71-437A771DD5C5")]
    public sealed class FlashConnectedObjectsTool : FogMxTool
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlashConnectedObjectsTool"/> class.
        /// </summary>
        public FlashConnectedObjectsTool()
        {
            CurrentCursor = Cursors.Cross;
            BitmapName = "FOG.Extension.Catchment.res.FlashConnectedObjectsTool.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Catchment_FlashConnectedObjectsTool";
        }

        /// <summary>
        /// Resets the caption message tooltip.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.FLASH_CONNECTED_OBJECTS_TOOL_MESSAGE);
            // In Hystem-Extran projects the tool selects the area assigned to a connection point.
            SetCaptionMessageTooltip(ProjectTypes.HystemExtran7, Resources.SELECT_ASSIGNED_AREA);
        }

        /// <summary>
        /// Called when clicked.
        /// </summary>
        protected override void OnClicked()
        {
            m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
        }

        /// <summary>
        /// Called when the tool is deactivated. Stops a running selection.
        /// </summary>
        /// <returns>The result of the base implementation.</returns>
        public override bool OnDeactivate()
        {
            if (m_mapSelection != null)
            {
                // Stops the unfinished rectangle selection so it does not continue after the tool
                // is switched.
                m_mapSelection.BreakSelect();
                m_mapSelection = null;
            }
            return base.OnDeactivate();
        }

        /// <summary>
        /// Called when the selection is done.
        /// </summary>
        /// <param name="selection">The selection.</param>
        public override void OnStopSelect(IGeometry selection)
        {
            try
            {
                IConnectionPointAssignedItemDetector detector = CurrentProject.Structure.Catchment.ConnectionPointAssignedItemDetector;
                if (detector == null)
                {
                    return;
                }
                string errorMessage;
                // A detector that cannot run returns silently unless it supplies a message.
                if (!detector.CanDetect(out errorMessage))
                {
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        Context.ShowWarningMessage(errorMessage);
                    }
                    return;
                }
                IEnvelope envelope = selection.Envelope;
                // A flat rectangle, zero in only one direction, is ignored as no usable area.
                if (envelope.Width == 0 && envelope.Height > 0 || envelope.Width > 0 && envelope.Height == 0)
                {
                    return;
                }
                else if (envelope.Width == 0 && envelope.Height == 0)
                {
                    // If no envelope was selected give an envelope the size of minial 7 pixels.
                    double oneSide = Math.Abs(Context.DefaultMapContext.GetMapPointFromMouseCoord(0, 0).X - Context.DefaultMapContext.GetMapPointFromMouseCoord(7, 0).X);
                    // A plain click becomes a circle around the point whose radius is the map
                    // distance of 7 screen pixels.
                    selection = ((ITopologicalOperator)envelope.UpperLeft).Buffer(oneSide);
                }
                // The geometry is brought into the manholes' spatial reference before detection.
                GeometryUtils.Calibrate(selection, CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME].ESRISpatialReference);
                detector.Detect(selection);
            }
            catch (Exception ex)
            {
                // Errors are only traced so that a failed flash never interrupts map use.
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Determines whether the current command is enabled.
        /// </summary>
        /// <returns>True if the command is enabled; otherwise false.</returns>
        protected override bool IsEnabled()
        {
            // Without a connection table there are no assignments to show.
            return base.IsEnabled() && CurrentProject.Structure[StructureConstants.ConnectionTable.ELEMENT_NAME] != null;
        }
    }
}
