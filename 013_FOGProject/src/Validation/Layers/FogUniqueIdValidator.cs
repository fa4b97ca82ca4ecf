using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Validation.Layers
{
    /// <summary>
    /// Finds ids used more than once in the datasets of the structure and shows them as a point
    /// layer: one point per feature whose id repeats, with the dataset holding the repeat and the
    /// number of times the id is used.
    /// </summary>
    public abstract class FogUniqueIdValidator : FogErrorLayerValidator
    {
        private const string OBJECT_CLASS_FIELD = "Object_feature_class";
        private const string DUPLICATE_CLASS_FIELD = "Duplicate_feature_class";
        private const string NAME_FIELD = "Name";
        private const string AMOUNT_FIELD = "Amount";

        protected FogUniqueIdValidator(IFogStructure structure)
            : base(structure)
        {
        }

        protected abstract IFogModelDuplicatedIds CollectDuplicates(List<IFogElement> elements, IFogProgressBar progressBar);

        /// <summary>
        /// Elements a project type leaves out of the check.
        /// </summary>
        protected virtual bool IsUnsupportedElement(IFogElement element)
        {
            return false;
        }

        public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            List<IFogElement> elements = Structure.Elements
                .Where(element => element != null && element.ESRITable != null
                                  && !string.IsNullOrEmpty(element.Fields.IDFieldName)
                                  && !IsUnsupportedElement(element))
                .ToList();

            IFogModelDuplicatedIds duplicatedIds = CollectDuplicates(elements, progressBar);
            int invalidItemsCount = duplicatedIds.SourceDatasetNames.Sum(
                datasetName => duplicatedIds.GetDuplicatingDatasetNames(datasetName).Sum(
                    duplicatingName => duplicatedIds.GetDuplicatingIdsCount(datasetName, duplicatingName)));
            CreateLayers(featureLayer, duplicatedIds);

            return new LayerValidationResult { InvalidItemsCount = invalidItemsCount, AbleToValidate = true };
        }

        /// <summary>
        /// Polygons are marked at their label point and lines at their middle; elements of other
        /// geometry types give no points.
        /// </summary>
        protected virtual void CreateLayers(IGeoFeatureLayer featureLayer, IFogModelDuplicatedIds duplicatedIds)
        {
            IWorkspace workspace = GdbUtils.GetNewScratchWorkspace;
            var fields = new List<IField>
            {
                GdbUtils.CreateField(OBJECT_CLASS_FIELD, OBJECT_CLASS_FIELD, esriFieldType.esriFieldTypeString, 30, null),
                GdbUtils.CreateField(DUPLICATE_CLASS_FIELD, DUPLICATE_CLASS_FIELD, esriFieldType.esriFieldTypeString, 30, null),
                GdbUtils.CreateField(NAME_FIELD, NAME_FIELD, esriFieldType.esriFieldTypeString, 30, null),
                GdbUtils.CreateField(AMOUNT_FIELD, AMOUNT_FIELD, esriFieldType.esriFieldTypeInteger, 8, null)
            };
            IFeatureClass featureClass = GdbUtils.CreateFeatureClass(workspace, "Duplicates",
                esriGeometryType.esriGeometryPoint, Structure.CalculationSpatialReference, fields);
            int objectIndex = featureClass.FindField(OBJECT_CLASS_FIELD);
            int duplicateIndex = featureClass.FindField(DUPLICATE_CLASS_FIELD);
            int nameIndex = featureClass.FindField(NAME_FIELD);
            int amountIndex = featureClass.FindField(AMOUNT_FIELD);

            IFeatureBuffer buffer = featureClass.CreateFeatureBuffer();
            using (var cursor = FOGCursor.MakeInsertCursor(featureClass, true))
            {
                foreach (string datasetName in duplicatedIds.SourceDatasetNames)
                {
                    IFogElement element = Structure.GetElementByDatabaseName(datasetName);
                    if (element == null || element.ESRIFeatureClass == null)
                    {
                        continue;
                    }
                    foreach (string duplicatingName in duplicatedIds.GetDuplicatingDatasetNames(datasetName))
                    {
                        var totals = new Dictionary<string, int>();
                        foreach (IIdDuplicationOccurances duplication in duplicatedIds.GetDuplications(datasetName, duplicatingName))
                        {
                            totals[((IStringUniqueRowId)duplication.Id).Id] = duplication.TotalOccurances;
                        }
                        string idFieldName = element.Fields.IDFieldName;
                        IQueryFilter filter = GdbUtils.CreateQueryFilter(
                            FogQueryConstructor.MakeFieldsList(element, true, true, idFieldName),
                            FogQueryConstructor.IdFieldInList(element, idFieldName, totals.Keys));
                        using (var features = FOGCursor.MakeSearchCursor(element, filter))
                        {
                            foreach (IFeature feature in features.Features)
                            {
                                IPoint point = GetMarkerPoint(feature.ShapeCopy);
                                if (point == null)
                                {
                                    continue;
                                }
                                string id = element.GetRowValue<string>(feature, idFieldName);
                                buffer.Shape = point;
                                buffer.Value[objectIndex] = datasetName;
                                buffer.Value[duplicateIndex] = duplicatingName;
                                buffer.Value[nameIndex] = id;
                                buffer.Value[amountIndex] = totals[id];
                                cursor.InsertFeature(buffer);
                            }
                        }
                    }
                }
            }

            featureLayer.Renderer = new SimpleRenderer();
            ((ISimpleRenderer)featureLayer.Renderer).Symbol = GraphicalUtils.CreateSimpleMarkerSymbol(
                esriSimpleMarkerStyle.esriSMSCircle, 12, GraphicalUtils.GetRGBColor(40, 191, 103), 0, 1);
            featureLayer.FeatureClass = featureClass;
        }

        private static IPoint GetMarkerPoint(IGeometry shape)
        {
            if (shape == null || shape.IsEmpty)
            {
                return null;
            }
            if (shape is IPoint)
            {
                return (IPoint)shape;
            }
            if (shape is IArea)
            {
                IPoint labelPoint = new PointClass();
                ((IArea)shape).QueryLabelPoint(labelPoint);
                return labelPoint;
            }
            if (shape is IPolyline)
            {
                IPoint middle = new PointClass();
                ((IPolyline)shape).QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, middle);
                return middle;
            }
            return null;
        }
    }
}
