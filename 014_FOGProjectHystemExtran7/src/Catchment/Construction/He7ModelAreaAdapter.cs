/*
 * Scales the ModelArea value of Building, Road, Green and Water areas in proportion to shape area
 * when a shape is split or cut. The constructor looks up the ModelArea and ModelAreaEnabled field
 * indexes on the type's element. AdaptParameters writes a split piece's share into construction
 * parameters, and AdaptFeatureBufferForSideCutCatchment rescales a feature buffer for a new
 * geometry. Other element types, a false or null ModelAreaEnabled, and a reference area below the
 * minimum all leave values unchanged.
 */
namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    using System.Collections.Generic;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Interfaces;

    class He7ModelAreaAdapter
    {
        /// <summary>
        /// A reference area below this value is never used as a divisor.
        /// </summary>
        const double MINIMUM_AREA_FOR_DIVISION = 0.000000001;
        private IFogRunoffSourceAreaType m_areaType;
        readonly int m_modelAreaFieldIndex;
        readonly int m_modelAreaEnabledFieldIndex;

        private readonly HashSet<string> m_geometricElementNames = new HashSet<string>
        {
            "Building",
            "Road",
            "Green",
            "Water"
        };

        public He7ModelAreaAdapter(IFogRunoffSourceAreaType areaType)
        {
            m_areaType = areaType;
            m_modelAreaFieldIndex = m_areaType.Element.Fields.FindESRIIndex("ModelArea");
            m_modelAreaEnabledFieldIndex = m_areaType.Element.Fields.FindESRIIndex("ModelAreaEnabled");
        }

        /// <summary>
        /// Returns the set itself, so the splitter checks element names against the same instance.
        /// </summary>
        public HashSet<string> GeometricAreasWithModelArea
        {
            get
            {
                return m_geometricElementNames;
            }
        }

        /// <summary>
        /// ModelArea is scaled by the piece's share of the parent area and written at the cached
        /// ModelArea index. A parent area of 200, ModelArea 50 and a piece of 80 give 80 * 50 / 200
        /// = 20. A missing ModelArea gives 0.
        /// </summary>
        public void AdaptParameters(
                                   IFogAreaConstructionParameters parameters,
            IFogRow parentRow,
            IGeometry partShape)
        {
            if (!m_geometricElementNames.Contains(m_areaType.Element.InternalName))
            {
                return;
            }
            // apply model area

            bool enabled = parentRow.GetNullableRowValue<bool>("ModelAreaEnabled") ?? false;
            if (enabled)
            {
                double parentArea;
                parentArea = ((IArea)parentRow.Shape).Area;
                if (parentArea < MINIMUM_AREA_FOR_DIVISION)
                {
                    return;
                }
                double modelAreaPart = parentRow.GetNullableRowValue<double>("ModelArea") ?? 0;

                modelAreaPart = modelAreaPart / parentArea;

                double partArea = ((IArea)partShape).Area * modelAreaPart;
                parameters.CustomValues[m_modelAreaFieldIndex] = partArea;
            }

        }

        /// <summary>
        /// Applies the same ratio in place to the buffer: an old area of 100, a new area of 40 and
        /// ModelArea 30 give 40 / 100 * 30 = 12. Missing values are read as false and 0.
        /// </summary>
        public void AdaptFeatureBufferForSideCutCatchment(IFeature featureBuffer, IGeometry newGeometry)
        {
            if (!m_geometricElementNames.Contains(m_areaType.Element.InternalName))
            {
                return;
            }
            bool enabled = FogValuesConverter.ToBoolean(featureBuffer.get_Value(m_modelAreaEnabledFieldIndex), false);
            if (enabled)
            {
                double oldArea = ((IArea)featureBuffer.Shape).Area;
                if (oldArea < MINIMUM_AREA_FOR_DIVISION)
                {
                    return;
                }
                double newArea = ((IArea)newGeometry).Area;
                double modelAreaValue = FogValuesConverter.ToDouble(featureBuffer.get_Value(m_modelAreaFieldIndex), 0d);
                modelAreaValue = (newArea / oldArea) * modelAreaValue;
                featureBuffer.set_Value(m_modelAreaFieldIndex, modelAreaValue);
            }
        }
    }
}
