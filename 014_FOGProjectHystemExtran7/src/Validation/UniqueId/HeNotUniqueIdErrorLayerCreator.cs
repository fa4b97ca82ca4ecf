/*
 * Builds a scratch point layer that marks each feature with a duplicated ID. For each source
 * dataset and each dataset it clashes with, CreateLayers collects the duplicated IDs and their
 * total occurrence counts. It then reads the source features with those IDs and writes one point
 * per feature. A point feature is copied as is, a polygon gets a label point or centroid, and a
 * polyline gets a centre point. Each point stores the source dataset, the clashing dataset, the ID
 * and the count. The layer then gets a green circle renderer and the new feature class.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Validation.UniqueId
{
	class HeNotUniqueIdErrorLayerCreator
	{
        private readonly IFogStructure m_structure;

		public HeNotUniqueIdErrorLayerCreator(IFogStructure structure)
		{
			m_structure = structure;
		}

		public void CreateLayers(IGeoFeatureLayer featureLayer, IFogModelDuplicatedIds duplicatedIds)
		{
			var datasetNames = duplicatedIds.SourceDatasetNames;
			IWorkspace workspace = GdbUtils.GetNewScratchWorkspace;
			var fields = new List<IField>
			{
				GdbUtils.CreateField("Object_feature_class", Resources.OBJECT_FEATURE_CLASS,
					esriFieldType.esriFieldTypeString, 30, null),
				GdbUtils.CreateField("Duplicate_feature_class", Resources.DUPLICATE_FEATURE_CLASS,
					esriFieldType.esriFieldTypeString, 30, null),
				GdbUtils.CreateField("Name", "Name", esriFieldType.esriFieldTypeString, 30, null),
				GdbUtils.CreateField("Amount", Resources.AMOUNT,
					esriFieldType.esriFieldTypeInteger, 8, null)
			};

			// The points use the structure's calculation spatial reference, so they line up with
			// the source geometries.
			IFeatureClass featureClass = GdbUtils.CreateFeatureClass(workspace, "Duplicates",
				esriGeometryType.esriGeometryPoint, m_structure.CalculationSpatialReference, fields);
			// The field indexes are looked up once so that the insert loop can write values by
			// index.
			int objectIndex = featureClass.FindField("Object_feature_class");
			int duplicateIndex = featureClass.FindField("Duplicate_feature_class");
			int typeIndex = featureClass.FindField("Name");
			int amountIndex = featureClass.FindField("Amount");

			// One buffer is reused for every insert, and its shape and all four values are
			// overwritten before each InsertFeature.
			IFeatureBuffer buffer = featureClass.CreateFeatureBuffer();
			using (var cursor = FOGCursor.MakeInsertCursor(featureClass, true))
			{
				foreach (var datasetName in datasetNames)
				{
					var element = m_structure.GetElementByDatabaseName(datasetName);
					// A dataset without a feature class has no geometry to place a marker on, so
					// it is skipped.
					if (element.ESRIFeatureClass == null)
					{
						continue;
					}
					// Only point, polygon and polyline elements pass this test, so one of the
					// shape branches below always sets the buffer shape.
					if (element.GeometryType != GeometryType.Polygon && element.GeometryType != GeometryType.Point &&
					    element.GeometryType != GeometryType.Polyline)
					{
						continue;
					}
					var duplicatingDatasetNames = duplicatedIds.GetDuplicatingDatasetNames(datasetName).ToArray();
					foreach (var duplicatingSetName in duplicatingDatasetNames)
					{
						string duplicatingNameString = m_structure.GetElementByDatabaseName(duplicatingSetName).DisplayName;
						// Maps each duplicated ID to its total occurrence count; if the same ID
						// comes up twice, the later count wins.
						Dictionary<string, int> duplicatesTotalOccurancesRetriever = new Dictionary<string, int>();
						foreach (var duplication in duplicatedIds.GetDuplications(datasetName, duplicatingSetName))
						{
							duplicatesTotalOccurancesRetriever[((IStringUniqueRowId)duplication.Id).Id] = duplication.TotalOccurances;
						}
					    string idFieldName = element.Fields.IDFieldName;
						// The query selects only the features whose ID is in the duplicated set
						// and fetches the ID field.
						string idFieldInSelection = FogQueryConstructor.IdFieldInList(element, idFieldName, duplicatesTotalOccurancesRetriever.Keys);
						IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(element, true, true, new[] { idFieldName }),
							idFieldInSelection);
						using (var cursor2 = FOGCursor.MakeSearchCursor(element, queryFilter))
						{
							foreach (var feature in cursor2.Features)
							{
							    string rowId = element.GetRowValue<string>(feature, idFieldName);
								// Every fetched feature matched the ID list built from this
								// dictionary's keys, so the lookup is expected to find its count.
								int totalOccurances = duplicatesTotalOccurancesRetriever[rowId];
								if (element.GeometryType == GeometryType.Point)
								{
									buffer.Shape = feature.ShapeCopy;
								}
								else if (element.GeometryType == GeometryType.Polygon)
								{
									// QueryLabelPoint gives a point inside the polygon; if it
									// throws, the centroid is used, which can fall outside a
									// concave polygon.
									IPoint centroid = new PointClass();
									try
									{
										((IArea)feature.ShapeCopy).QueryLabelPoint(centroid);
									}
									catch
									{
										centroid = ((IArea)feature.ShapeCopy).Centroid;
									}
									buffer.Shape = centroid;
								}
								else if (element.GeometryType == GeometryType.Polyline)
								{
									// A polyline is marked at the point returned by
									// GetCenterPoint.
									buffer.Shape = ((IPolyline)feature.ShapeCopy).GetCenterPoint();
								}
								// The record stores the database names of both datasets, the
								// duplicated ID and its total count.
								buffer.Value[objectIndex] = element.DBName;
								buffer.Value[duplicateIndex] = duplicatingSetName;
								buffer.Value[typeIndex] = rowId;
								buffer.Value[amountIndex] = totalOccurances;
								cursor.InsertFeature(buffer);
							}
						}
					}
				}
			}

			// Each duplicate is drawn as a green circle marker of size 12.
			featureLayer.Renderer = new SimpleRenderer();
			((ISimpleRenderer) featureLayer.Renderer).Symbol = GraphicalUtils.CreateSimpleMarkerSymbol(
				esriSimpleMarkerStyle.esriSMSCircle, 12, GraphicalUtils.GetRGBColor(40, 191, 103), 0, 1);
			featureLayer.FeatureClass = featureClass;
		}
    }
}
