/*
 * Collects the choices for a new project: the target directory from the base class, the project
 * type, and two spatial references. Their factory codes are derived from the references, or -1
 * when a reference is unset. SetDefaultSpatialReferenceDomains applies the default domain to both
 * references.
 */
using System.IO;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ProjectManagement
{
    internal class FogProjectRepositoryName
    {
        public DirectoryInfo NewProjectDir { get; set; }
    }

    internal class FogNewProjectParameters : FogProjectRepositoryName
    {
        public FogNewProjectParameters()
        {
            // Unknown until the caller picks a type.
            this.ProjectType = ProjectTypes.Unknown;
        }

        public int SpatialReferenceCode
        {
            get
            {
                // -1 means no spatial reference is set.
                if (this.SpatialReference == null)
                {
                    return -1;
                }

                return this.SpatialReference.FactoryCode;
            }
        }

        public ISpatialReference SpatialReference { get; set; }

        public int DistanceSpatialReferenceCode
        {
            get
            {
                if (this.DistanceSpatialReference == null)
                {
                    return -1;
                }

                return this.DistanceSpatialReference.FactoryCode;
            }
        }

        public ISpatialReference DistanceSpatialReference { get; set; }

        public ProjectTypes ProjectType { get; set; }

        public float SetDefaultSpatialReferenceDomains()
        {
            float xyTollerance;
            // The second call overwrites xyTollerance, so the returned tolerance is the one
            // reported for SpatialReference, not for DistanceSpatialReference.
            GeometryUtils.SetDefaultDomain(this.DistanceSpatialReference, out xyTollerance);

            GeometryUtils.SetDefaultDomain(this.SpatialReference, out xyTollerance);

            return xyTollerance;
        }
    }
}
