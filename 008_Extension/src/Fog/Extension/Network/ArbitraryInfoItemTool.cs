/*
 * Map tool that turns a rectangle drawn on the map into an action on the project's "Info" element.
 * A drag smaller than a few screen pixels in both directions creates a new item at the rectangle's
 * centre. A larger drag opens the existing items inside the rectangle for editing. Clicking the
 * tool builds both the rectangle selection, which is given the tool itself, and the workflow
 * object that OnStopSelect later uses with the finished geometry. Deactivating the tool aborts any
 * selection still in progress.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;

namespace Fog.Extension.Network
{
	public abstract class ArbitraryInfoItemTool : Impl.FogMxTool
	{
		/// <summary>
		/// Tolerance to select an existing item (or create a new one) in pixels of screen.
		/// </summary>
		private const int TOLERANCE_IN_PIXELS = 5;

		/// <summary>
		/// Specific object workflow manager
		/// </summary>
		private FOG.Project.SpecificObjects.Info.InfoObjectWorkflow m_objectWorkflow;

		protected ArbitraryInfoItemTool()
		{
			CurrentCursor = Cursors.Cross;

			BitmapName = "Fog.Extension.Network.res.ArbitraryInfoItemTool.bmp";

			ResetCaptionMessageTooltip();

			CommandName = "FOG_Extension_Network_ArbitraryInfoItemTool";
		}

		public override void ResetCaptionMessageTooltip()
			=> SetCaptionMessageTooltip(ProjectTypes.Unknown,
				FOG.Extension.Properties.Resources.ARBITRARY_INFO_TOOL_CAPTION);

		protected override void OnClicked() {
			m_mapSelection = new FogMapSimpleSelectionByRectangle((ESRI.ArcGIS.ArcMapUI.IMxApplication)Context.Application, this);
			IFogElement element = CurrentProject.Structure["Info"];
			// The workflow is only assigned here, so OnStopSelect depends on OnClicked having run
			// first.
			m_objectWorkflow = new FOG.Project.SpecificObjects.Info.InfoObjectWorkflow(element);
		}

		public override bool OnDeactivate()
		{
			if (m_mapSelection != null)
			{
				m_mapSelection.BreakSelect();
				m_mapSelection = null;
			}

			return base.OnDeactivate();
		}

		public override void OnStopSelect(ESRI.ArcGIS.Geometry.IGeometry selection)
		{
			IEnvelope envelope = selection.Envelope;
			IPoint centerPoint = GeometryUtils.GetCenterPoint(selection.Envelope);
			System.Drawing.Point upperLeft = Context.DefaultMapContext.GetMouseCoordFromMapPoint(envelope.UpperLeft);
			System.Drawing.Point downRight = Context.DefaultMapContext.GetMouseCoordFromMapPoint(envelope.LowerRight);

			// Example: corners at screen points (100,100) and (103,104) differ by 3 and 4 pixels,
			// both under 5, so a new item is created; a drag of 10 pixels in either direction
			// edits instead.
			if (Math.Abs(upperLeft.X - downRight.X) < TOLERANCE_IN_PIXELS &&
				Math.Abs(upperLeft.Y - downRight.Y) < TOLERANCE_IN_PIXELS)
			{
				m_objectWorkflow.CreateNewItem(centerPoint, Context.ApplicationWnd);
			}
			else
			{
				m_objectWorkflow.EditExistingItem(envelope, Context.ApplicationWnd);
			}
		}

		protected override bool IsEnabled()
		{
			IFogStructure structure = CurrentProjectStructure;

			// Enabled only while the current project is being edited and has the same Info element
			// that OnClicked reads.
			return 
				base.IsEnabled() && 
				structure != null && 
				structure["Info"] != null &&
				Extension.Editor.IsEditingCurrentProject;
		}
	}
}
