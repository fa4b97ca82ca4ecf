/*
 * Extends a template name with a spatial index size that is computed lazily from the main spatial
 * reference and can be overridden through a setter.
 */
using System;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    /// <summary>
    /// This class provides generic identification for FOG project templates.
    /// </summary>
    public class FogProjectNewTemplateName : FogProjectTemplateName, IFogProjectNewTemplateName
    {
        private float m_recommendedSpatialIndexSize;

        public FogProjectNewTemplateName(ProjectTypes projectType, System.Globalization.CultureInfo language, ISpatialReference spatialReference) : base(projectType, language, spatialReference)
        {
        }

        public FogProjectNewTemplateName(IFogProjectTemplateName prototype) : base(prototype)
        {
        }

        /// <summary>
        /// This property encapsulates the optimal spatial index size for a given template.
        /// </summary>
        public float RecommendedSpatialIndexSize
        {
            get
            {
                // A stored value of zero counts as unset, so the first read asks GeometryUtils for
                // a grid size. Assigning 0 through the setter restores this behaviour. A null
                // spatial reference yields 0, which is recomputed on every read.
                if (Math.Abs(m_recommendedSpatialIndexSize) < float.Epsilon)
                {
                    m_recommendedSpatialIndexSize = MainSpatialReference != null
                        ? GeometryUtils.GetRecommendedGridSize(MainSpatialReference)
                        : 0;
                }

                return m_recommendedSpatialIndexSize;
            }
            set { m_recommendedSpatialIndexSize = value; }
        }
    }
}
