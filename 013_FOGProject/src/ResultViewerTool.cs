/*
 * Map tool that lets the user click or drag on the map to pick a feature of the layer tied to the
 * selected simulation time series, then passes the resulting ID, or null, to the subclass's
 * ShowResultInfo. OnClicked starts a rectangle selection, and OnStopSelect turns a near-point
 * click into a small circle, projects it and queries the layer; several hits are resolved through
 * a chooser dialog. Canceling that dialog ends the click silently, while other errors are shown as
 * a message. Deactivating the tool breaks off any selection in progress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem.MapSelection;
using FOG.Interfaces;

namespace FOG.Project
{
	public abstract class ResultViewerTool : FOGMxTool
	{
		private const int TOLERANCE_IN_PIXELS = 12;

		protected ResultViewerTool()
		{
			CurrentCursor = Cursors.Cross;
		}

		protected override void OnClicked()
		{
			m_mapSelection = new FogMapSimpleSelectionByRectangle(Context.MxApplication, this);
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

		protected override bool IsEnabled()
		{
			// Enabled only while a simulation exists and its time series types hold a selected
			// description, which SelectResultsBySearchPolygon relies on.
			return base.IsEnabled() && CurrentProject.Structure.Simulation != null &&
			       CurrentProject.Structure.SimulationTimeSeriesTypes !=
			       null && CurrentProject.Structure.SimulationTimeSeriesTypes.Count > 0
			       && CurrentProject.Structure.SimulationTimeSeriesTypes.SelectedDescription != null;
		}

		public override void OnStopSelect(IGeometry selection)
		{
			try
			{
				// The finally restores the cursor before either catch runs;
				// OperationAbortedException comes from canceling the chooser dialog in
				// LocateNearestId.
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					base.OnStopSelect(selection);
					IPoint clickPoint = GeometryUtils.GetCenterPoint(selection.Envelope);
					// A single click is widened to a circle around the click point before
					// searching.
					selection = ConstructSearchArea(selection);
					SelectResultsBySearchPolygon(selection, clickPoint);
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
			}
			catch (OperationAbortedException)
			{
				return;
			}
			catch (Exception e)
			{
				Context.ShowErrorMessage(e.Message);
			}
		}

		protected abstract string ChooseSingleElementDialogCaption { get; }

		private IGeometry ConstructSearchArea(IGeometry originalGeometry)
		{
			IEnvelope mapSelectionEnvelope = originalGeometry.Envelope;
			IPoint clickPoint = GeometryUtils.GetCenterPoint(originalGeometry.Envelope);
			var ul = Context.DefaultMapContext.GetMouseCoordFromMapPoint(mapSelectionEnvelope.UpperLeft);
			var lr = Context.DefaultMapContext.GetMouseCoordFromMapPoint(mapSelectionEnvelope.LowerRight);
			// When the user clicked a single point, search within a circle around it
			if (Math.Abs(ul.X - lr.X) < TOLERANCE_IN_PIXELS / 3 &&
			    Math.Abs(ul.Y - lr.Y) < TOLERANCE_IN_PIXELS / 3)
			{
				// TOLERANCE_IN_PIXELS / 3 is integer division, giving 4 pixels. The radius is the
				// map distance of a 12-pixel horizontal offset from the click, projected into the
				// click point's spatial reference; at 0.5 map units per pixel it is 6 units.
				Point mouse = Context.DefaultMapContext.GetMouseCoordFromMapPoint(clickPoint);
				IPoint lower = Context.DefaultMapContext.GetMapPointFromMouseCoord(
					mouse.X + TOLERANCE_IN_PIXELS, mouse.Y);
				GeometryUtils.Project(lower, clickPoint.SpatialReference);
				double length = Math.Sqrt(Math.Pow(clickPoint.X - lower.X, 2) +
				                          Math.Pow(clickPoint.Y - lower.Y, 2));
				return GeometryUtils.CreateCirclePolygon(clickPoint, length);
			}
			return originalGeometry;
		}

		private void SelectResultsBySearchPolygon(IGeometry selection, IPoint clickPoint)
		{
			// A missing current index, description or layer name ends the click silently, without
			// calling ShowResultInfo.
			if (CurrentProject.Structure.SimulationTimeSeriesTypes.CurrentIndex < 0)
				return;
			IFogTimeSeriesDescription description = CurrentProject.Structure.SimulationTimeSeriesTypes.SelectedDescription;
			if (description == null)
				return;
			var layerName = description.ObjectClassName;
			if (string.IsNullOrEmpty(layerName))
			{
				return;
			}
			IFogElement fogElement = CurrentProject.Structure[layerName];
			GeometryUtils.Project(selection, fogElement.ESRIFeatureClass);
			string id = LocateNearestId(selection, fogElement);
			// id is null here when nothing matched, or when the chooser was confirmed without a
			// choice.
			ShowResultInfo(description, id, clickPoint);
		}

		private string LocateNearestId(IGeometry selection, IFogElement fogElement)
		{
			// The result stays null when the element is null, has no object group, or its face ID
			// field has no index.
			string selectedId = null;
			if (fogElement != null)
			{
				var objectGroup = fogElement.FOGObjectGroup;
				var faceIdIndex = fogElement.Fields.FaceIDField.ESRIIndex;
				if (objectGroup != null && 
					faceIdIndex > -1)
				{
					IFogGroupObjectNamesList objects = new FogGroupObjectNamesList();
					IGeometry selectionCopy = GeometryUtils.CreateCopy(selection);
					GeometryUtils.Project(selectionCopy, fogElement.ESRISpatialReference);
					// The query keeps rows whose ID field is not null and whose shape intersects
					// the projected copy, so the caller's selection geometry is left unchanged.
					ISpatialFilter filter = GdbUtils.CreateSpatialFilter(
						FOGCursor.MakeFieldsList(fogElement, true, true, fogElement.Fields.IDFieldName),
						string.Format("{0} IS NOT NULL", fogElement.Fields.IDField.ESRIName), selectionCopy,
						fogElement.Fields.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);
					using (FOGCursor cur = FOGCursor.MakeSearchCursor(fogElement.ESRIFeatureClass, filter, true))
					{
						IEnumerable<IFOGObjectName> items;
						// With an empty search geometry, features with empty shapes are kept too;
						// both branches drop rows whose face ID is null or empty.
						if (!GeometryUtils.IsNullOrEmpty(selectionCopy))
						{
							var matchedFeatures = 
								from IFeature feature in cur.Features 
								where !GeometryUtils.IsNullOrEmpty(feature.Shape)
								select new {feature, id = (string)GdbUtils.GetRowValue(feature, faceIdIndex)};
							var matchedValues = matchedFeatures.Where(a => !string.IsNullOrEmpty(a.id));
							items = matchedValues.Select(a => objectGroup.CreateObjectName(a.id, a.feature.OID));
									
						}
						else
						{
							var matchedFeatures = 
								from IFeature feature in cur.Features 
								select new {feature, id = (string)GdbUtils.GetRowValue(feature, faceIdIndex)};
							var matchedValues = matchedFeatures.Where(a => !string.IsNullOrEmpty(a.id));
							items = matchedValues.Select(a => objectGroup.CreateObjectName(a.id, a.feature.OID));
						}
						// The query is lazy, so it has to be enumerated here, before the cursor is
						// disposed.
						foreach (IFOGObjectName item in items)
						{
							objects.Add(item);
						}
					}
					CommonUtils.ReleaseComObject(filter);
					filter = null;
					// No hit gives null, one hit gives its ID directly, and several hits open a
					// chooser dialog.
					if (objects.Count == 0)
					{
						selectedId = null;
					}
					else if (objects.Count == 1)
					{
						selectedId = objects[0].ID;
					}
					else
					{
						IFOGObjectNameSelection selection2 = new FOGObjectNameSelection();
						selection2.Add(objects);
						using (var dialog = new FOGIntermediateIdentifyForm(CurrentProject, selection2))
						{
							dialog.Text = ChooseSingleElementDialogCaption;
							if (dialog.ShowDialog(Context.ApplicationWnd) == DialogResult.OK)
							{
								Application.DoEvents();
								// An OK without a selected group and ID leaves the result null.
								if (!String.IsNullOrEmpty(dialog.SelectedGroupName) && !String.IsNullOrEmpty(dialog.SelectedId))
								{
									selectedId = dialog.SelectedId;
								}
							}
							else
							{
								// Operation was canceled
								throw new OperationAbortedException();
							}
						}
					}
				}
			}
			return selectedId;
		}

		protected abstract void ShowResultInfo(IFogTimeSeriesDescription selectedDescription, string itemId, IPoint clickPoint);
	}
}
