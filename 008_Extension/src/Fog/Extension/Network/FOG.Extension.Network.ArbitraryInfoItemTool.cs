/*
 * Adds a map tool for info items. Activating it starts a rectangle selection that reports back to
 * OnStopSelect. That method converts the selection's corners to screen pixels. If the box is under
 * 5 pixels in both width and height, it counts as a click and a new info item is created at the
 * box's centre. Otherwise the existing items inside the envelope are opened for editing.
 * Deactivating the tool cancels any selection still pending. The tool is enabled only while the
 * project has an Info element and is being edited.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Info;
using FOG.Extension.Properties;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geometry;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fog.Extension.Impl;

namespace FOG.Extension.Network
{
	/// <summary>
	/// Summary description for ArbitraryInfoItemTool.
	/// </summary>
	[ProgId("FOG.Extension.Network.ArbitraryInfoItemTool")]
	[Guid("9FF17FDA-2AF0-4242-B5B9-EE8591001694")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public sealed class ArbitraryInfoItemTool : FogMxTool
	{
		/// <summary>
		/// The tolerance is in screen pixels, so the click-versus-drag decision does not depend on
		/// map scale.
		/// </summary>
		private const int TOLERANCE_IN_PIXELS = 5;
		public ArbitraryInfoItemTool()
		{
			CurrentCursor = Cursors.Cross;
			BitmapName = "FOG.Extension.Network.res.ArbitraryInfoItemTool.bmp";
			ResetCategory();
			ResetCaptionMessageTooltip();
			m_commandName = "FOG_Extension_Network_ArbitraryInfoItemTool";
		}

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { Resources.ARBITRARY_INFO_TOOL_CAPTION });
        }

        protected override void OnClicked()
		{
            // Replaces any previous helper. Passing this tool lets the selection report its
            // geometry back through OnStopSelect.
            m_mapSelection = new FogMapSimpleSelectionByRectangle((IMxApplication)Context.Application, this);
		}

        public override bool OnDeactivate()
        {
            // Deactivation can happen before any click, so the helper may still be null. Otherwise
            // its pending selection is broken off and the reference is dropped.
            if (m_mapSelection != null)
            {
                m_mapSelection.BreakSelect();
                m_mapSelection = null;
            }
            return base.OnDeactivate();
        }

        public override void OnStopSelect(IGeometry selection)
        {
            IEnvelope mapSelectionEnvelope = selection.Envelope;
            // The envelope's centre becomes the location of a new item when the selection counts
            // as a click.
            IPoint clickedPoint = GeometryUtils.GetCenterPoint(selection.Envelope);
            // Corners are converted to pixel coordinates so they can be compared with
            // TOLERANCE_IN_PIXELS.
            System.Drawing.Point ul = Context.DefaultMapContext.GetMouseCoordFromMapPoint(mapSelectionEnvelope.UpperLeft);
            System.Drawing.Point lr = Context.DefaultMapContext.GetMouseCoordFromMapPoint(mapSelectionEnvelope.LowerRight);
            IFogElement infoElement = CurrentProject.Structure[StructureConstants.Info.ELEMENT_NAME];
            InfoObjectDataset infoDataSet = new InfoObjectDataset(infoElement);

            // Example: corners at (100,200) and (103,204) differ by 3 and 4 pixels, so a new item
            // is created. Moving the lower-right corner to (110,204) makes the width 10, so
            // existing items are edited instead.
            if ((Math.Abs(ul.X - lr.X) < TOLERANCE_IN_PIXELS) &&
                (Math.Abs(ul.Y - lr.Y) < TOLERANCE_IN_PIXELS))
            {
                infoDataSet.CreateNewItem(clickedPoint);
            }
            else
            {
                infoDataSet.EditExistingItem(mapSelectionEnvelope);
            }
        }

        protected override bool IsEnabled()
        {
            IFogStructure aStructure = CurrentProjectStructure;

            // All four conditions must hold: base enablement, a structure, its Info element, and
            // an active edit session on the current project.
            return base.IsEnabled() && aStructure != null && aStructure[StructureConstants.Info.ELEMENT_NAME] != null
                            && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
