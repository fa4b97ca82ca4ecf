/*
 * Supplies the shared steps for turning one group's catchments into a map layer: building the
 * group's query filter, writing a result feature class and placing it in the map's layer tree.
 * Subclasses supply the output class name, layer name, extra query fields, whether sealing values
 * are stored, and the fill colour. They also implement Visualize, which calls CreateQueryFilter
 * and then ShowResultsAsLayer. The result class holds a single polygon feature carrying the
 * statistics. Layers go under the network's temporary group layer, then an optional meta group
 * layer, then a layer named after the group, and each level is created when absent.
 */
using System;
using System.Collections.Generic;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Catchment.Visualization
{
    internal abstract class CatchmentVisualizer
    {
        /// <summary>
        /// Totals for one group. The catchment subclass fills SealingDegree as a percentage of
        /// TotalArea.
        /// </summary>
        protected class CatchmentStatistics
        {
            public double TotalArea { get; set; }
            public double SealedArea { get; set; }
            public double SealingDegree { get; set; }
        }

        protected readonly IFogStructure m_structure;
        protected readonly IWorkspace m_outputWorkspace;
        private readonly ApplicationContext m_appContext;

        /// <summary>
        /// Joined with the postfix passed to Visualize to name the output feature class.
        /// </summary>
        protected abstract string OutputFeatureClassName { get; }
        protected abstract string FeatureLayerName { get; }
        protected abstract string[] AdditionalFields { get; }
        /// <summary>
        /// When false, the result class gets only the total area field, and sealed area and degree
        /// are not written.
        /// </summary>
        protected abstract bool HasSealingDegree { get; }
        protected abstract int Color { get; }

        protected CatchmentVisualizer(IFogStructure structure, IWorkspace outputWorkspace)
        {
            m_structure = structure;
            m_outputWorkspace = outputWorkspace;
            m_appContext = new ApplicationContext(structure.Application);
        }

        /// <summary>
        /// postfix tells apart the output feature classes of several groups written to the same
        /// workspace.
        /// </summary>
        public abstract void Visualize(IHe7GroupFilter group, string metaGroupName, int postfix);
        
        /// <summary>
        /// Returns null when there is no group or its type is All; callers then pass that
        /// null filter on to the search and the union.
        /// </summary>
        protected IQueryFilter CreateQueryFilter(IFogElement element, IHe7GenericGroupFilter group)
        {
            IQueryFilter filter = null;
            if (group != null && group.Type != EGroupFilterType.All)
            {
                filter = He7GroupQueryHelper.MakeGroupQueryFilter(
                    element, group, false,
                    FogQueryConstructor.MakeFieldsList(element, true, true, AdditionalFields));
            }

            return filter;
        }

        /// <summary>
        /// The feature class is written first and then added to the map, so the layer shows the
        /// newly written data.
        /// </summary>
        protected void ShowResultsAsLayer(IGeometry geometry, CatchmentStatistics statistics, string metaGroupName, string groupName, int postfix)
        {
            IFeatureClass featureClass = CreateResultFeatureClass(geometry, statistics, postfix);
            LoadTemporaryLayer(featureClass, metaGroupName, groupName);
        }

        private IFeatureClass CreateResultFeatureClass(IGeometry geometry, CatchmentStatistics statistics, int postfix)
        {
            List<IField> fields = new List<IField>();
            // The total area field is always present. The two sealing fields are added only when
            // HasSealingDegree is true.
            fields.Add(GdbUtils.CreateField("Gesamtflaeche", Resources.ALIAS_TOTAL_AREA, esriFieldType.esriFieldTypeDouble, 8, 0, true));

            if (HasSealingDegree)
            {
                fields.Add(GdbUtils.CreateField("BefestigteFlaeche", Resources.ALIAS_SEALED_AREA, esriFieldType.esriFieldTypeDouble, 8, 0, true));
                fields.Add(GdbUtils.CreateField("Befestigungsgrad", Resources.ALIAS_SEALING_DEGREE, esriFieldType.esriFieldTypeDouble, 8, 0, true));
            }

            // For example, OutputFeatureClassName "SanitaryCatchment" with postfix 2 yields
            // "SanitaryCatchment2".
            string featureClassName = OutputFeatureClassName + postfix.ToString();
            // The class takes the spatial reference of the union geometry it will store.
            IFeatureClass featureClass = GdbUtils.CreateFeatureClass(m_outputWorkspace, featureClassName, esriGeometryType.esriGeometryPolygon, geometry.SpatialReference, fields);

            // Without the sealing fields, FindField returns -1 for the last two names. Those
            // indexes are only used inside the HasSealingDegree branch.
            int geometryIndex = featureClass.FindField("Gesamtflaeche");
            int sealedIndex = featureClass.FindField("BefestigteFlaeche");
            int degreeIndex = featureClass.FindField("Befestigungsgrad");

            // Exactly one feature, holding the whole group's geometry, is inserted.
            using(FOGCursor cursor = FOGCursor.MakeInsertCursor(featureClass, true))
            {
                IFeatureBuffer featureBuffer = featureClass.CreateFeatureBuffer();
                featureBuffer.Shape = geometry;
                GdbUtils.SetRowValue(featureBuffer, geometryIndex, statistics.TotalArea);
                if (HasSealingDegree)
                {
                    GdbUtils.SetRowValue(featureBuffer, sealedIndex, statistics.SealedArea);
                    GdbUtils.SetRowValue(featureBuffer, degreeIndex, statistics.SealingDegree);
                }

                cursor.InsertFeature(featureBuffer);
            }

            return featureClass;
        }

        private void LoadTemporaryLayer(IFeatureClass featureClass, string metaGroupName, string groupName)
        {
            // The temporary group layer is looked up by name. If it is missing, it is created and
            // inserted at the top of the map.
            string layersetName = m_structure.Network.TemporaryGroupLayer;
            IGroupLayer network = m_appContext.DefaultMapContext.FindGroupLayer(layersetName);
            if (network == null)
            {
                network = CartoUtils.CreateGroupLayer(layersetName, true, true);
                ((IMapLayers)m_appContext.DefaultMapContext.Map).InsertLayer(network, false, 0);
            }

            ICompositeLayer networkComposite = (ICompositeLayer)network;

            IGroupLayer finalMetaGroup;
            if (metaGroupName != null)
            {
                IGroupLayer metaGroup = null;
                // Only direct children are searched, and when several group layers share the name,
                // the last one wins.
                for (int i = 0; i < networkComposite.Count; i++)
                {
                    ILayer layer = networkComposite.Layer[i];
                    IGroupLayer group = layer as IGroupLayer;
                    if (group != null && layer.Name == metaGroupName)
                    {
                        metaGroup = group;
                    }
                }

                if (metaGroup == null)
                {
                    metaGroup = CartoUtils.CreateGroupLayer(metaGroupName, true, true);
                    network.Add(metaGroup);
                }
                finalMetaGroup = metaGroup;
            }
            else
            {
                // Without a meta group, the group layer goes straight under the temporary group
                // layer.
                finalMetaGroup = network;
            }

            ICompositeLayer metaGroupComposite = (ICompositeLayer)finalMetaGroup;

            IGroupLayer finalGroup = null;
            for (int i = 0; i < metaGroupComposite.Count; i++)
            {
                ILayer layer = metaGroupComposite.Layer[i];
                IGroupLayer group = layer as IGroupLayer;
                if (group != null && layer.Name == groupName)
                {
                    finalGroup = group;
                }
            }

            if (finalGroup == null)
            {
                finalGroup = CartoUtils.CreateGroupLayer(groupName, true, true);
                finalMetaGroup.Add(finalGroup);
            }

            ICompositeLayer compositeLayer = (ICompositeLayer)finalGroup;
            // A feature layer already carrying this visualizer's layer name is removed so the new
            // result takes its place in the group.
            for (int i = 0; i < compositeLayer.Count; i++)
            {
                ILayer layer = compositeLayer.Layer[i];
                if (layer is IFeatureLayer && layer.Name == FeatureLayerName)
                {
                    finalGroup.Delete(layer);
                }
            }

            IFeatureLayer resultLayer = CartoUtils.CreateFeatureLayer(FeatureLayerName, featureClass);
            ISimpleRenderer renderer = new SimpleRendererClass();
            // Solid fill in the subclass colour, with a solid outline of width 1 and colour value
            // 0.
            renderer.Symbol = GraphicalUtils.CreateSimpleFillSymbol(esriSimpleFillStyle.esriSFSSolid, Color, GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSSolid, 1d, 0));
            ((IGeoFeatureLayer)resultLayer).Renderer = (IFeatureRenderer)renderer;

            finalGroup.Add(resultLayer);
        }
    }
}
