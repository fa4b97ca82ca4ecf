/*
 * Gathers the state of one split operation: one split context per affected area type, the
 * splitting geometry and the set of catchment OIDs that may take part. The first context added for
 * an area type is kept and later ones for the same type are ignored.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.Catchment.Split
{
    public class AllCatchmentsSplitContexts
    {
        private readonly Dictionary<IFogRunoffSourceAreaType, SplitCatchmentContext> m_contextsByAreaType  = new Dictionary<IFogRunoffSourceAreaType, SplitCatchmentContext>();

        public AllCatchmentsSplitContexts()
        {
            PotentiallyInvolvedCatchmentOids = new PotentiallyInvolvedSplitCatchmentOids();
        }

        public void AddContext(SplitCatchmentContext context)
        {
            if (!m_contextsByAreaType.ContainsKey(context.AreaType))
            {
                m_contextsByAreaType[context.AreaType] = context;
            }
        }

        /// <summary>
        /// Returns null when no context was added for the area type.
        /// </summary>
        public SplitCatchmentContext GetContext(IFogRunoffSourceAreaType areaType)
        {
            SplitCatchmentContext context = null;
            m_contextsByAreaType.TryGetValue(areaType, out context);
            return context;
        }

        /// <summary>
        /// Live view of the dictionary keys, so contexts added later also appear.
        /// </summary>
        public IEnumerable<IFogRunoffSourceAreaType> AreaTypesAffected
        {
            get
            {
                return m_contextsByAreaType.Keys;
            }
        }

        public IPolycurve SplittingGeometry { get; set; }

        public PotentiallyInvolvedSplitCatchmentOids PotentiallyInvolvedCatchmentOids { get; private set; }

    }
}
