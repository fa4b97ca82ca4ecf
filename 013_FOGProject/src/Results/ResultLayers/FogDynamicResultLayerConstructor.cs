/*
 * Builds a dynamic result layer for a feature class of the structure and attaches a value-based
 * renderer and legend group to it. Construct resolves the class by name, creates a live-link or
 * preset-data layer through the application's extension environment, copies settings from the
 * layer info, lets subclasses add data, syncs the current time step and pipe directions from the
 * simulation, then builds either a unique-value or a class-breaks renderer from the legend. Class
 * breaks come either from the legend items or from quantiles of the layer's own value frequencies.
 * An existing layer passed in is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

using FOG.Common;
using FOG.Project.Customization;
using FOG.Interfaces;
using Fog.Application;

namespace FOG.Project.Results.ResultLayers
{
    /// <summary>
    /// This class builds dynamic layer
    /// </summary>
    public class FogDynamicResultLayerConstructor : FogResultLayerConstructor
    {
        /// <summary>
        /// Build new result layer based on <paramref name="dynamicResultLayerInfo"/>
        /// </summary>
        /// <param name="dynamicResultLayerInfo"></param>
        /// <returns></returns>
        public ILayer Construct(IFOGDynamicResultLayerInfo dynamicResultLayerInfo, IDynamicResultLayer existingLayer)
        {
            // Throws when Structure is unset, since every lookup below goes through it.
            Validate();
            IFogElement baseClass = Structure[dynamicResultLayerInfo.FeatureClassName];
            // An unknown feature class name ends here, and the caller gets back whatever layer it
            // passed in, possibly null.
            if (baseClass == null)
                return existingLayer as ILayer;

            // For a name of Pressure and a unit of m this gives "Pressure [m]", which becomes the
            // map layer name.
            string resultLayerFullname = $"{dynamicResultLayerInfo.Name} [{dynamicResultLayerInfo.Unit}]"; //producing full name of result layer
            // Only a new layer is built and symbolized; a non-null existingLayer skips all setup
            // and is returned as is.
            if (existingLayer == null)
            {
                #region Duplicating layer
                // Passes the element's InternalName, which MakeDynamicLayer looks up again in
                // Structure; it returns null if that lookup fails.
                existingLayer = MakeDynamicLayer(baseClass.InternalName, resultLayerFullname, dynamicResultLayerInfo.IsLiveLinkValues);
                if (existingLayer != null)
                {
                    existingLayer.LayerInfo = dynamicResultLayerInfo;
                    existingLayer.TreatResultsAsAbsolute = dynamicResultLayerInfo.UseAbsoluteValues;
                    
                    // Only live-link layers get the InitLiveLinkLayer hook, which is empty in this
                    // class and can be overridden.
                    if (existingLayer is ILiveLinkDynamicResultLayer)
                        InitLiveLinkLayer((ILiveLinkDynamicResultLayer)existingLayer);
                }
                #endregion

                if (existingLayer != null)
                {
                    // Runs before the renderer is built, so automatic class breaks computed from
                    // the layer's frequencies see any data a subclass adds here.
                    AddDynamicDataToResultLayer(existingLayer);
                    // The time step is synced only when a simulation exists and its result manager
                    // has a current result set.
                    if (Structure.Simulation != null && Structure.Simulation.ResultManager.Current != null)
                        existingLayer.CurrentDataTimeStep = Structure.Simulation.ResultManager.SimulationTimer.CurrentTimeStep;

                    dynamicResultLayerInfo.Legend.InvalidateLegend();

                    ////////////////////////////////
                    ////// PIPE DIRECTIONS /////////

                    if (Structure.Simulation != null)
                        existingLayer.PipeDirections = Structure.Simulation.ResultManager.PipeDirections;

                    // Unique-value legends are used only for UniqueValues; every other
                    // result type falls back to class breaks.
                    ILegendGroup layerGroup;
                    if (dynamicResultLayerInfo.Type == SimulationResultsValueType.UniqueValues)
                        layerGroup = LoadValueBasedUniqueValuesLegendToLayer(existingLayer, dynamicResultLayerInfo.FeatureClassName, dynamicResultLayerInfo.Legend);
                    else
                        layerGroup = LoadValueBasedClassBreaksLegendToLayer(existingLayer, dynamicResultLayerInfo.FeatureClassName, dynamicResultLayerInfo.Legend);

                    // The group heading shows the dynamic value name, not the layer's full name
                    // with its unit.
                    layerGroup.Heading = dynamicResultLayerInfo.DynamicValueName;

                    existingLayer.SymbolizationLegendGroup = layerGroup;
                }
            }            

            return existingLayer as ILayer;
        }

        /// <summary>
        /// Returns null when the feature class is not in Structure; otherwise the layer reads
        /// features from the element's ESRI feature class, uses the field mapped to the face ID
        /// field as its id field, and takes resultLayerName as its display name.
        /// </summary>
        private IDynamicResultLayer MakeDynamicLayer(string featureClassName, string resultLayerName, bool isLiveLink)
        {
            IDynamicResultLayer result = null;
            // A new application object is created through the factory on every call; only its
            // extension environment is used here.
            IFogApplication app = (new FogApplicationFactory()).CreateApplication();

            IFogElement baseCls = Structure[featureClassName];
            if (baseCls != null)
            {
                if(isLiveLink)
                    result = app.ExtensionEnvironment.CreateDynamicLiveLinkResultLayer();
                else
                    result = app.ExtensionEnvironment.CreateDynamicPresetDataResultLayer();

                result.SourceFeatureClass = baseCls.ESRIFeatureClass;
                result.IdField = baseCls.Fields.FindESRIName(baseCls.Fields.FaceIDFieldName);
                ((ILayer)result).Name = resultLayerName;
            }

            return result;
        }

        /// <summary>
        /// Load legend for <paramref name="resultLayer"/> by legend item collection of legend
        /// </summary>
        /// <param name="resultLayer">Result layer</param>
        /// <param name="legend">Result layer legend representation</param>
        private ILegendGroup LoadValueBasedClassBreaksLegendToLayer(IDynamicResultLayer resultLayer, string fogFeatureClassName, IFOGResultLayerLegend legend)
        {
            // Boundaries hold classBreaksCount + 1 edges; interval i runs from boundaries[i] to
            // boundaries[i + 1] and takes legend item i's color, size and, in manual mode, its
            // label.
            IValueClassBreaksRenderer renderer = new ValueBasedClassBreaksRenderer();
            esriGeometryType classGeometryType = resultLayer.SourceFeatureClass.ShapeType;
            double[] boundaries;
            int classBreaksCount;
            bool dontUseFirstBreak = false;
            // Automatic mode derives edges from quantiles of the layer's value frequencies and
            // casts the legend to the class-breaks legend type to read the wanted class count.
            if (legend.BuildRendererAutomatically)
            {
                double[] values;
                long[] frequencies;
                this.CalculateFrequences(resultLayer, out values, out frequencies);
                classBreaksCount = ((IFOGClassBreaksResultLayerLegend)legend).ClassBreaksAmount;
                boundaries = this.GenerateQuantileClassBreaks(values, frequencies, classBreaksCount);

                //prevent identic tips
                Array.Sort<double>(boundaries);
                // Fewer edges than requested means classes were merged. Unless exactly two
                // identical edges remain, an extra edge one below the lowest is prepended and the
                // first interval is labeled by its upper edge only. Example: edges 2, 5, 9 for
                // three wanted classes become 1, 2, 5, 9, giving three classes, the first labeled
                // 2.
                if (boundaries.Length < classBreaksCount + 1)
                {
                    if (boundaries.Length != 2 || boundaries[0] != boundaries[1])
                    {
                        var modifiedWhole = new List<double>(boundaries);
                        modifiedWhole.Insert(0, modifiedWhole[0] - 1d);
                        boundaries = modifiedWhole.ToArray();
                        dontUseFirstBreak = true;
                    }
                    classBreaksCount = boundaries.Length - 1;
                }
            }
            else
            {
                // Manual mode takes lower edges from the legend item values, which must convert to
                // double, and sets the top edge to double.MaxValue so the last class is open
                // above; values 0, 10, 20 give 0 to 10, 10 to 20 and 20 to MaxValue.
                classBreaksCount = legend.LegendItemsCount;
                boundaries = new double[classBreaksCount + 1];
                for (int i = 0; i < legend.LegendItemsCount; i++)
                {
                    boundaries[i] = Convert.ToDouble(legend[i].Value);
                }
                boundaries[classBreaksCount] = double.MaxValue;
            }   

            // Legend items are read by index up to classBreaksCount, so in automatic mode the
            // legend must hold at least that many items.
            for (int i = 0; i < classBreaksCount; i++)
            {                
                ISymbol symbol = this.GetColoredSymbol(Structure[fogFeatureClassName].ESRIFeatureLayer, legend, classGeometryType, legend[i]);
                ApplyLegendItemSizeToSymbol(legend[i], symbol);

                string interval;
                if (legend.BuildRendererAutomatically)
                {
                    if (i == 0 & dontUseFirstBreak)
                    {
                        interval = boundaries[i + 1].ToString("0.###", System.Globalization.CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        // Edges are printed with at most three decimals in the current culture, so
                        // 2.34567 and 5 give the label "2.346 - 5".
                        interval = boundaries[i].ToString("0.###", System.Globalization.CultureInfo.CurrentCulture)
                        + " - " + boundaries[i + 1].ToString("0.###", System.Globalization.CultureInfo.CurrentCulture);
                    }
                }
                else
                {
                    interval = legend[i].Label;                    
                }
                renderer.AddInterval(boundaries[i], boundaries[i + 1], symbol, interval);
            }

            ILegendGroup result = renderer.MakeLegendGroup();

            // The renderer is stored on the layer while the legend group built from it is returned
            // for Construct to attach.
            resultLayer.DynamicValueBasedRenderer = renderer;

            return result;
        }

        /// <summary>
        /// Virtual so a subclass can supply values and frequencies another way; the default
        /// requires the layer to implement IDynamicLayerStatistics.
        /// </summary>
        protected virtual void CalculateFrequences(IDynamicResultLayer resultLayer, out double[] values, out long[] frequencies)
        {
            ((IDynamicLayerStatistics)resultLayer).CalculateFrequencies(out values, out frequencies);
        }

        /// <summary>
        /// Load legend for <paramref name="resultLayer"/> by legend item collection of legend
        /// </summary>
        /// <param name="resultLayer">Result layer</param>
        /// <param name="legend">Result layer legend representation</param>
        /// <returns></returns>
        private ILegendGroup LoadValueBasedUniqueValuesLegendToLayer(IDynamicResultLayer resultLayer, string fogFeatureClassName, IFOGResultLayerLegend legend)
        {
            //GET LAYER
            IValueUniqueValueRenderer renderer = new ValueBasedUniqueValueRenderer();
            esriGeometryType classGeometryType = resultLayer.SourceFeatureClass.ShapeType;
            // The renderer's default symbol is made with color 0; the per-item symbols below carry
            // each item's own color.
            renderer.DefaultSymbol = legend.DefaultSymbolProvider.MakeDefaultSymbol(classGeometryType, 0);

            for (int i = 0; i < legend.LegendItemsCount; i++)
            {
                //GET SYMBOL
                ISymbol correspondindSymbol = this.GetColoredSymbol(Structure[fogFeatureClassName].ESRIFeatureLayer, legend, classGeometryType, legend[i]);
                ApplyLegendItemSizeToSymbol(legend[i], correspondindSymbol);
                // Item values are turned into strings with ToString before they are registered; a
                // null item value throws a NullReferenceException here.
                string correspondingValue = legend[i].Value.ToString();
                renderer.AddCorrespondence(correspondingValue, correspondindSymbol, legend[i].Label);
            }

            ILegendGroup result = renderer.MakeLegendGroup();

            resultLayer.DynamicValueBasedRenderer = renderer;

            return result;
        }

        /// <summary>
        /// Called once from Construct on a newly made live-link layer, before any data is added.
        /// </summary>
        protected virtual void InitLiveLinkLayer(ILiveLinkDynamicResultLayer liveLinkLayer)
        {

        }

        /// <summary>
        /// Add modeling data to <paramref name="dynamicResultLayer"/>
        /// </summary>
        /// <param name="dynamicResultLayer"></param>
        public virtual void AddDynamicDataToResultLayer(IDynamicResultLayer dynamicResultLayer)
        {
        }

    }
}
