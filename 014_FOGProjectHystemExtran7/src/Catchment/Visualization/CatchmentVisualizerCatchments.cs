/*
 * Visualizes a group from the features of the structure element named by ElementName. It sums
 * their areas and sealed areas under the group's filter, unions their polygons with the same
 * filter, and hands both results to the base class as one layer. A null filter, returned when the
 * group type is All, covers every feature.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.GroupFiltering;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Catchment.Visualization
{
    internal abstract class CatchmentVisualizerCatchments : CatchmentVisualizer
    {
        protected CatchmentVisualizerCatchments(IFogStructure structure, IWorkspace outputWorkspace) : base(structure, outputWorkspace)
        {
        }

        protected abstract string ElementName { get; }

        /// <summary>
        /// group must not be null, since its Name labels the group layer.
        /// </summary>
        public override void Visualize(IHe7GroupFilter group, string metaGroupName, int postfix)
        {
            IFogElement element = m_structure[ElementName];
            IQueryFilter filter = CreateQueryFilter(element, group);
            CatchmentStatistics statistics = GetCatchmentStatistics(element, filter);
            IGeometry geometry = GeometryUtils.MakePolygonUnion(element.ESRIFeatureClass, filter);
            ShowResultsAsLayer(geometry, statistics, metaGroupName, group.Name, postfix);
        }

        private CatchmentStatistics GetCatchmentStatistics(IFogElement element, IQueryFilter filter)
        {
            double totalArea = 0;
            double sealedArea = 0;
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element, filter, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    // Features whose shape has no area are left out of both totals.
                    IArea area = feature.Shape as IArea;
                    if (area != null)
                    {
                        totalArea += area.Area;
                        if (HasSealingDegree)
                        {
                            // Multiplication binds before ??, so a null field value gives a degree
                            // of 0. A value of 40 on an area of 200 adds 80 to the sealed area.
                            double degree = 0.01 * element.GetNullableRowValue<double>(feature, "SealingDegree") ?? 0;
                            sealedArea += degree * area.Area;
                        }
                    }
                }
            }

            // With areas of 200 at 40 and 300 with no value, the total is 500, the sealed area 80
            // and the stored degree 16. A zero total area leaves the degree at 0.
            double sealingDegree = 0;
            if (totalArea > 0)
            {
                sealingDegree = sealedArea / totalArea;
            }

            return new CatchmentStatistics
                   {
                       SealedArea = sealedArea,
                       SealingDegree = sealingDegree * 100,
                       TotalArea = totalArea
                   };
        }
    }
}
