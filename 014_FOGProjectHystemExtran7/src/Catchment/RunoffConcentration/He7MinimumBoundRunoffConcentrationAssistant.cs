/*
 * Derives runoff concentration attributes for building, road, green, water and virtual-area
 * polygons from each polygon's minimum bounding rectangle and its distance to the stormwater
 * treatment or inlet pipe it is assigned to. PerformWithParameterDialog gathers and checks the
 * parameters, then Perform checks that every referenced treatment and pipe id exists before it
 * opens a single edit operation. For each area layer, a search pass computes surface and pipe flow
 * times keyed by area id, and an update pass writes the derived fields. Parameters must be set
 * before Perform runs, because the query filters and the flow-time formulas read them. When
 * visualization is on, rectangles and connecting lines collected in shared dictionaries are
 * written to scratch layers after the edit operation is committed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.GroupFiltering;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ProgressBars;
using FOG.Project.HystemExtran7.Properties;


namespace FOG.Project.HystemExtran7.Catchment.RunoffConcentration
{
	public class He7MinimumBoundRunoffConcentrationAssistant
	{
		#region Properties

        /// <summary>
        /// Keyed by area id and filled during the search pass; created only when
        /// CreateVisualizationLayers is set, so every access is guarded by that flag.
        /// </summary>
        private IDictionary<string, IGeometry> m_minimumBoundingRectangles;
        /// <summary>
        /// Holds the vertex-to-target line for each area; the value stays null when the rectangle
        /// already touches its target.
        /// </summary>
        private IDictionary<string, IGeometry> m_connectionPipes;

        private ApplicationContext Context { get; set; }
		/// <summary>
		/// Accumulates across all area layers, adding rows that fail the core filter and rows whose
		/// area is below 1. Only PerformWithParameterDialog resets it, so calling Perform directly
		/// adds to the previous count.
		/// </summary>
		private int NumberOfItemsIgnored { get; set; }

		/// <summary>
		/// Must be assigned before Perform; it is read at the very first step there.
		/// </summary>
		public He7MinimumBoundRunoffConcentrationParameters Parameters { get; set; }

		private IFogStructure Structure { get; set; }

		#endregion

		#region Constructor

		public He7MinimumBoundRunoffConcentrationAssistant(IFogStructure structure)
		{
			Structure = structure;

			Context = new ApplicationContext(Structure.Application);
		}

		#endregion

		#region Public Functions

		/// <summary>
		/// Returns without changes if the dialog is cancelled, leaving Parameters as it was.
		/// </summary>
		public void PerformWithParameterDialog()
		{
			NumberOfItemsIgnored = 0;

			using (He7MinimumBoundRunoffConcentrationAssistantDialog dlg = new He7MinimumBoundRunoffConcentrationAssistantDialog(Structure))
				if (dlg.ShowDialog(Context.ApplicationWnd) == System.Windows.Forms.DialogResult.OK)
					Parameters = dlg.Parameters;
				else
					return;

			// The lower bound keeps the divisions by velocity in PerformForAreaElement away from
			// zero and negative values.
			if (Parameters.FlowVelicityInPipe < 0.00001)
				throw new FogValidationException(Resources.FLOW_VELOCITY_IN_PIPE_CONNECTION_MUST_BE_AT_LEAST);
			if (Parameters.FlowVelocityOnSurface < 0.00001)
				throw new FogValidationException(Resources.FLOW_VELOCITY_ON_SURFACE_MUST_BE_AT_LEAST);

			// The using block disposes the progress dialog even when Perform throws.
			using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(Structure.Application.hWnd))
				Perform(progressBar);

			if (NumberOfItemsIgnored > 0)
				Context.ShowInfoMessage(string.Format(Resources.COUNT_OF_AREAS_THAT_WERE_IGNORED, NumberOfItemsIgnored));
		}

		public void Perform(IFogProgressBar progressBar)
		{
			// Fresh dictionaries each run, so layers from an earlier run are not mixed in.
			if (Parameters.CreateVisualizationLayers)
			{
				m_minimumBoundingRectangles = new Dictionary<string, IGeometry>();
				m_connectionPipes = new Dictionary<string, IGeometry>();
			}

			IFogElement buildingElement = Structure["Building"];
			IFogElement roadElement = Structure["Road"];
			IFogElement greenElement = Structure["Green"];
			IFogElement waterElement = Structure["Water"];
			IFogElement virtualAreaElement = Structure["VirtualArea"];
			// The order of this array matches the order of the progress weights below, so each
			// layer gets the share that belongs to it.
			IFogElement[] areaElements = {buildingElement, roadElement, greenElement, waterElement, virtualAreaElement};

			// Validation runs before any edit starts, so referential errors leave the data
			// untouched.
			var declarationMessages = ValidateAreaElements(areaElements);
			if (declarationMessages.Any())
			{
				var detailedWarningForm = new DetailedWarningForm();
				detailedWarningForm.Buttons = System.Windows.Forms.MessageBoxButtons.OK;
				detailedWarningForm.Errors = declarationMessages;
				detailedWarningForm.Text = Resources.ERROR;

				using (DetailedWarningForm form = detailedWarningForm)
				{
					// Above 20000 entries an extra note is set on the form, giving the shown count
					// and the total.
					if (declarationMessages.Count > 20000)
						form.Message = string.Format("Dialog only shows {0} of {1} errors / warnings", 20000, declarationMessages.Count);
					form.ShowDialog(Structure.Project.OwnerHWnd);
				}
				// No edit operation has been opened yet, so returning here writes nothing.
				return;
			}

			// All five area layers are written in one edit operation, and any exception aborts the
			// whole operation rather than just the current layer.
			FogWorkspaceEditingOperation fogEditingOperation = new FogWorkspaceEditingOperation(Structure.Workspace);
			fogEditingOperation.StartEditing();

			try
			{
				// Each weight is the number of rows the filter admits, either within the selection
				// or across the whole class, so the progress share of a layer is proportional to
				// its row count.
				if (Parameters.ApplyOnSelection)
					progressBar.PrepareWeightedTaskSharing(new Int32[5]
					{ GdbUtils.GetSelectedOids(buildingElement.ESRIFeatureLayer, GetQueryFilterForAreaElement(buildingElement)).Count, GdbUtils.GetSelectedOids(roadElement.ESRIFeatureLayer, GetQueryFilterForAreaElement(roadElement)).Count, GdbUtils.GetSelectedOids(greenElement.ESRIFeatureLayer, GetQueryFilterForAreaElement(greenElement)).Count, GdbUtils.GetSelectedOids(waterElement.ESRIFeatureLayer, GetQueryFilterForAreaElement(waterElement)).Count, GdbUtils.GetSelectedOids(virtualAreaElement.ESRIFeatureLayer, GetQueryFilterForAreaElement(virtualAreaElement)).Count });
				else
					progressBar.PrepareWeightedTaskSharing(new Int32[5]
					{ buildingElement.ESRIFeatureClass.FeatureCount(GetQueryFilterForAreaElement(buildingElement)), roadElement.ESRIFeatureClass.FeatureCount(GetQueryFilterForAreaElement(roadElement)), greenElement.ESRIFeatureClass.FeatureCount(GetQueryFilterForAreaElement(greenElement)), waterElement.ESRIFeatureClass.FeatureCount(GetQueryFilterForAreaElement(waterElement)), virtualAreaElement.ESRIFeatureClass.FeatureCount(GetQueryFilterForAreaElement(virtualAreaElement)) });

				foreach (IFogElement areaElement in areaElements)
				{
					using (IFogProgressBar shareCoverer = progressBar.CreateShareCoverer())
						PerformForAreaElement(areaElement, shareCoverer);
				}
				fogEditingOperation.StopEditing("Geometric runoff concentraion assistant");
			}
			catch (Exception)
			{
				fogEditingOperation.AbortEditing();
				throw;
			}

			// Both layers use the building layer's spatial reference and are built only after the
			// edits are committed.
			if (Parameters.CreateVisualizationLayers)
				ConstructVisualizationLayers(buildingElement.ESRISpatialReference);
		}

		#endregion

		#region Private Functions

		/// <summary>
		/// The core condition is: id not empty AND (StormInletID or StormwaterTreatmentID not
		/// empty). With negateCoreQuery only this part is negated, and the group condition is still
		/// ANDed on, so the negated filter counts unassigned rows within the chosen group. A
		/// Selection group adds no clause here, because selection is applied through the cursor
		/// options instead.
		/// </summary>
		private IQueryFilter GetQueryFilterForAreaElement(IFogElement element, Boolean negateCoreQuery = false)
		{
			String idFieldIsNotNullOrEmpty = element.FieldIsNotNullOrEmptyString(element.Fields.IDFieldName);
			String stormInletFieldIsNotNullOrEmpty = element.FieldIsNotNullOrEmptyString("StormInletID");
			String stormStrategyFieldIsNotNullOrEmpty = element.FieldIsNotNullOrEmptyString("StormwaterTreatmentID");

			String stormAssignmentQuery = FogQueryConstructor.Or(stormInletFieldIsNotNullOrEmpty, stormStrategyFieldIsNotNullOrEmpty);

			String coreQuery = FogQueryConstructor.And(idFieldIsNotNullOrEmpty, stormAssignmentQuery);
			if (negateCoreQuery)
				coreQuery = FogQueryConstructor.Not(coreQuery);

			if (Parameters.Group != null)
				if (Parameters.Group.Type == EGroupFilterType.SingleGroup || Parameters.Group.Type == EGroupFilterType.MetaGroup)
				{
					String groupQuery = He7GroupQueryHelper.MakeGroupQuery(element, Parameters.Group, false);
					if (!String.IsNullOrEmpty(groupQuery))
						coreQuery = FogQueryConstructor.And(coreQuery, groupQuery);
				}

			return GdbUtils.CreateQueryFilter(String.Empty, coreQuery);
		}

		private void PerformForAreaElement(IFogElement element, IFogProgressBar progressBar)
		{
			IQueryFilter queryFilter = GetQueryFilterForAreaElement(element);
			IQueryFilter negatedFilter = GetQueryFilterForAreaElement(element, true);

			// Rows without an id or without any storm assignment are counted here, before any
			// feature is read.
			NumberOfItemsIgnored += GetNumberOfItemsIgnored(element, negatedFilter);

			progressBar.PrepareWeightedTaskSharing(new Int32[5]
			         	{ 1, 1, 2, 20, 1 });

			// Pipe and treatment geometries are read in full, without a filter, and they are read
			// again for every area layer.
			IDictionary<String, IGeometry> pipes;
			using (IFogProgressBar shareCoverer = progressBar.CreateShareCoverer())
				pipes = GetGeometriesForElement("Pipe", shareCoverer);

			IDictionary<String, IGeometry> stormwaterTreatments;
			using (IFogProgressBar shareCoverer3 = progressBar.CreateShareCoverer())
				stormwaterTreatments = GetGeometriesForElement("StormwaterTreatment", shareCoverer3);

			// Values in seconds, because distances are in metres and velocities in m/s. They link
			// the search pass to the update pass by area id.
			IDictionary<String, Double> surfaceFlowTimes = new Dictionary<String, Double>();
			IDictionary<String, Double> pipeFlowTimes = new Dictionary<String, Double>();

			using (IFogProgressBar shareCoverer2 = progressBar.CreateShareCoverer())
			{
				shareCoverer2.Initialize(Common.Properties.Resources.PROCESSING, GdbUtils.GetFeatureCount(element.ESRIFeatureClass, queryFilter));
				using (FOGCursor cursor = Parameters.ApplyOnSelection ? FOGCursor.MakeSearchCursor(element.ESRIFeatureLayer, queryFilter, true, CursorOptions.Selected) : FOGCursor.MakeSearchCursor(element, queryFilter, true))
				{
					foreach (IFeature feature in cursor.Features)
					{
						shareCoverer2.Step();

						String id = element.GetRowValue<String>(feature, element.Fields.IDFieldName);

						// Features without an area, or with an area below 1 square unit, get no
						// flow times and are counted as ignored, so the update pass leaves them
						// unchanged.
						IArea shapeArea = feature.Shape as IArea;
						if (shapeArea == null || shapeArea.Area < 1)
						{
							NumberOfItemsIgnored++;
							continue;
						}

						// Works on ShapeCopy, so the feature's own geometry is not altered.
						IGeometry minimumBoundingRectangle = MinimumBoundingRectangleConstructor.GetMinimumBoundingRectangle(feature.ShapeCopy);
						if (Parameters.CreateVisualizationLayers && !m_minimumBoundingRectangles.ContainsKey(id))
							m_minimumBoundingRectangles.Add(id, minimumBoundingRectangle);

						Double length;
						Double width;
						GetRectangleSideLengths(minimumBoundingRectangle, out length, out width);
						// The longest surface path is taken as the sum of the two sides: for
						// example, a 30 × 10 rectangle gives 40 m, which takes 400 s at the
						// default 0.1 m/s.
						Double maxFlowDistance = length + width;
						Double targetDistance = 0;



						// A treatment id takes precedence over an inlet id, in the same order that
						// ValidateAreaElements checks them. This is why the dictionary lookups
						// below find their keys after validation has passed.
						String stormwaterTreatmentId = element.GetRowValue<String>(feature, "StormwaterTreatmentID");
						IPolyline connectionPipe = null;

						IGeometry targetTreatment;
						if (!String.IsNullOrEmpty(stormwaterTreatmentId))
							targetTreatment = stormwaterTreatments[stormwaterTreatmentId];
						else
						{
							String stormInletId = element.GetRowValue<String>(feature, "StormInletID");
							targetTreatment = pipes[stormInletId];
						}

						// Touching or overlapping counts as intersecting, which sets the pipe
						// distance to 0.
						if (Intersects(minimumBoundingRectangle, targetTreatment))
							targetDistance = 0;
						else
							targetDistance = GetShortestDistanceOfRectanglePointToTarget(minimumBoundingRectangle, targetTreatment, out connectionPipe);
						// Dictionary.Add throws when the same id appears twice, for example when
						// the same id exists in two area layers. As with the rectangle dictionary
						// above, only the first entry per id is kept.
						if (Parameters.CreateVisualizationLayers && !m_connectionPipes.ContainsKey(id))
							m_connectionPipes.Add(id, connectionPipe);

						// Example: a target 56 m from the nearest rectangle vertex at the default
						// 0.7 m/s gives 80 s.
						Double pipeFlowTime = targetDistance / Parameters.FlowVelicityInPipe;
						Double surfaceFlowTime = maxFlowDistance / Parameters.FlowVelocityOnSurface;

						// The calibration factor scales the surface time and the pipe time alike.
						pipeFlowTime *= Parameters.CalibrationFactor;
						surfaceFlowTime *= Parameters.CalibrationFactor;

						// Add throws on a repeated id within this layer's filtered rows, which
						// aborts the whole edit operation.
						pipeFlowTimes.Add(id, pipeFlowTime);
						surfaceFlowTimes.Add(id, surfaceFlowTime);
					}
				}
			}

			// The update pass uses the same filter and selection mode as the search pass. Rows
			// skipped there find no entry here and are neither written nor stepped.
			using (IFogProgressBar shareCoverer3 = progressBar.CreateShareCoverer())
			{
				shareCoverer3.Initialize(Common.Properties.Resources.PROCESSING, GdbUtils.GetFeatureCount(element.ESRIFeatureClass, queryFilter));
				using (FOGCursor cursor = Parameters.ApplyOnSelection ? FOGCursor.MakeUpdateCursor(element.ESRIFeatureLayer, queryFilter, CursorOptions.Selected) : FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, queryFilter))
				{
					foreach (IRow row in cursor.Rows)
					{

						String id = element.GetRowValue<String>(row, element.Fields.IDFieldName);
						if (surfaceFlowTimes.ContainsKey(id) && pipeFlowTimes.ContainsKey(id))
						{
							Double surfaceFlowTime = surfaceFlowTimes[id];
							Double pipeFlowTime = pipeFlowTimes[id];

							// Total concentration time in seconds; with the examples above, 400 +
							// 80 = 480 s.
							Double time = surfaceFlowTime + pipeFlowTime;

							element.SetRowValue(row, "RunoffConcentration", RunoffConcentrations.Direct);

							element.SetRowValue(row, "StoragesCount", 3);
							// The storage coefficient is a quarter of the total time in minutes,
							// and the lag time is three times the coefficient, matching
							// StoragesCount = 3. For 480 s this gives 8 min, a coefficient of 2.0
							// and a lag of 6.0.
							Double storageCoefficient = Math.Round((0.25) * time / 60, 3);
							Double lagTime = Math.Round(storageCoefficient * 3, 2);
							// The travel times are converted to minutes and rounded only after the
							// coefficient has been derived from the unrounded seconds: 400 s gives
							// 6.67 and 80 s gives 1.33.
							surfaceFlowTime = Math.Round(surfaceFlowTime / 60, 2);
							pipeFlowTime = Math.Round(pipeFlowTime / 60, 2);

							element.SetRowValue(row, "StorageCoefficient", storageCoefficient);

							element.SetRowValue(row, "TravelTimeSurface", surfaceFlowTime);
							element.SetRowValue(row, "TravelTimeChannel", pipeFlowTime);
							element.SetRowValue(row, "LagTime", lagTime);

							cursor.UpdateCurrent();

							shareCoverer3.Step();
						}
					}
				}
			}			
		}

		/// <summary>
		/// ArcObjects Disjoint is true only when the geometries share no point, so boundary contact
		/// already counts as an intersection.
		/// </summary>
		private Boolean Intersects(IGeometry geometry1, IGeometry geometry2)
		{
			return !((IRelationalOperator)geometry1).Disjoint(geometry2);
		}

		/// <summary>
		/// Maps every feature id in the named layer to a copy of its shape. A repeated id raises a
		/// validation exception instead of overwriting the earlier entry.
		/// </summary>
		private IDictionary<String, IGeometry> GetGeometriesForElement(String elementName, IFogProgressBar progressBar)
		{
			IDictionary<String, IGeometry> result = new Dictionary<String, IGeometry>();
			IFogElement element = Structure[elementName];
			String idFieldName = element.Fields.IDFieldName;

			progressBar.Initialize(Common.Properties.Resources.PROCESSING, element.FeatureCount);
			using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element, null, true))
			{
				foreach (IFeature feature in cursor.Features)
				{
					String key = element.GetRowValue<String>(feature, idFieldName);
					if (result.ContainsKey(key))
						throw new FogValidationException(String.Format("Duplicate id {0} found in layer {1}", key, element.DisplayName));
					result.Add(key, feature.ShapeCopy);
					progressBar.Step();
				}
			}

			return result;
		}

		/// <summary>
		/// Segments 0 and 1 of a rectangle are adjacent sides. They are swapped when needed so that
		/// length is always at least width.
		/// </summary>
		private void GetRectangleSideLengths(IGeometry rectangleGeometry, out Double length, out Double width)
		{
			ISegmentCollection segmentHolder = (ISegmentCollection)rectangleGeometry;
			if (segmentHolder.SegmentCount != 4)
				throw new ArgumentException("Rectangle must have 4 sides");

			length = segmentHolder.get_Segment(0).Length;
			width = segmentHolder.get_Segment(1).Length;

			if (width > length)
			{
				Double temp = width;
				width = length;
				length = temp;
			}
		}

		/// <summary>
		/// Only the rectangle's vertices are tested, not points along its edges. The result is the
		/// smallest vertex-to-target distance, and connectingLine runs from that vertex to the
		/// nearest point on the target.
		/// </summary>
		private Double GetShortestDistanceOfRectanglePointToTarget(IGeometry rectangleGeometry, IGeometry targetGeometry, out IPolyline connectingLine)
		{
			IProximityOperator proximityOperator = (IProximityOperator)targetGeometry;
			IPointCollection rectanglePoints = (IPointCollection)rectangleGeometry;

			if (rectanglePoints.PointCount < 4)
				throw new ArgumentException(String.Format("rectangle must have at least 4 points"));

			Double minDistance = Double.MaxValue;
			// The cast needs the target to be a point or a polyline. This initial value is
			// replaced at the first vertex, because any finite distance is below Double.MaxValue.
			IPoint targetPoint = targetGeometry is IPoint ? targetGeometry as IPoint : ((IPolyline)targetGeometry).FromPoint;
			Int32 minDistancePointIndex = 0;

			for (Int32 i = 0; i < rectanglePoints.PointCount; i++)
			{
				Double distance = proximityOperator.ReturnDistance(rectanglePoints.get_Point(i));
				// The strict comparison keeps the first vertex on ties, so a closing vertex that
				// repeats the first one never replaces it.
				if (distance < minDistance)
				{
					minDistance = distance;
					minDistancePointIndex = i;
					targetPoint = proximityOperator.ReturnNearestPoint(rectanglePoints.get_Point(i), esriSegmentExtension.esriNoExtension);
				}
			}

			connectingLine = new PolylineClass()
			{
				FromPoint = rectanglePoints.get_Point(minDistancePointIndex),
				ToPoint = targetPoint
			};

			return minDistance;
		}

		/// <summary>
		/// Counts rows that fail the core condition, taken from the selection or from the whole
		/// class to match how the main passes read rows.
		/// </summary>
		private Int32 GetNumberOfItemsIgnored(IFogElement element, IQueryFilter negatedFilter)
		{
			if (Parameters.ApplyOnSelection)
			{
				IEnumerable<Int32> notSelectedOids = GdbUtils.GetSelectedOids(element.ESRIFeatureLayer, negatedFilter);
				return notSelectedOids.Count();
			}
			else
				return element.ESRIFeatureClass.FeatureCount(negatedFilter);
		}

		#region Construct Visualization layers

		/// <summary>
		/// Creates a new scratch workspace on each call and adds two layers to the focus map, then
		/// refreshes the table of contents and the view.
		/// </summary>
		private void ConstructVisualizationLayers(ISpatialReference spatialReference)
		{
			IWorkspace workspace = WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace();

			IFeatureClass boundingRectanglesClass = ConstructBoundingRectanglesLayer(
					workspace,
					spatialReference,
					m_minimumBoundingRectangles,
					esriGeometryType.esriGeometryPolygon,
					"bounding_rectangles");

			IFeatureClass connectionPipeClasses = ConstructBoundingRectanglesLayer(
					workspace,
					spatialReference,
					m_connectionPipes,
					esriGeometryType.esriGeometryPolyline,
					"connection_pipes");

			IMxDocument document = (IMxDocument)Structure.Application.Document;
			IMap map = document.FocusMap;

			IFeatureLayer boundingRectangleLayer = CartoUtils.CreateFeatureLayer(boundingRectanglesClass);
			map.AddLayer(boundingRectangleLayer);

			IFeatureLayer connectionPipesLayer = CartoUtils.CreateFeatureLayer(connectionPipeClasses);
			map.AddLayer(connectionPipesLayer);

			document.UpdateContents();
			document.ActiveView.Refresh();
		}

		/// <summary>
		/// Used for both the polygon rectangles and the polyline connections. Each stored geometry
		/// becomes one feature, with its area id in a 30-character string field.
		/// </summary>
		private IFeatureClass ConstructBoundingRectanglesLayer(IWorkspace workspace, ISpatialReference spatialReference, IDictionary<String, IGeometry> geometries, esriGeometryType geometryType, String featureClassName)
		{
			IFeatureClass featureClass = GdbUtils.CreateFeatureClass(workspace, featureClassName, geometryType, spatialReference);
			String idFieldName = "areaId";
			GdbUtils.CreateAndAddField((ITable)featureClass, idFieldName, idFieldName, esriFieldType.esriFieldTypeString, 30, null, true);
			Int32 idFieldIndex = featureClass.FindField(idFieldName);

			using (FOGCursor cursor = FOGCursor.MakeInsertCursor(featureClass, true))
			{
				// One buffer is reused for every insert, and its COM object is released once after
				// the loop.
				IFeatureBuffer buffer = GdbUtils.CreateFeatureBuffer(featureClass);

				foreach (KeyValuePair<String, IGeometry> item in geometries)
				{
					buffer.Shape = item.Value;
					buffer.set_Value(idFieldIndex, item.Key);
					cursor.InsertFeature(buffer);
				}

				CommonUtils.ReleaseComObject(buffer);
			}

			return featureClass;
		}
		#endregion Construct Visualization layers

		#region Data checking

		/// <summary>
		/// Collects messages for duplicate pipe or treatment ids and for area rows that reference
		/// ids that do not exist. Perform stops before editing if any message is returned.
		/// </summary>
		private List<String> ValidateAreaElements(IFogElement[] areaElements)
		{
			List<String> messages = new List<String>();

			HashSet<String> existingPipeIds = GetExistingIds("Pipe", messages);
			HashSet<String> existingTreatments = GetExistingIds("StormwaterTreatment", messages);

			foreach (IFogElement areaElement in areaElements)
			{
				String idFieldName = areaElement.Fields.IDFieldName;
				IQueryFilter queryFilter = GetQueryFilterForAreaElement(areaElement);

				using (FOGCursor cursor = Parameters.ApplyOnSelection ? FOGCursor.MakeSearchCursor(areaElement.ESRIFeatureLayer, queryFilter, true, CursorOptions.Selected) : FOGCursor.MakeSearchCursor(areaElement, queryFilter, true))
				{
					foreach (IRow row in cursor.Rows)
					{
						String targetId = areaElement.GetRowValue<String>(row, idFieldName);

						String stormwaterTreatmentId = areaElement.GetRowValue<String>(row, "StormwaterTreatmentID");
						if (!String.IsNullOrEmpty(stormwaterTreatmentId))
						{
							// Only check if it has a stormwater treatment ID

							if (!existingTreatments.Contains(stormwaterTreatmentId))
								messages.Add(String.Format(Resources.STORMWATER_TREATMENT_ASSIGNED_IN_AREA_DOES_NOT_EXIST_TEMPLATE, stormwaterTreatmentId, areaElement.DisplayName, targetId));
						}
						else
						// Check the pipe ID since it doesn't have a stormwater treatment ID
						{
							// The inlet id is checked only when the row has no treatment id,
							// because a treatment id overrides it in the computation.
							String pipeId = areaElement.GetRowValue<String>(row, "StormInletID");
							if (!String.IsNullOrEmpty(pipeId) && !existingPipeIds.Contains(pipeId))
								messages.Add(String.Format(Resources.PIPE_ASSIGNED_IN_AREA_DOES_NOT_EXIST_TEMPLATE, pipeId, areaElement.DisplayName, targetId));
						}
					}
				}
			}
			return messages;
		}

		/// <summary>
		/// Returns the distinct ids of the whole layer. Each repeated id adds a message, and its
		/// first occurrence stays in the set.
		/// </summary>
		private HashSet<String> GetExistingIds(String elementName, List<String> messages)
		{
			HashSet<String> selectedIds = new HashSet<String>();

			IFogElement element = Structure[elementName];
			String idFieldName = element.Fields.IDFieldName;

			// Restricts the fetched fields to include the id field, without a where clause.
			IQueryFilter filter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(element, true, false, new[] { idFieldName }), String.Empty);

			using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element, filter, true))
			{
				foreach (IRow row in cursor.Rows)
				{
					String id = element.GetRowValue<String>(row, idFieldName);
					if (selectedIds.Contains(id))
						messages.Add(String.Format(Resources.DUPLICATE_NAME_FOUND_IN_TABLE, id, element.DBName));
					else
						selectedIds.Add(id);
				}
			}

			return selectedIds;
		}

		#endregion Data checking

		#endregion

		#region Helper Classes

        /// <summary>
        /// Velocities default to 0.7 m/s in the pipe and 0.1 m/s on the surface, the calibration
        /// factor to 1, and there is no group or visualization.
        /// </summary>
        public class He7MinimumBoundRunoffConcentrationParameters
        {
            private const Double m_defaultFlowSpeedInConnectionPipe = 0.7;
            private const Double m_defaultFlowSpeedOnSurface = 0.1;
            private const Double m_defaultCalibrationFactor = 1;

            public He7MinimumBoundRunoffConcentrationParameters()
            {
                FlowVelocityOnSurface = m_defaultFlowSpeedOnSurface;
                FlowVelicityInPipe = m_defaultFlowSpeedInConnectionPipe;
                CalibrationFactor = m_defaultCalibrationFactor;

                Group = null;
                CreateVisualizationLayers = false;
            }
            public IHe7GenericGroupFilter Group { get; set; }
            /// <summary>
            /// Selection mode is derived from the group type, so it cannot be set separately from
            /// Group.
            /// </summary>
            public Boolean ApplyOnSelection
            {
                get
                {
                    return Group != null && Group.Type == EGroupFilterType.Selection;
                }
            }
            public Boolean CreateVisualizationLayers { get; set; }

            /// <summary>
            /// [m/s]
            /// </summary>
            public Double FlowVelocityOnSurface { get; set; }

            /// <summary>
            /// [m/s]
            /// </summary>
            public Double FlowVelicityInPipe { get; set; }

            /// <summary>
            /// Multiplies both computed flow times before they are stored.
            /// </summary>
            public Double CalibrationFactor { get; set; }
        }
		#endregion Helper Classes
	}
}
