/*
 * Unique-values legend that uses the base legend's behavior unchanged and only keeps a reference
 * to its owning result layer.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ExportImport.ResultLayers
{
    internal class FOGUniqueValuesResultLayerLegend : FogResultLayerLegend
    {
        protected IFogResultLayerInfo m_parent;

        public FOGUniqueValuesResultLayerLegend(IFogResultLayerInfo parentLayer)
        {
            m_parent = parentLayer;
        }
    }
}
