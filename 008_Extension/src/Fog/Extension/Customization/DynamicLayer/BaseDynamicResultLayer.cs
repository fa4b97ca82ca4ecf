/*
 * Draws a map layer whose features are styled by values that change with a time step. Draw queries
 * the source feature class for features in the visible extent and asks the subclass, through
 * TryGetCurrentValue, for each feature's value at CurrentDataTimeStep. It maps each value to a
 * symbol through DynamicValueBasedRenderer, then draws the geometries grouped by symbol. Setting
 * the feature class, id field, direction field or direction flag re-runs ValidateLayer and then
 * Initialize: the first decides whether Draw does anything, the second refreshes the cached id
 * field index. Draw also records the map's spatial reference, and Extent later projects into it.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace Fog.Extension.Customization.DynamicLayer
{
    public abstract class BaseDynamicResultLayer : BaseCustomLayer, IDynamicResultLayer, IDirectionResultLayer, IDynamicLayerStatistics, ILegendInfo
    {
        private IFeatureClass m_shapeFeatureClass;
        private string m_idFieldName;
        /// <summary>
        /// Position of IdField in SourceFeatureClass, set by Initialize; Draw reads every feature's
        /// id through it, so it is only meaningful once both the feature class and the id field are
        /// set.
        /// </summary>
        private int m_idFieldIndex;
        private bool m_showDirection;
        private string m_logicalDirectionFieldName;
        private IDisplay m_display;
        /// <summary>
        /// Taken from the display on each Draw; until the first Draw it is null and Extent returns
        /// the extent unprojected.
        /// </summary>
        private ISpatialReference m_mapSpatialReference;
        private bool m_useAbsoluteResults;
        private ILegendGroup m_symbologyLegendGroup;

        /// <summary>
        /// Supplies a feature's value for the given time step; returning false makes Draw skip that
        /// feature entirely.
        /// </summary>
        protected abstract bool TryGetCurrentValue(string id, long currentTimeStep, out object value);
        /// <summary>
        /// Implementations fill two parallel arrays, where frequencies[i] counts how often
        /// values[i] occurs.
        /// </summary>
        public abstract void CalculateFrequencies(out double[] values, out long[] frequencies);

        protected BaseDynamicResultLayer()
        {
            try
            {
                m_layerName = "Dynamic Result Layer";
                m_layerDescription = "Dynamic Result Layer";
                m_isLayerCached = true;
                // Starts invalid, so Draw does nothing until ValidateLayer finds the required
                // inputs.
                m_isLayerValid = false;
                SymbolsAreGraduated = true;
            }
            catch (Exception Ex)
            {
                System.Diagnostics.Trace.WriteLine(Ex.Message);
            }
        }

        public override void Draw(esriDrawPhase drawPhase, IDisplay display, ITrackCancel trackCancel)
        {
            // Only the geography phase draws. Other phases return at once, as do a null display
            // and a layer that is invalid or hidden.
            if (drawPhase != esriDrawPhase.esriDPGeography)
            {
                return;
            }
            if (display == null)
            {
                return;
            }
            if (!m_isLayerValid || !m_visible)
            {
                return;
            }
            Dictionary<ISymbol, List<IGeometry>> features = new Dictionary<ISymbol, List<IGeometry>>();
            m_display = display;
            m_mapSpatialReference = m_display.DisplayTransformation.SpatialReference;
            IEnvelope env = display.DisplayTransformation.FittedBounds;
            // The fitted bounds are copied before projecting, so the projection toward the feature
            // class works on a copy and not on the display's own bounds object.
            env = GeometryUtils.CreateCopy(env);
            GeometryUtils.Project(env, m_shapeFeatureClass);
            IQueryFilter spatialFilter = GdbUtils.CreateSpatialFilter(
                FOGCursor.MakeFieldsList(m_shapeFeatureClass.OIDFieldName, m_shapeFeatureClass.ShapeFieldName, m_idFieldName), string.Empty, env,
                m_shapeFeatureClass.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);
            // The direction field is only added to the query when directions are shown, which
            // keeps the fetched fields to what is used.
            if (m_showDirection)
            {
                spatialFilter.AddField(m_logicalDirectionFieldName);
            }
            using (FOGCursor cur = FOGCursor.MakeSearchCursor(m_shapeFeatureClass, spatialFilter, true))
            {
                foreach (IFeature f in cur.Features)
                {
                    // The id field is read as text; each feature's id is the key passed to the
                    // subclass and to the pipe direction lookup.
                    string id = (string)GdbUtils.GetRowValue(f, m_idFieldIndex);
                    if (!TryGetCurrentValue(id, CurrentDataTimeStep, out object value))
                    {
                        continue;
                    }
                    ISymbol symbol = GetSymbolByValue(value, id);
                    if (symbol == null)
                    {
                        continue;
                    }
                    // Features whose symbols are the same object share one list, so SetSymbol runs
                    // once per symbol below and not once per feature.
                    if (!features.TryGetValue(symbol, out List<IGeometry> geoms))
                    {
                        geoms = new List<IGeometry>();
                        features.Add(symbol, geoms);
                    }
                    // ShapeCopy gives a geometry that can be projected into the map's reference
                    // without altering the stored feature shape; a null shape is skipped.
                    IGeometry geom = f.ShapeCopy;
                    if (geom != null)
                    {
                        if (m_mapSpatialReference != null)
                        {
                            GeometryUtils.Project(geom, m_mapSpatialReference);
                        }
                        geoms.Add(geom);
                    }
                }
            }
            foreach (KeyValuePair<ISymbol, List<IGeometry>> kvp in features)
            {
                display.SetSymbol(kvp.Key);
                for (int i = 0; i < kvp.Value.Count; i++)
                {
                    // Each draw call has its own try block, so one failing geometry is traced and
                    // the rest are still drawn.
                    try
                    {
                        // Only points and polylines are drawn; geometries of any other type are
                        // collected but passed over here.
                        if (kvp.Value[i] is IPoint)
                        {
                            display.DrawPoint(kvp.Value[i]);
                        }
                        else if (kvp.Value[i] is IPolyline)
                        {
                            display.DrawPolyline(kvp.Value[i]);
                        }
                    }
                    catch (Exception Ex)
                    {
                        System.Diagnostics.Trace.WriteLine(Ex.ToString());
                    }
                }
            }
        }

        public override IEnvelope Extent
        {
            get
            {
                // Creates an empty envelope when none is set, and projects into the map's
                // reference once Draw has recorded one.
                if (m_extent == null)
                {
                    m_extent = new EnvelopeClass();
                }
                if (m_mapSpatialReference != null)
                {
                    return GeometryUtils.Project(m_extent, m_mapSpatialReference);
                }
                return m_extent;
            }
        }

        public string LogicalDirectionField
        {
            get { return m_logicalDirectionFieldName; }
            set
            {
                m_logicalDirectionFieldName = value;
                // Each of these setters re-runs ValidateLayer and Initialize, so a change of input
                // at once affects whether Draw runs and which id field index it uses.
                ValidateLayer(); Initialize();
            }
        }

        public bool ShowDirection
        {
            get { return m_showDirection; }
            set
            {
                m_showDirection = value;
                ValidateLayer(); Initialize();
            }
        }

        public IValueOrientedRenderer DynamicValueBasedRenderer { get; set; }

        public IFeatureClass SourceFeatureClass
        {
            get => m_shapeFeatureClass;
            set
            {
                m_shapeFeatureClass = value;
                if (m_shapeFeatureClass != null)
                {
                    m_spatialRef = ((IGeoDataset)m_shapeFeatureClass).SpatialReference;
                    GdbUtils.UpdateFeatureClassExtent(m_shapeFeatureClass);
                    m_extent = ((IGeoDataset)m_shapeFeatureClass).Extent;
                    m_extent = (m_extent == null) ? new EnvelopeClass() : GeometryUtils.CreateCopy(m_extent);
                }
                ValidateLayer();
                Initialize();
            }
        }
        public IFOGDynamicResultLayerInfo LayerInfo { get; set; }

        public string IdField
        {
            get { return m_idFieldName; }
            set
            {
                m_idFieldName = value;
                ValidateLayer(); Initialize();
            }
        }

        public IValueRepresentationConverter ValueConverter { get; set; }

        public bool TreatResultsAsAbsolute
        {
            get { return m_useAbsoluteResults; }
            // Unlike the other settings, this one does not revalidate; it is read on each symbol
            // lookup and by the subclasses' frequency calculation.
            set { m_useAbsoluteResults = value; }
        }

        public long CurrentDataTimeStep { get; set; }

        public ILegendGroup SymbolizationLegendGroup
        {
            set { m_symbologyLegendGroup = value; }
        }
        public IFogPipeDirections PipeDirections { private get; set; }

        protected virtual void ValidateLayer()
        {
            // Valid only with a feature class and an id field, plus a direction field when
            // ShowDirection is on. Subclasses narrow this further with their own data checks.
            m_isLayerValid = SourceFeatureClass != null &&
                             !string.IsNullOrEmpty(IdField) &&
                             (!ShowDirection || !string.IsNullOrEmpty(LogicalDirectionField));
        }

        private void Initialize()
        {
            // Uses the same conditions as ValidateLayer, so the id field index is only looked up
            // when the base inputs are complete; otherwise the earlier index stays.
            if ((SourceFeatureClass != null) && !string.IsNullOrEmpty(IdField))
            {
                if (!ShowDirection || !string.IsNullOrEmpty(LogicalDirectionField))
                {
                    m_idFieldIndex = SourceFeatureClass.FindField(IdField);
                }
            }
        }

        private ISymbol GetSymbolByValue(object value, string id)
        {
            // With no renderer, every feature gets a null symbol and Draw skips it.
            if (DynamicValueBasedRenderer == null)
            {
                return null;
            }
            // This branch handles direction: it runs when results are absolute, or when the
            // feature has a known pipe direction and the renderer can draw line direction.
            if (TreatResultsAsAbsolute
                || ((PipeDirections != null)
                && PipeDirections.HasPipeDirection(id)
                && DynamicValueBasedRenderer is IValueLineDirectionRenderer))
            {
                bool orientation = (PipeDirections == null) || PipeDirections.IsOrientedAlongGeometry(id);
                double DynamicValue = FogValuesConverter.ToDouble(value, double.MinValue);
                // The sign of the value flips the stored orientation. For example, with value -2
                // and a pipe oriented along its geometry (true), true == (-2 > 0) gives false. A
                // value that converts to double.MinValue keeps the stored orientation.
                bool orientationValue = (DynamicValue == double.MinValue) ? orientation
                    : orientation == DynamicValue > 0;
                // For absolute results with a numeric value, the renderer gets the magnitude, so
                // -2 is looked up as 2 with orientation false. Otherwise it gets the raw value.
                return (DynamicValue != double.MinValue && TreatResultsAsAbsolute)
                    ? DynamicValueBasedRenderer.GetSymbol(Math.Abs(DynamicValue), orientationValue)
                    : DynamicValueBasedRenderer.GetSymbol(value, orientationValue);
            }
            // Without direction handling, the orientation is always passed as true.
            return DynamicValueBasedRenderer.GetSymbol(value, true);
        }

        #region ILegendInfo Members

        public int LegendGroupCount => 1;

        public ILegendItem LegendItem => null;

        public bool SymbolsAreGraduated { get; set; }

        /// <summary>
        /// Index 0 returns the assigned legend group, or a new empty one when none is set; any
        /// other index returns null, matching LegendGroupCount of 1.
        /// </summary>
        public ILegendGroup get_LegendGroup(int index)
        {
            if (index == 0)
            {
                if (m_symbologyLegendGroup == null)
                {
                    return new LegendGroupClass();
                }
                return m_symbologyLegendGroup;
            }
            return null;
        }

        #endregion
    }
}
