/*
 * Keeps ClassBreaksAmount legend items, five by default, and colors them when the base indexer
 * finds the legend invalid. A manual color array or a manual item list resets the break count to
 * its length. ValidateLegend then either builds fresh items or recolors the existing ones, using a
 * gradient ramp, the standard ramp or predefined colors.
 */
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.ResultLayers
{
    internal class FOGClassBreaksResultLayerLegend : FogResultLayerLegend, IFOGClassBreaksResultLayerLegend
    {
        protected IFogResultLayerInfo m_parent;

        public FOGClassBreaksResultLayerLegend(IFogResultLayerInfo parentLayer)
        {
            m_parent = parentLayer;
            ClassBreaksAmount = 5;
        }

        public int ClassBreaksAmount { get; set; }

        public override void AddManualColorRamp(int[] colors)
        {
            base.AddManualColorRamp(colors);
            // Keeps the break count in step with the supplied colors, so 3 colors give 3 breaks.
            ClassBreaksAmount = colors.Length;
        }

        public override void AddManualLegendItems(IFogResultLegendItem[] legendItems, int startColor, int endColor)
        {
            base.AddManualLegendItems(legendItems, startColor, endColor);
            // The base overload taking labels plus a start and end color also ends up here,
            // because it calls this virtual method; the overload taking explicit colors does not.
            ClassBreaksAmount = legendItems.Length;
        }

        public ITableHistogram Hystogram
        {
            set
            {
            }
        }

        protected override void ValidateLegend()
        {
            // The colors were given explicitly, so the items are kept as they are.
            if (!BuildColorRampAutomatically)
            {
                m_legendInvalid = false;
                return;
            }

            if (m_predefinedColors == null)
            {
                IColorRamp colorRamp;
                // Start and end colors stay at -1 unless they are set, so a gradient is used only
                // when both were supplied.
                if (m_startColor >= 0 && m_endColor >= 0)
                {
                    colorRamp = GraphicalUtils.GetColorRamp(ClassBreaksAmount, GraphicalUtils.CreateColor(m_startColor), GraphicalUtils.CreateColor(m_endColor));
                }
                else
                {
                    colorRamp = GraphicalUtils.GetFogStandardColorRamp(ClassBreaksAmount);
                }
                // The items are rebuilt with empty labels and null values when the renderer is
                // built automatically or there are too few items to recolor.
                if (BuildRendererAutomatically || m_legendItems.Count < ClassBreaksAmount)
                {
                    m_legendItems.Clear();
                    for (int i = 0; i < ClassBreaksAmount; i++)
                    {
                        m_legendItems.Add(new FOG.Project.Results.ResultLayers.FOGResultLegendItem(string.Empty, null, colorRamp.get_Color(i).RGB));
                    }
                }
                else
                {
                    // Only the first ClassBreaksAmount items are recolored; with 5 breaks and 7
                    // items, items 5 and 6 keep their colors.
                    for (int i = 0; i < ClassBreaksAmount; i++)
                    {
                        m_legendItems[i].Color = colorRamp.get_Color(i).RGB;
                    }
                }
            }
            else
            {
                if (BuildRendererAutomatically)
                {
                    m_legendItems.Clear();
                    for (int i = 0; i < ClassBreaksAmount; i++)
                    {
                        if (i < m_predefinedColors.Length)
                        {
                            m_legendItems.Add(new FOG.Project.Results.ResultLayers.FOGResultLegendItem(string.Empty, null, m_predefinedColors[i]));
                        }
                        else
                        {
                            // Breaks beyond the predefined colors repeat the last one, so 3 colors
                            // and 5 breaks give c0, c1, c2, c2, c2.
                            m_legendItems.Add(new FOG.Project.Results.ResultLayers.FOGResultLegendItem(string.Empty, null, m_predefinedColors[m_predefinedColors.Length - 1]));
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < ClassBreaksAmount; i++)
                    {
                        if (i < m_predefinedColors.Length)
                        {
                            m_legendItems[i].Color = m_predefinedColors[i];
                        }
                        else
                        {
                            m_legendItems[i].Color = m_predefinedColors[m_predefinedColors.Length - 1];
                        }
                    }
                }
            }

            m_legendInvalid = false;
        }
    }
}
