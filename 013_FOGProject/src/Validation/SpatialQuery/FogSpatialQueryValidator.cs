/*
 * Marks features of the validated element by their spatial relation to a comparison feature class,
 * and shows the offending ones in an error layer. ValidateLayer merges all comparison shapes into
 * one geometry and finds the element rows that meet SpatialRelation with it, also filtered by
 * WhereClause. ConditionFullfilledMeansError decides whether those matches are the errors, or
 * whether the error set is every other row that passes the where clause. The bad object IDs then
 * become the layer's definition expression, and a red renderer is chosen by geometry type. The
 * progress bar gets one step for the whole run.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Validation.Layers;

namespace FOG.Project.Validation.SpatialQuery
{
    public abstract class FogSpatialQueryValidator : FogErrorLayerValidator
    {
        protected FogSpatialQueryValidator(IFogStructure structure) : base(structure)
        {
        }

        protected abstract IFeatureClass ComparisonFeatureClass { get; }

        protected abstract esriSpatialRelEnum SpatialRelation { get; }

        protected virtual string WhereClause
        {
            get { return null; }
        }

        protected abstract bool ConditionFullfilledMeansError { get; }

        /// <summary>
        /// ElementValidationLayerIsBasedOn must be overridden to return an element, because the
        /// base returns null and this method dereferences it.
        /// </summary>
        public override ILayerValidationResult ValidateLayer(IGeoFeatureLayer featureLayer, IFogProgressBar progressBar)
        {
            IFogElement elementValidationLayerIsBasedOn = ElementValidationLayerIsBasedOn;

            // A single union geometry lets one spatial query test against every comparison feature
            // at once.
            IGeometry comparisonFeatureClassGeometry = GeometryUtils.MakePolygonUnion(ComparisonFeatureClass);
            IQueryFilter queryFilter = GdbUtils.CreateSpatialFilter(string.Empty, WhereClause, comparisonFeatureClassGeometry,
                elementValidationLayerIsBasedOn.ESRIFeatureClass.ShapeFieldName, SpatialRelation);
            queryFilter.WhereClause = WhereClause;

            HashSet<int> badObjectsIDs = new HashSet<int>();
            progressBar.Initialize(Resources.MESSAGE_PREPARING, 1);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(elementValidationLayerIsBasedOn.ESRIFeatureClass, queryFilter, true))
                foreach (IRow row in cursor.Rows)
                    badObjectsIDs.Add(row.OID);

            // Example with the condition meaning success: matches {1,2} and rows passing the where
            // clause {1,2,3} give bad IDs {3}, so InvalidItemsCount is 1.
            HashSet<int> badItemsId;
            if (ConditionFullfilledMeansError)
            {
                badItemsId = badObjectsIDs;
            }
            else
            {
                badItemsId = new HashSet<int>();
                IQueryFilter elementQueryFilter = GdbUtils.CreateQueryFilter(string.Empty, WhereClause);
                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(elementValidationLayerIsBasedOn.ESRIFeatureClass, elementQueryFilter, true))
                    foreach (IRow row in cursor.Rows)
                        if (!badObjectsIDs.Contains(row.OID))
                            badItemsId.Add(row.OID);
            }
            
            // With no bad items the layer is left untouched: it has no definition expression,
            // renderer or feature class set.
            if (badItemsId.Count > 0)
            {
                // Restricts the layer to the bad object IDs through an object-ID list query.
                string definitionExpression = FogQueryConstructor.NumericFieldInList(elementValidationLayerIsBasedOn.ESRITable.OIDFieldName, badItemsId);
                ((IFeatureLayerDefinition)featureLayer).DefinitionExpression = definitionExpression;
                featureLayer.Renderer = MakeFeatureRenderer();
                featureLayer.FeatureClass = elementValidationLayerIsBasedOn.ESRIFeatureClass;
            }

            progressBar.Step();

            return new LayerValidationResult { AbleToValidate = true, InvalidItemsCount = badItemsId.Count };
        }
        
        /// <summary>
        /// Builds a red symbol that fits the geometry: a dotted line of width 2 for polylines, and
        /// a diagonal cross fill with a solid red outline for polygons.
        /// </summary>
        private IFeatureRenderer MakeFeatureRenderer()
        {
            ISimpleRenderer simpleRenderer = new SimpleRendererClass();
            IColor red = GraphicalUtils.Convert(System.Drawing.Color.Red);
            IColor transparent = GraphicalUtils.CreateColor(0, 0, 0);
            // A transparency of 0 makes this color fully transparent in ArcObjects.
            transparent.Transparency = 0;
            switch (ElementValidationLayerIsBasedOn.GeometryType)
            {
                case GeometryType.Polyline:
                    simpleRenderer.Symbol = GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSDot, 2, red);
                    break;
                case GeometryType.Polygon:
                    ISimpleLineSymbol resultFillLineSymbol = (ISimpleLineSymbol)GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 2, red);
                    simpleRenderer.Symbol = GraphicalUtils.CreateSimpleFillSymbol(esriSimpleFillStyle.esriSFSDiagonalCross, red, resultFillLineSymbol);
                    break;
                // Points and any other geometry type get a size-10 circle marker built from the
                // transparent and red colors.
                default:
                    simpleRenderer.Symbol = GraphicalUtils.CreateSimpleMarkerSymbol(esriSimpleMarkerStyle.esriSMSCircle, 10, transparent, red, 2);
                    break;
            }
            return (IFeatureRenderer)simpleRenderer;
        }
    }

}
