/*
 * Builds the ArcGIS feature layer for a standard result layer: a layer that was passed in is
 * returned as is, otherwise a new layer is made over the named feature class. The new layer may
 * have a result table joined one-to-one on the facet ID fields and may get a definition query, and
 * it then gets a renderer. The result type picks a unique-value renderer or a class-breaks
 * renderer. Class breaks come from the legend items, or, when the legend builds itself, from
 * quantiles over a histogram from HistogramConstructor. The inherited Structure resolves each
 * feature class and table by name, and Construct runs Validate before any lookup.
 */
using System;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.Results.ResultLayers
{
    public class FogStandardResultLayerConstructor : FogResultLayerConstructor
    {
        /// <summary>
        /// Must be set before Construct is called, because Validate throws without it, even when
        /// the layer would get a unique-value renderer.
        /// </summary>
        public FogHystogramConstructor HistogramConstructor { get; set; }

        /// <summary>
        /// Returns existingLayer unchanged, which may be null, when the feature class is missing
        /// from Structure or when a layer was supplied; only an existing class with no supplied
        /// layer leads to a new layer.
        /// </summary>
        public ILayer Construct(IFogStandardResultLayerInfo standardResultLayer, IFeatureLayer existingLayer)
        {
            Validate();
            //validate every time if the featureclass exists - might've been deleted
            if (Structure[standardResultLayer.FeatureClassName] == null)
                return existingLayer;

            // If the existing layer reference is set then we don't need to create anything
            // (Stand is static layer, created manually.)
            if (existingLayer != null)
                return existingLayer;

            return ConstructNew(standardResultLayer);
        }

        /// <summary>
        /// Relies on the caller having checked that the feature class exists. Returns null when no
        /// layer can be made; otherwise the steps run in order: join, query, renderer.
        /// </summary>
        protected virtual ILayer ConstructNew(IFogStandardResultLayerInfo standardResultLayer)
        {
            var featureClass = Structure[standardResultLayer.FeatureClassName];
            IFogElement table = null;

            // For example, Name "Volume" and Unit "m3" give the title "Volume [m3]".
            string layerTitle = standardResultLayer.Name + " [" + standardResultLayer.Unit + "]";

            // For adding definition query (selecting appropriate objects from featureclass)
            // all the features are needed
            var featureLayer = MakeFeatureLayer(featureClass.InternalName, layerTitle);

            if (featureLayer == null)
                return null;

            // An empty TableName means no join, and the display field is then looked up on the
            // feature class itself.
            if (!string.IsNullOrEmpty(standardResultLayer.TableName))
                table = Structure[standardResultLayer.TableName]; // Frame

            // Field for join - facet class ID for feature class
            string facetIDField = featureClass.Fields.FaceIDField.ESRIName; // Stand id field

            string fieldName;
            // Join table and stand class
            if (table != null)
            {
                // Field for join - facet class ID for table
                string tableFacetIDField = table.Fields.FindESRIName(table.Fields.FaceIDFieldName); // StandId field
                // With a join, the displayed values come from the table, so the display field is
                // looked up in the table's fields.
                fieldName = table.Fields.FindESRIName(standardResultLayer.DisplayFieldName);

                // The join has to come before the renderer step, because both legend loaders cast
                // the layer to IDisplayRelationshipClass to reach the joined table.
                TableJoinUtils.JoinAsOneToOneRelationship(standardResultLayer.Name, featureLayer, table.ESRITable, tableFacetIDField, facetIDField); // Stand id field
            }
            else
            {
                fieldName = featureClass.Fields.FindESRIName(standardResultLayer.DisplayFieldName);
            }

            if (!string.IsNullOrEmpty(standardResultLayer.DefinitionQuery))
                ((IFeatureLayerDefinition)featureLayer).DefinitionExpression = standardResultLayer.DefinitionQuery;

            // Called before any legend item is read to build the renderer below.
            standardResultLayer.Legend.InvalidateLegend();

            // When the display field can't be resolved, the layer is returned with no renderer set
            // here.
            if (!string.IsNullOrEmpty(fieldName))
            {
                if (standardResultLayer.Type == SimulationResultsValueType.UniqueValues)
                    LoadUniqueValuesLegendToLayer(featureLayer, standardResultLayer, fieldName);
                else
                    LoadClassBreaksLegendToLayer(featureLayer, standardResultLayer, fieldName);
            }

            return featureLayer;
        }

        /// <summary>
        /// Adds the histogram check to the base class checks, so a missing constructor fails early
        /// rather than partway through building the renderer.
        /// </summary>
        protected override void Validate()
        {
            base.Validate();

            if (HistogramConstructor == null)
                throw new InvalidOperationException("HistogramConstructor property is null");
        }

        /// <summary>
        /// Looks the class up again by its internal name and returns null when Structure has no
        /// such entry.
        /// </summary>
        private IFeatureLayer MakeFeatureLayer(string featureClassName, string resultLayerName)
        {
            var featureClass = Structure[featureClassName];
            if (featureClass != null)
            {
                return CartoUtils.CreateFeatureLayer(resultLayerName, featureClass.ESRIFeatureClass);
            }
            return null;
        }

        /// <summary>
        /// With a join, the renderer reads its values through the relationship's origin class, the
        /// joined table; without one it reads the feature class. noJoin also tells
        /// GetUniqueValueRenderer whether to qualify the field name.
        /// </summary>
        private void LoadUniqueValuesLegendToLayer(IFeatureLayer featureLayer, IFogStandardResultLayerInfo standardResultLayer, string esriFieldName)
        {
            string featureClassName = standardResultLayer.FeatureClassName;
            bool noJoin = string.IsNullOrEmpty(standardResultLayer.TableName);
            var legend = standardResultLayer.Legend;
            ITable esriTable;
            if (!noJoin)
            {
                esriTable = (ITable)((IDisplayRelationshipClass)featureLayer).RelationshipClass.OriginClass;
            }
            else
            {
                esriTable = (ITable)featureLayer.FeatureClass;
            }

            var geoFeatureLayer = (IGeoFeatureLayer)featureLayer;
            IUniqueValueRenderer uniqueValueRenderer = GetUniqueValueRenderer(esriTable, featureClassName, featureLayer.FeatureClass.ShapeType, esriFieldName, legend, noJoin);

            geoFeatureLayer.Renderer = (IFeatureRenderer)uniqueValueRenderer;
        }

        /// <summary>
        /// With a join, the table used for the histogram is the layer's display feature class,
        /// which is the joined view. The field name is qualified with the origin table's name,
        /// using the workspace's SQL syntax, so it can be told apart in that view.
        /// </summary>
        private void LoadClassBreaksLegendToLayer(IFeatureLayer featureLayer, IFogStandardResultLayerInfo standardResultLayer, string esriFieldName)
        {
            ITable esriTable;
            if (!string.IsNullOrEmpty(standardResultLayer.TableName))
            {
                var esriOriginClass = (ITable)((IDisplayRelationshipClass)featureLayer).RelationshipClass.OriginClass;
                esriTable = (ITable)((IGeoFeatureLayer)featureLayer).DisplayFeatureClass;
                var esriDataSet = (IDataset)esriOriginClass;
                esriFieldName = ((ISQLSyntax)esriDataSet.Workspace).QualifyColumnName(esriDataSet.Name, esriFieldName);
            }
            else
            {
                esriTable = (ITable)featureLayer.FeatureClass;
            }

            var geoFeatureLayer = (IGeoFeatureLayer)featureLayer;
            var parameters = new ClassBreakRendererParameters()
            {
                ResultLayerInfo = standardResultLayer,
                Table = esriTable,
                SymbolizationFieldName = esriFieldName,
                ExistingRenderer = GraphicalUtils.InitializeClassBreaksRendererForFeatureLayer(featureLayer),
                GeometryType = featureLayer.FeatureClass.ShapeType
            };

            var classBreakRenderer = GetClassBreaksRenderer(parameters);

            geoFeatureLayer.Renderer = (IFeatureRenderer)classBreakRenderer;
        }

        /// <summary>
        /// Uses a single field, qualified with the table's dataset name only when a join is
        /// present.
        /// </summary>
        private IUniqueValueRenderer GetUniqueValueRenderer(ITable esriTable, string featureClassName, esriGeometryType classGeometryType, string fieldName, IFOGResultLayerLegend legend, bool noJoin)
        {
            var uniqueValueRenderer = new UniqueValueRenderer();
            uniqueValueRenderer.FieldCount = 1;

            var esriDataSet = (IDataset)esriTable;
            if (!noJoin)
            {
                string qualifiedFieldName = ((ISQLSyntax)esriDataSet.Workspace).QualifyColumnName(esriDataSet.Name, fieldName);
                uniqueValueRenderer.Field[0] = qualifiedFieldName;
            }
            else
            {
                uniqueValueRenderer.Field[0] = fieldName;
            }

            // Create and set default symbol.
            // (Actually original shapefile symbology might work here better. Original ArcMap unique value legends have
            // default symbol like that.)
            uniqueValueRenderer.DefaultSymbol = legend.DefaultSymbolProvider.MakeDefaultSymbol(classGeometryType, 0);
            // Values that match no legend item are not drawn, because the default symbol is
            // switched off.
            uniqueValueRenderer.UseDefaultSymbol = false;

            // Create legend items using legend parameters
            for (int i = 0; i < legend.LegendItemsCount; i++)
            {
                // Each legend item gets its own symbol, colored from the legend and sized from the
                // item.
                ISymbol resultLayerSymbol = GetColoredSymbol(Structure[featureClassName].ESRIFeatureLayer, legend, classGeometryType, legend[i]);
                ApplyLegendItemSizeToSymbol(legend[i], resultLayerSymbol);

                // The item's value as a string is the key used for the symbol and label that
                // follow.
                string value = legend[i].Value.ToString();
                uniqueValueRenderer.AddValue(value, string.Empty, resultLayerSymbol);
                uniqueValueRenderer.Label[value] = legend[i].Label;
                uniqueValueRenderer.Symbol[value] = resultLayerSymbol;
            }

            uniqueValueRenderer.ColorScheme = "Custom";
            // Marks the field as a string field, which matches the string keys added above.
            uniqueValueRenderer.FieldType[0] = true;

            return uniqueValueRenderer;
        }

        /// <summary>
        /// Each class i runs from breaks[i] to breaks[i + 1], so the array holds one more entry
        /// than there are classes.
        /// </summary>
        private IClassBreaksRenderer GetClassBreaksRenderer(ClassBreakRendererParameters rendererParameters)
        {
            var featureClassName = rendererParameters.ResultLayerInfo.FeatureClassName;
            var legend = rendererParameters.ResultLayerInfo.Legend;

            IClassBreaksRenderer classBreakRenderer = rendererParameters.GetOrCreatedCompatibleRenderer();

            double[] breaks;
            int breaksAmount;

            // If legend is supposed to be created automaticaly create breaks with classifing algorythms
            if (legend.BuildRendererAutomatically)
            {
                // The class count is then read back from the generated array rather than taken
                // from the requested amount.
                breaksAmount = ((IFOGClassBreaksResultLayerLegend)legend).ClassBreaksAmount;
                object uniqueValues;
                object countsOfValues;
                HistogramConstructor.GetHistogram(rendererParameters.CreateHystogramParameters(), out uniqueValues, out countsOfValues);
                if (uniqueValues == null)
                    throw new Exception("No values found");
                breaks = GenerateQuantileClassBreaks(uniqueValues, countsOfValues, breaksAmount);
                breaksAmount = breaks.Length - 1;
            }
            else
            {
                // Otherwise use legend items for breaks
                breaksAmount = legend.LegendItemsCount;
                // Each legend value is the lower bound of its class, and the last class has no
                // upper limit. For example, items 0, 10 and 20 give breaks [0, 10, 20, MaxValue],
                // which makes three classes.
                breaks = new double[breaksAmount + 1];
                for (int i = 0; i < legend.LegendItemsCount; i++)
                {
                    breaks[i] = Convert.ToDouble(legend[i].Value);
                }
                breaks[breaksAmount] = double.MaxValue;
            }

            // A renderer field is always set, and a fixed placeholder name stands in when no field
            // name is given.
            classBreakRenderer.Field = !string.IsNullOrEmpty(rendererParameters.SymbolizationFieldName) ? rendererParameters.SymbolizationFieldName : "Unknown field";
            classBreakRenderer.BreakCount = breaksAmount;
            // The lowest lower bound; each set_Break in the loop below stores an upper bound.
            classBreakRenderer.MinimumBreak = breaks[0];

            var uiProperties = (IClassBreaksUIProperties)classBreakRenderer;
            uiProperties.ColorRamp = "Custom";

            // Automatic labels show both bounds rounded to three decimals in the current culture,
            // so 0 and 12.3456 become "0 - 12.346". Manual labels come from the legend items.
            for (int i = 0; i < breaksAmount; i++)
            {
                classBreakRenderer.set_Break(i, breaks[i + 1]);
                if (legend.BuildRendererAutomatically)
                {
                    classBreakRenderer.set_Label(i, breaks[i].ToString("0.###", CultureInfo.CurrentCulture) + " - " + breaks[i + 1].ToString("0.###", CultureInfo.CurrentCulture));
                }
                else
                {
                    classBreakRenderer.set_Label(i, legend[i].Label);
                }

                // Setting low break seems to be unneccessary, but then ArcMap messes up with the break labels (all breaks have same label)
                uiProperties.set_LowBreak(i, breaks[i]);

                // The symbol is taken from legend[i] in both modes, so the legend needs an item
                // for every class, including automatically generated ones.
                var symbol = GetColoredSymbol(Structure[featureClassName].ESRIFeatureLayer, legend, rendererParameters.GeometryType, legend[i]);
                ApplyLegendItemSizeToSymbol(legend[i], symbol);
                classBreakRenderer.set_Symbol(i, symbol);
            }
            return classBreakRenderer;
        }

        /// <summary>
        /// Bundles what the class-breaks renderer and its histogram need, so one existing renderer
        /// is shared by both.
        /// </summary>
        private class ClassBreakRendererParameters
        {
            public IFogStandardResultLayerInfo ResultLayerInfo { get; set; }
            public ITable Table { get; set; }
            public string SymbolizationFieldName { get; set; }
            public IClassBreaksRenderer ExistingRenderer { get; set; }
            public esriGeometryType GeometryType { get; set; }

            /// <summary>
            /// Reuses the renderer already on the layer when there is one.
            /// </summary>
            public IClassBreaksRenderer GetOrCreatedCompatibleRenderer()
            {
                if (ExistingRenderer != null)
                {
                    return ExistingRenderer;
                }
                return new ClassBreaksRenderer();
            }

            /// <summary>
            /// The histogram samples the same table and field that the renderer symbolizes.
            /// Sampling is null unless the existing renderer implements IDataSampling.
            /// </summary>
            public FogHystogramConstructorParameters CreateHystogramParameters()
            {
                return new FogHystogramConstructorParameters()
                {
                    ResultLayerInfo = ResultLayerInfo,
                    Table = Table,
                    RealFieldName = SymbolizationFieldName,
                    Sampling = ExistingRenderer as IDataSampling
                };
            }
        }
    }
}
