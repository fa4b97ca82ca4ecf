/*
 * Holds an ordered list of legend items whose colors are filled in lazily. Adding items by hand
 * switches off automatic renderer building. The explicit-color overload also marks the colors
 * complete, while the start/end-color overload zeroes the colors and marks the legend invalid. The
 * indexer runs ValidateLegend on its first read after any invalidation. The legend acts as its own
 * default symbol provider unless another one is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.ResultLayers
{
    internal class FogResultLayerLegend : IFOGResultLayerLegend, IFogResultLegendInitialize, IDefaultSymbolProvider
    {
        /// <summary>
        /// Set by AddManualColorRamp(int[]) and used by the class-breaks legend's validation.
        /// </summary>
        protected int[] m_predefinedColors;
        private IDefaultSymbolProvider m_defaultSymbolProvider;

        public FogResultLayerLegend()
        {
            BuildColorRampAutomatically = true;
            BuildRendererAutomatically = true;
            DisplayFieldName = string.Empty;
        }

        /// <summary>
        /// A value of -1 means no gradient endpoint was given; ValidateLegend needs both endpoints
        /// to be zero or more.
        /// </summary>
        protected int m_startColor = -1;
        protected int m_endColor = -1;

        /// <summary>
        /// Labels, values and colors are matched by index, so values and colors need at least as
        /// many entries as labels.
        /// </summary>
        public void AddManualLegendItems(string[] labels, object[] values, int[] colors)
		{
			m_legendInvalid = false;
            for (int i = 0; i < labels.Length; i++)
            {
                AddManualLegendItem(new FOG.Project.Results.ResultLayers.FOGResultLegendItem(labels[i], values[i], colors[i]));
            }
            MarkLegendColorComplete();
        }

        /// <summary>
        /// Creates items with color 0 and passes them to the virtual overload, so subclasses see
        /// these items too.
        /// </summary>
        public void AddManualLegendItems(string[] labels, object[] values, int startColor, int endColor)
        {
            var legendItems = new IFogResultLegendItem[labels.Length];
            for (int i = 0; i < labels.Length; i++)
            {
                legendItems[i] = new FOG.Project.Results.ResultLayers.FOGResultLegendItem(labels[i], values[i], 0);
            }
            AddManualLegendItems(legendItems, startColor, endColor);
        }

        public virtual void AddManualLegendItems(IFogResultLegendItem[] legendItems, int startColor, int endColor)
        {
            m_startColor = startColor;
            m_endColor = endColor;
            for (int i = 0; i < legendItems.Length; i++)
            {
                // The colors are zeroed because ValidateLegend computes them later from the start
                // and end colors.
                legendItems[i].Color = 0;
                AddManualLegendItem(legendItems[i]);
            }
            MarkLegendColorIncomplete();
        }

        /// <summary>
        /// Adding any manual item means the renderer is no longer built automatically.
        /// </summary>
        private void AddManualLegendItem(IFogResultLegendItem legendItem)
        {
            BuildRendererAutomatically = false;
            m_legendItems.Add(legendItem);
        }

        private void MarkLegendColorComplete()
        {
            m_legendInvalid = false;
            BuildColorRampAutomatically = false;
        }

        private void MarkLegendColorIncomplete()
        {
            m_legendInvalid = true;
            BuildColorRampAutomatically = true;
        }

        /// <summary>
        /// Only stores the gradient endpoints and does not invalidate the legend, so existing
        /// colors change only after InvalidateLegend or another call that invalidates it.
        /// </summary>
        public void AddManualColorRamp(int startColor, int endColor)
        {
            m_startColor = startColor;
            m_endColor = endColor;
        }

        public virtual void AddManualColorRamp(int[] colors)
        {
            m_predefinedColors = colors;
        }

        public bool BuildRendererAutomatically { get; set; }

        public bool BuildColorRampAutomatically { get; set; }

        public bool InheritSymbolsFromBaseClass { get; set; }

        public string DisplayFieldName { get; set; }

        /// <summary>
        /// Returns a size-6 circle marker for points and a width-1 solid line for polylines, both
        /// in the given color; any other geometry type gives null.
        /// </summary>
        public ISymbol MakeDefaultSymbol(esriGeometryType geometryType, int color)
        {
            ISymbol result = null;
            switch (geometryType)
            {
                case esriGeometryType.esriGeometryPoint:
                    result = GraphicalUtils.CreateSimpleMarkerSymbol(esriSimpleMarkerStyle.esriSMSCircle, 6, color, color, 0);
                    break;
                case esriGeometryType.esriGeometryPolyline:
                    result = GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 1, color);
                    break;
            }
            return result;
        }

        public ISymbol InheritSymbol(IFeatureLayer baseFeatureLayer)
        {
            // Works on a clone, so the base layer's own symbol is not changed.
            var result = ((IClone)GraphicalUtils.GetDefaultSymbol(baseFeatureLayer)).Clone() as ISymbol;
            if (result is ILayerColorLock)
            {
                (result as ILayerColorLock).set_LayerColorLock(0, false);
            }
            return result;
        }

        /// <summary>
        /// Starts as true, so the first read through the indexer runs ValidateLegend.
        /// </summary>
        protected bool m_legendInvalid = true;

        protected List<IFogResultLegendItem> m_legendItems = new List<IFogResultLegendItem>();

        protected virtual void ValidateLegend()
        {
            if (BuildColorRampAutomatically)
            {
                // For example, three items with both start and end colors set get three colors
                // from a ramp running from start to end.
                if (m_legendInvalid && m_startColor >= 0 && m_endColor >= 0)
                {
                    IColorRamp colorRamp = GraphicalUtils.GetColorRamp(m_legendItems.Count, GraphicalUtils.CreateColor(m_startColor), GraphicalUtils.CreateColor(m_endColor));
                    for (int i = 0; i < m_legendItems.Count; i++)
                    {
                        m_legendItems[i].Color = colorRamp.get_Color(i).RGB;
                    }
                }
                // Cleared even when no gradient was applied. When BuildColorRampAutomatically is
                // false the flag stays set, and every read calls ValidateLegend again.
                m_legendInvalid = false;
            }
        }

        #region IFOGResultLayerLegend Members

        /// <summary>
        /// Counts the items without validating them.
        /// </summary>
        public int LegendItemsCount
        {
            get { return m_legendItems.Count; }
        }

        public IFogResultLegendItem this[int index]
        {
            get
            {
                if (m_legendInvalid)
                {
                    ValidateLegend();
                }
                return m_legendItems[index];
            }
        }

        public void InvalidateLegend()
        {
            m_legendInvalid = true;
        }

        #endregion

        /// <summary>
        /// Falls back to this legend's own MakeDefaultSymbol and InheritSymbol when no provider was
        /// assigned.
        /// </summary>
        public IDefaultSymbolProvider DefaultSymbolProvider
        {
            get
            {
                if (m_defaultSymbolProvider == null)
                {
                    return this;
                }
                return m_defaultSymbolProvider;
            }
            set
            {
                m_defaultSymbolProvider = value;
            }
        }
    }
}
