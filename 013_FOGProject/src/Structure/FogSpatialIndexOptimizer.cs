/*
 * Rebuilds or removes the spatial indexes of a workspace's feature classes through the
 * RemoveSpatialIndex and AddSpatialIndex geoprocessing tools. Before adding an index, it refreshes
 * the class extent, scans every feature envelope and derives a single-level grid size from the
 * envelope sizes and the overall extent. Multipoint classes count as tabular data and only have
 * their index dropped. The batch methods snapshot the map layers that point into the workspace,
 * take one progress step per class, and then reopen those layers and restore their settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Common.Utilities.Quick.Geoprocessing;
using FOG.Interfaces;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ProgressBars;

namespace FOG.Project.Structure {
	public class FogSpatialIndexOptimizer {
		public FogSpatialIndexOptimizer() {
			ExtentCalculationSampleDatasetSize = 40000;
		}

		/// <summary>
		/// When this is null, the batch methods substitute a DummyProgressBar.
		/// </summary>
		public IFogProgressBar ProgressBar { get; set; }
		/// <summary>
		/// Without a context, no map layers are captured, so layer rebinding does nothing.
		/// </summary>
		public ApplicationContext Context { get; set; }

		public int ExtentCalculationSampleDatasetSize { get; set; }

		/// <summary>
		/// Each public batch entry point sets this. GetModelDatabaseFeautureClasses and the
		/// display-name lookups read it, so they depend on one of those calls having run first.
		/// </summary>
		private IFogStructure Structure { get; set; }

		/// <summary>
		/// Позволяет удалить Spatial Index из табличных данных модели БД.
		/// </summary>
		public void DropSpatialIndexForTabularData(IFogStructure structure) {
			if (structure == null)
				throw new ArgumentNullException("structure");
			Structure = structure;

			var workspace = Structure.Workspace;
			if (workspace == null)
				return;

			var datasetCollection = workspace.Datasets[esriDatasetType.esriDTFeatureClass];
			datasetCollection.Reset();
			// The loop ends at the first entry that is null or is not a feature class.
			while (datasetCollection.Next() is IFeatureClass featureClass) {
				if (FogTabularDataDestinctor.Default.IsTabularDataClass(featureClass))
					DropSpatialIndex(featureClass);
			}
		}

		/// <summary>
		/// Lists every feature class of the current Structure's workspace, then releases the COM
		/// enumerator once the list is built.
		/// </summary>
		private IList<IFeatureClass> GetModelDatabaseFeautureClasses() {
			var datasetCollection = Structure.Workspace.Datasets[esriDatasetType.esriDTFeatureClass];
			datasetCollection.Reset();
			var featureClasses = new List<IFeatureClass>();
			IFeatureClass featureClass;
			while ((featureClass = datasetCollection.Next() as IFeatureClass) != null) {
				featureClasses.Add(featureClass);
			}
			CommonUtils.ReleaseComObject(datasetCollection);

			return featureClasses;
		}

		/// <summary>
		/// Uses the given classes, or every class in the workspace when none are given. Tabular
		/// classes only lose their index. The others get a refreshed extent, a computed grid size,
		/// a drop and a new index. Inner work runs on DummyProgressBar instances, so the outer bar
		/// moves one step per class.
		/// </summary>
		public void UpdateModelSpatialIndex2(IFogStructure structure, IList<IFeatureClass> featureClasses = null) {
			if (structure == null)
				throw new ArgumentNullException("structure");
			Structure = structure;

			var workspace = Structure.Workspace;
			if (workspace == null)
				return;
			if (ProgressBar == null)
				ProgressBar = new DummyProgressBar();
			if (featureClasses == null)
				featureClasses = GetModelDatabaseFeautureClasses();
			PrepareProgressDialogForSpatialIndex(featureClasses);

			// Layer settings are captured before any index is touched, so that
			// RebindLayersToDatasets can reopen those layers by dataset name after the loop and
			// restore them.
			var mapBindings = CollectExistingMapBindings(workspace);
			foreach (var featureClass in featureClasses) {
				var featureClassName = GdbUtils.GetFeatureClassName(featureClass);
				var elementConfiguration = Structure.GetElementByDatabaseName(featureClassName);
				ProgressBar.Message = string.Format(FOG.Common.Properties.Resources.CREATING_SPATIAL_INDEX_TEMPLATE,
					elementConfiguration != null && !string.IsNullOrEmpty(elementConfiguration.DisplayName)
					? elementConfiguration.DisplayName : featureClassName);

				if (FogTabularDataDestinctor.Default.IsTabularDataClass(featureClass)) {
					DropSpatialIndex(featureClass);
					ProgressBar.Step();
					continue;
				}

				//сложный механизм расчёта оптимального грида - подбирает оптимальный для результативных данных.
				double gridSize = -1;
				// Classes with a null or empty extent keep a grid size of -1, which makes
				// ChangeSpatialIndex leave the grid to the tool's defaults.
				var geoDataset = (IGeoDataset)featureClass;
				if (geoDataset.Extent != null && !geoDataset.Extent.IsEmpty) {
					GdbUtils.UpdateFeatureClassExtent(featureClass);
					gridSize = CalculateOptimalIndexGridSize2(featureClass, new DummyProgressBar());
				}
				DropSpatialIndex(featureClass);
				ChangeSpatialIndex(featureClass, gridSize, new DummyProgressBar());
				ProgressBar.Step();
			}
			RebindLayersToDatasets(mapBindings, (IFeatureWorkspace)workspace);
			ProgressBar.CoverRest();
		}

		/// <summary>
		/// Проверяет необходимость создания индекса для таблицы.
		/// </summary>
		/// <param name="featureClass">Таблица.</param>
		/// <returns></returns>
		public bool SpatialIndexNeedsToBeCreated(IFeatureClass featureClass) {
			// Returns false only when the first index found on the shape field has a geometry
			// definition with at least one grid level and a positive first grid size. A missing
			// index or a zero first grid means one must be created.
			var oldIndex = featureClass.Indexes.FindIndexesByFieldName(featureClass.ShapeFieldName).Next();

			if (
				oldIndex?.Fields != null
				&& oldIndex.Fields.FieldCount > 0
				&& oldIndex.Fields.Field[0].GeometryDef != null
				&& oldIndex.Fields.Field[0].GeometryDef.GridCount > 0
				&& oldIndex.Fields.Field[0].GeometryDef.GridSize[0] > 0
			)
				return false;

			return true;
		}

		/// <summary>
		/// Адаптивное создание Spatial Index
		/// </summary>
		/// <param name="featureClass"></param>
		/// <param name="progressBar"></param>
		public void SetSpatialIndex(IFeatureClass featureClass, IFogProgressBar progressBar) {
			// The index is looked up before anything changes, so the drop below happens only when
			// an index existed at the start.
			var oldIndex = featureClass.Indexes.FindIndexesByFieldName(featureClass.ShapeFieldName).Next();

			double gridSize = -1;
			var geoDataset = (IGeoDataset)featureClass;
			bool hasExtent = geoDataset.Extent != null && !geoDataset.Extent.IsEmpty;
			// Uses two progress shares when an extent exists (grid calculation and index
			// creation), otherwise one share for index creation alone.
			var outerProgressSteps = 1;

			if (hasExtent)
				outerProgressSteps++;

			progressBar.PrepareSimpleTaskSharing(outerProgressSteps);
			progressBar.Message = FOG.Common.Properties.Resources.CREATING_SPATIAL_INDEX;
			if (hasExtent) {
				GdbUtils.UpdateFeatureClassExtent(featureClass);
				using (var innerProgressBar = progressBar.CreateShareCoverer())
					gridSize = CalculateOptimalIndexGridSize2(featureClass, innerProgressBar);
			}

			//удалка
			if (oldIndex != null)
				DropSpatialIndex (featureClass);

			using (var innerProgressBar = progressBar.CreateShareCoverer())
				ChangeSpatialIndex(featureClass, gridSize, innerProgressBar);
		}

		/// <summary>
		/// Drops the index of each given class, or of every class in the workspace, and then
		/// restores the captured map layers.
		/// </summary>
		public void DropModelSpatialIndex(IFogStructure structure, IList<IFeatureClass> featureClasses = null) {
			if (structure == null)
				throw new ArgumentNullException("structure");
			Structure = structure;

			var workspace = Structure.Workspace;
			if (workspace == null)
				return;
			if (ProgressBar == null)
				ProgressBar = new DummyProgressBar();
			if (featureClasses == null)
				featureClasses = GetModelDatabaseFeautureClasses();
			PrepareProgressDialogForSpatialIndex(featureClasses);

			var mapBindings = CollectExistingMapBindings(workspace);
			foreach (var featureClass in featureClasses) {
				var featureClassName = GdbUtils.GetFeatureClassName(featureClass);
				var elementConfiguration = Structure.GetElementByDatabaseName(featureClassName);
				ProgressBar.Message = string.Format(FOG.Common.Properties.Resources.RESETING_SPATIAL_INDEX_TEMPLATE,
					elementConfiguration != null && !string.IsNullOrEmpty(elementConfiguration.DisplayName)
					? elementConfiguration.DisplayName : featureClassName);

				DropSpatialIndex(featureClass);
				ProgressBar.Step();
			}
			RebindLayersToDatasets(mapBindings, (IFeatureWorkspace)workspace);
			ProgressBar.CoverRest();
		}

		public void DropSpatialIndex(IFeatureClass featureClass) {
			// The exclusive schema lock is held through the lookup and the tool run, and is
			// released when the using block ends.
			using (new FogExclusiveSchemaLocker((ITable)featureClass)) {
				//проверка на существование (обнаружение) индекса
				var geodatabaseIndex = featureClass.Indexes.FindIndexesByFieldName(featureClass.ShapeFieldName).Next();
				// A class without an index on its shape field is left as it is.
				if (geodatabaseIndex == null)
					return;

				var dataset = (IDataset)featureClass;
				var geoprocessor = new Geoprocessor { AddOutputsToMap = false };
				geoprocessor.SetEnvironmentValue("workspace", dataset.Workspace.PathName);

				var removeSpatialIndex = new ESRI.ArcGIS.DataManagementTools.RemoveSpatialIndex {
					in_features = featureClass,
				};
				geoprocessor.Execute(removeSpatialIndex, null);
			}
		}
		public void ChangeSpatialIndex(IFeatureClass featureClass, double grid1, IFogProgressBar progressBar) {
			using (new FogExclusiveSchemaLocker((ITable)featureClass)) {
				var dataset = (IDataset)featureClass;

				var geoprocessor = new MainThreadGeoprocessor();
				geoprocessor.SetEnvironmentValue("workspace", dataset.Workspace.PathName);

				// Any grid1 that is not greater than zero, including -1 and NaN, leaves the grid
				// to the tool. A positive value sets a single grid level, with levels 2 and 3 set
				// to 0.
				var addSpatialIndex = !(grid1 > 0)
					? new ESRI.ArcGIS.DataManagementTools.AddSpatialIndex {
						in_features = featureClass
					}
					: new ESRI.ArcGIS.DataManagementTools.AddSpatialIndex {
						in_features = featureClass,
						spatial_grid_1 = grid1,
						spatial_grid_2 = 0,
						spatial_grid_3 = 0
					};
				geoprocessor.Execute(addSpatialIndex, progressBar);
			}
		}

		/// <summary>
		/// Returns the larger of two values: a tenth of the summed largest and smallest envelope
		/// sides (at least the spatial reference's minimum grid), and a hundredth of the longer
		/// overall extent side. Example: sides 500 and 0, minimum 1, and an extent of 20000 by 8000
		/// give max(max(50, 1), max(80, 200)) = 200.
		/// </summary>
		private double CalculateOptimalIndexGridSize2(IFeatureClass featureClass, IFogProgressBar progressBar) {
			var minimumGridSize = GeometryUtils.GetMinimumIndexGridSize(GdbUtils.GetSpatialReference(featureClass));
			var result = AnalyzeFeatureExtent(featureClass, progressBar);
			// If MinExtentSize is still MaxValue, no feature had a non-empty shape, so the minimum
			// grid size is used.
			if (result.MinExtentSize == double.MaxValue || GeometryUtils.IsNullOrEmpty(result.Extent))
				return minimumGridSize;
			var average = Math.Max((result.MaxExtentSize + result.MinExtentSize) / 10, minimumGridSize);
			var divider = Math.Max(result.Extent.Height / 100, result.Extent.Width / 100);
			return Math.Max(average, divider);
		}

		/// <summary>
		/// Reads only the OID and shape of each feature, adds every non-empty envelope to the
		/// result, and steps the bar once per feature against the feature count.
		/// </summary>
		private static FeatureClassExtentAnalysisResult AnalyzeFeatureExtent(IFeatureClass featureClass, IFogProgressBar progressBar) {
			var result = new FeatureClassExtentAnalysisResult();

			IQueryFilter queryFilter = new QueryFilterClass();
			queryFilter.AddField(featureClass.OIDFieldName);
			queryFilter.AddField(featureClass.ShapeFieldName);

			var count = GdbUtils.GetFeatureCount(featureClass);
			progressBar.Initialize(progressBar.Message, count);
			using (var cursor = FOGCursor.MakeSearchCursor(featureClass, queryFilter, true))
				foreach (IFeature feature in cursor.Features) {
					progressBar.Step();
					if (count > Int32.MaxValue)
						break;
					if (!GeometryUtils.IsNullOrEmpty(feature.Shape)) {
						var envelope = feature.Shape.Envelope;
						result.AddExtent(envelope);
					}
				}
			CommonUtils.ReleaseComObject(queryFilter);
			result.UpdateExtent();
			return result;
		}

		private void PrepareProgressDialogForSpatialIndex(IList<IFeatureClass> featureClasses) {
			ProgressBar.Initialize(FOG.Common.Properties.Resources.ADJUSTING_SPATIAL_INDEX, featureClasses.Count);
		}

		/// <summary>
		/// For every map of the document, records the valid feature layers whose feature class lies
		/// in the given workspace. It saves their selectability, definition expression and
		/// renderer, plus the relationship class and join type where the layer supports them. Maps
		/// with no such layers are still listed.
		/// </summary>
		private IEnumerable<MapBinding> CollectExistingMapBindings(IWorkspace bindingWorkspace) {
			var result = new List<MapBinding>();
			if (Context == null)
				return result;
			for (var i = 0; i < Context.MxDocument.Maps.Count; i++) {
				var map = Context.MxDocument.Maps.get_Item(i);
				var mapBinding = new MapBinding { Map = map };
				result.Add(mapBinding);

				var featureLayers = map.GetLayers(ArcMapLayerType.FeatureLayer)
					.OfType<IFeatureLayer>()
					.Where(layer => layer.Valid && layer.FeatureClass != null);
				foreach (IFeatureLayer featureLayer in featureLayers) {
					var dataset = (IDataset)featureLayer.FeatureClass;
					if (!GdbUtils.Equals(dataset.Workspace, bindingWorkspace))
						continue;

					var layerBinding = new LayerToDatasetBinding { Layer = featureLayer, DatasetName = dataset.Name, Selectable = featureLayer.Selectable };
					var displayRelationshipLayer = featureLayer as IDisplayRelationshipClass;
					if (displayRelationshipLayer != null) {
						layerBinding.JoinType = displayRelationshipLayer.JoinType;
						layerBinding.RelationshipClass = displayRelationshipLayer.RelationshipClass;
					}
					var definitionLayer = featureLayer as IFeatureLayerDefinition;
					if (definitionLayer != null) {
						layerBinding.DefinitionExpression = definitionLayer.DefinitionExpression;
					}
					var renderLayer = featureLayer as IGeoFeatureLayer;
					if (renderLayer != null)
						layerBinding.Renderer = renderLayer.Renderer;

					mapBinding.LayerBindings.Add(layerBinding);
				}
			}
			return result;
		}

		private void RebindLayersToDatasets(IEnumerable<MapBinding> documentBinding, IFeatureWorkspace bindingWorkspace) {
			foreach (var mapBinding in documentBinding) {
				foreach (var layerBinding in mapBinding.LayerBindings) {
					// Each layer is pointed at a freshly opened feature class of the same name
					// before its saved settings are reapplied.
					layerBinding.Layer.FeatureClass = bindingWorkspace.OpenFeatureClass(layerBinding.DatasetName);
					layerBinding.Layer.Selectable = layerBinding.Selectable;
					// The join is restored first; the definition layer then gets the same
					// relationship class and its saved expression.
					if (layerBinding.RelationshipClass != null) {
						var displayRelationshipLayer = layerBinding.Layer as IDisplayRelationshipClass;
						if (displayRelationshipLayer != null)
							displayRelationshipLayer.DisplayRelationshipClass(layerBinding.RelationshipClass, layerBinding.JoinType);
					}
					var definitionLayer = layerBinding.Layer as IFeatureLayerDefinition;
					if (definitionLayer != null) {
						if (layerBinding.RelationshipClass != null)
							definitionLayer.RelationshipClass = layerBinding.RelationshipClass;
						definitionLayer.DefinitionExpression = layerBinding.DefinitionExpression;
					}
					var renderLayer = layerBinding.Layer as IGeoFeatureLayer;
					if (renderLayer != null && layerBinding.Renderer != null)
						renderLayer.Renderer = layerBinding.Renderer;
				}
			}
		}

		/// <summary>
		/// Holds a snapshot of one layer's state, taken before reindexing and reapplied afterwards.
		/// </summary>
		private class LayerToDatasetBinding {
			public IFeatureLayer Layer { get; set; }
			public string DatasetName { get; set; }
			public bool Selectable { get; set; }
			public IRelationshipClass RelationshipClass { get; set; }
			public esriJoinType JoinType { get; set; }
			public string DefinitionExpression { get; set; }
			public IFeatureRenderer Renderer { get; set; }
		}

		/// <summary>
		/// Holds the captured layer bindings of one map. Map is recorded, but rebinding reads only
		/// LayerBindings.
		/// </summary>
		private class MapBinding {
			public MapBinding() {
				LayerBindings = new List<LayerToDatasetBinding>();
			}
			public IMap Map { get; set; }
			public IList<LayerToDatasetBinding> LayerBindings { get; private set; }
		}
	}
}
