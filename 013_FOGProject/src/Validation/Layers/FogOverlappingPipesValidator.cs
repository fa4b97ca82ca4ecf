/*
 * Finds pipes that overlap other pipes and turns the given layer into a scratch polyline layer
 * showing them. A first cursor pass over pipes with a non-null ID buffers each pipe and collects,
 * in a dictionary keyed by pipe ID, the IDs of other pipes lying inside that buffer. A second pass
 * over the same filter copies the shape, ID and overlap count of each keyed pipe into a new
 * scratch feature class. That class then becomes the layer's data source, and its feature count is
 * reported as the invalid item count.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Validation.Layers {
    public class FogOverlappingPipesValidator : FogErrorLayerValidator {
    	/// <summary>
    	/// Used as-is for a non-geographic spatial reference; for a geographic one it is converted
    	/// to decimal degrees in GetProximityRadius.
    	/// </summary>
    	private const double DEFAULT_PROXIMITY_THRESHOLD_IN_METERS = 0.1;
	    private const string RESULTANT_FEATURE_CLASS_NAME = "OverlappedPipes";
	    private const string OVERLAPPED_PIPE_FIELD_NAME = "OverlappedPipes";

	    /// <summary>
	    /// Lazily filled cache behind ProximityBufferRadius; zero means it has not been computed
	    /// yet.
	    /// </summary>
	    private double m_proximityBufferRadius;

		public FogOverlappingPipesValidator(IFogStructure structure) : base(structure) { }

		/// <summary>
		/// If the scratch feature class is null, the layer is left unchanged and the result reports
		/// a count of zero with AbleToValidate false.
		/// </summary>
		public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar) {
			bool isFinishedSuccessfully = false;
			int invalidItemsCount = 0;

			IFogElement pipeElement = Structure["Pipe"];
			var pipeFeatureClass = pipeElement.ESRIFeatureClass;
			var idField = pipeElement.Fields.IDField;
			string pipeShapeFieldName = pipeElement.Fields.ShapeFieldName;
			string pipeOIDFieldName = pipeElement.Fields.OIDFieldName;

			// Selecting only those PIPE features which have non-null values in 'PIPE_ID' column (without that, validation has no sense)
			IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(pipeOIDFieldName,
				idField.ESRIName,
				pipeShapeFieldName), 
				FogQueryConstructor.FieldIsNotNull(idField.ESRIName));

			// We need to pass by data twice - once to collect data and second time to build resultant feature class
			progressBar.Initialize(Resources.MESSAGE_PREPARING, GdbUtils.GetFeatureCount(pipeFeatureClass, queryFilter) * 2);

			using (FOGCursor pipesCursor = FOGCursor.MakeSearchCursor(pipeFeatureClass, queryFilter)) {
				// Maps a pipe ID to the IDs of pipes that overlap it. A pipe that is already a key
				// is skipped as a candidate for later pipes, so each overlapping pair is recorded
				// under whichever pipe the cursor returns first.
				var processedPipeIds = new Dictionary<string, List<string>>();
				progressBar.Message = Resources.MESSAGE_PIPE_PROCESSING;

				// first pass - pipes - finding intersections
				foreach (IFeature foundFeature in pipesCursor.Features) {
					// Stepping in finally keeps the progress at one step per feature even when a
					// pipe throws, matching the doubled total set above.
					try {
						AddOverlappingPipeIdsByOriginalPipe(foundFeature, pipeElement, processedPipeIds);
					} finally {
						progressBar.Step();
					}
				}
				
				// second pass - rebuilding 
				pipesCursor.InitSearchCursor(pipeFeatureClass, queryFilter);
				// The result class is created in a new scratch workspace with the pipe spatial
				// reference, so results are written outside the pipe data.
				IFeatureClass intersectedPipesFeatureClass = GdbUtils.CreateFeatureClass(((IScratchWorkspaceFactory)WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory()).CreateNewScratchWorkspace(), 
					RESULTANT_FEATURE_CLASS_NAME, esriGeometryType.esriGeometryPolyline,
					pipeElement.ESRISpatialReference);

				// Result fields are the pipe ID, as a 40-character string under the pipe field's
				// own name and alias, and an integer count of overlapping pipes.
				GdbUtils.CreateAndAddField((ITable)intersectedPipesFeatureClass, pipeElement.Fields.FindESRIName("PipeID"),
					pipeElement.Fields.FindESRIField("PipeID").AliasName,
					esriFieldType.esriFieldTypeString, 40, "");
				GdbUtils.CreateAndAddField((ITable)intersectedPipesFeatureClass, OVERLAPPED_PIPE_FIELD_NAME, OVERLAPPED_PIPE_FIELD_NAME, esriFieldType.esriFieldTypeInteger, 4, 0);

				// Creating feature cursor for reduced set of Pipe elements and preparing Overlapping pipe elements
				if (intersectedPipesFeatureClass != null) {
					progressBar.Message = Resources.MESSAGE_RESULT_BUILDING;
					using (FOGCursor intersectedPipesFeatureCursor = FOGCursor.MakeInsertCursor(intersectedPipesFeatureClass)) {
						// A single buffer is reused for every insert; each kept pipe overwrites
						// its ID, count and shape before InsertFeature.
						IFeatureBuffer resultFeatureBuffer = GdbUtils.CreateFeatureBuffer(intersectedPipesFeatureClass);
						int idFieldIndex = intersectedPipesFeatureClass.FindField(pipeElement.Fields.FindESRIName("PipeID"));
						int totalOverlappingCountFieldIndex = intersectedPipesFeatureClass.FindField(OVERLAPPED_PIPE_FIELD_NAME);
						// Filling out the feature class values 
						foreach (IFeature currentRow in pipesCursor.Features) {
							// Only pipes that are keys in processedPipeIds are written. For
							// example, if A was processed first and overlapped B and C, one
							// feature for A with count 2 is inserted, and B and C appear only if
							// they became keys themselves.
							var pipeId = (string)GdbUtils.GetRowValue(currentRow, idField.ESRIIndex);
							
							try {
								if (processedPipeIds.ContainsKey(pipeId)) {
									GdbUtils.SetRowValue(resultFeatureBuffer, idFieldIndex, pipeId);
									GdbUtils.SetRowValue(resultFeatureBuffer, totalOverlappingCountFieldIndex, processedPipeIds[pipeId].Count);
									resultFeatureBuffer.Shape = currentRow.ShapeCopy;
									intersectedPipesFeatureCursor.InsertFeature(resultFeatureBuffer);
								}
							} catch (Exception) {
							} finally {
								progressBar.Step();
							}
						}
					}

					// Draws the scratch features as solid lines of width 3, then counts the
					// features in that class to get the invalid total.
					featureLayer.Renderer = new SimpleRendererClass {Symbol = GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 3, GraphicalUtils.CreateColor(66, 166, 189))};
					featureLayer.FeatureClass = intersectedPipesFeatureClass;
					invalidItemsCount = GdbUtils.GetFeatureCount(featureLayer.FeatureClass);
					isFinishedSuccessfully = true;
				}
			}

			return new LayerValidationResult {InvalidItemsCount = invalidItemsCount, AbleToValidate = isFinishedSuccessfully};
		}

		public override IFogElement ElementValidationLayerIsBasedOn => Structure["Pipe"];

		/// <summary>
		/// Adds foundFeature to the dictionary under its ID when at least one other pipe overlaps
		/// it. Pipes with an empty ID or shape return early, and candidates that are already keys
		/// are ignored.
		/// </summary>
		private void AddOverlappingPipeIdsByOriginalPipe(IFeature foundFeature, IFogElement pipeElement, Dictionary<string, List<string>> processedPipeIds) {
			IPolyline originalPipeGeometry = null;
			List<string> currentOverlappingPipes = null;
			try {
				var idField = pipeElement.Fields.IDField;
				string pipeOIDFieldName = pipeElement.Fields.OIDFieldName;
				string pipeShapeFieldName = pipeElement.Fields.ShapeFieldName;
				string pipesToSearchFields = FogQueryConstructor.MakeFieldsList(pipeOIDFieldName, idField.ESRIName, pipeShapeFieldName);
				IFeatureClass pipeFeatureClass = pipeElement.ESRIFeatureClass;
				string stepFunction = ((ISQLSyntax)pipeElement.Workspace).GetFunctionName((esriSQLFunctionName)43);

				string foundFeatureId = foundFeature.GetRowValue(idField.ESRIIndex) as string;
				if (String.IsNullOrEmpty(foundFeatureId) ||
				    foundFeature.Shape.IsNullOrEmpty())
					return;

				// we need to check other pipes that fits this geometry and that contains some element in the model in them
				originalPipeGeometry = (IPolyline)foundFeature.ShapeCopy;
				// Buffering by the proximity radius lets nearly coincident pipes that do not share
				// exact coordinates still count as overlapping.
				IGeometry bufferAroundOriginalGeometry = ((ITopologicalOperator)originalPipeGeometry).Buffer(ProximityBufferRadius);
				
				// The attribute clause excludes the feature itself by OID and keeps only a
				// non-null ID for which the workspace function returns a value greater than zero;
				// the spatial part limits candidates to pipes intersecting the buffer.
				ISpatialFilter foundPipesFilter = GdbUtils.CreateSpatialFilter(pipesToSearchFields, 
					String.Format("({0}<>{1}) AND ({2} IS NOT NULL) AND ({3}({2})>0)", pipeOIDFieldName, foundFeature.OID, idField.ESRIName, stepFunction), 
					bufferAroundOriginalGeometry, pipeShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);
				using (FOGCursor checkPipesCursor = FOGCursor.MakeSearchCursor(pipeFeatureClass, foundPipesFilter)) {
					foreach (IFeature otherFeature in checkPipesCursor.Features) {
						string currentPipeId = otherFeature.GetRowValue(idField.ESRIIndex) as string;
						if (!otherFeature.Shape.IsNullOrEmpty() && !String.IsNullOrEmpty(currentPipeId) && !processedPipeIds.ContainsKey(currentPipeId)) {
							IPolyline otherPipeGeometry = (IPolyline)otherFeature.ShapeCopy;
									
							try {
								if (IsPipeIntersectingOriginal(bufferAroundOriginalGeometry, originalPipeGeometry, otherPipeGeometry)) {
									if (currentOverlappingPipes == null) {
										currentOverlappingPipes = new List<string>();
									}
									currentOverlappingPipes.Add(currentPipeId);
								}
							} finally {
								otherPipeGeometry.ReleaseComObject();
							}
						}
					}
				}
				CommonUtils.ReleaseComObjects(bufferAroundOriginalGeometry, foundPipesFilter);

				// The ContainsKey check covers a second feature with the same pipe ID: its
				// overlaps are dropped rather than merged into the existing entry.
				if (currentOverlappingPipes != null && currentOverlappingPipes.Count > 0 && !processedPipeIds.ContainsKey(foundFeatureId)) {
					processedPipeIds.Add(foundFeatureId, currentOverlappingPipes);
				}
			} finally {
				originalPipeGeometry.ReleaseComObject();
			}
		}

		/// <summary>
		/// Computed on first read from the pipe element's spatial reference and cached for later
		/// buffers.
		/// </summary>
		public double ProximityBufferRadius {
			get {
				if (m_proximityBufferRadius < Double.Epsilon) {
					m_proximityBufferRadius = GetProximityRadius(Structure["Pipe"]);
				}

				return m_proximityBufferRadius;
			}
		}

		/// <summary>
		/// Returns 0.1 for a non-geographic spatial reference; for a geographic coordinate system
		/// the 0.1 metres are converted to decimal degrees so the buffer is expressed in that
		/// system's angular units.
		/// </summary>
		private static double GetProximityRadius(IFogElement pipeElement) {
			double proximityRadiusInMeters = DEFAULT_PROXIMITY_THRESHOLD_IN_METERS;
			// If we have a geographic coordinate system - convert the radius to decimal degrees
			if (pipeElement.ESRISpatialReference is IGeographicCoordinateSystem)
				proximityRadiusInMeters = proximityRadiusInMeters.ConvertUnit(esriUnits.esriMeters, esriUnits.esriDecimalDegrees);

			return proximityRadiusInMeters;
		}

		/// <summary>
		/// Counts as overlap when the part of the other pipe inside the buffer is at least as long
		/// as the shorter of the two pipes. With an original of 10 and another pipe of 4 lying
		/// fully inside, 4 &gt;= 4 gives true; with 10 and 12 and only 7 inside, 7 &lt; 10 gives
		/// false. Any exception is traced and treated as no overlap.
		/// </summary>
		private bool IsPipeIntersectingOriginal(IGeometry bufferAroundOriginalGeometry, IPolyline originalPipeGeometry, IPolyline otherPipeGeometry) {
			try {
				// Asking for a one-dimensional result yields a polyline, whose Length can then be
				// compared with the pipe lengths.
				IPolyline intersectionResult = (IPolyline) ((ITopologicalOperator) bufferAroundOriginalGeometry).Intersect(
					otherPipeGeometry,
					esriGeometryDimension.esriGeometry1Dimension);

				bool result = !intersectionResult.IsEmpty &&
				              intersectionResult.Length >= Math.Min(otherPipeGeometry.Length, originalPipeGeometry.Length);

				intersectionResult.ReleaseComObject();
				return result;
			} catch (Exception ex) {
				Trace.WriteLine(ex.ToString());
				return false;
			}
		}

		
    }
}
