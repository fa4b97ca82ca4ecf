/*
 * Describes one input to an intersection: its feature class, a display name for messages, the
 * extent of interest and an optional selection of object IDs. It checks its own state and builds a
 * query filter that limits the input to the selected IDs.
 */
using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Quick.Intersections
{
    public class QuickIntersectionFeatureClass
    {
        public QuickIntersectionFeatureClass(IFeatureClass featureClass, string publicName, IEnvelope extent)
        {
            if (featureClass == null) throw new ArgumentNullException("featureClass");
            if (publicName == null) throw new ArgumentNullException("publicName");
            if (extent == null) throw new ArgumentNullException("extent");
                
            FeatureClass = featureClass;
            PublicName = publicName;
            Extent = extent;
        }

        /// <summary>
        /// The class and name come from the element; if either is missing, Validate reports it.
        /// </summary>
        public QuickIntersectionFeatureClass(IFogElement element, IEnvelope extent)
        {
            if (element == null) throw new ArgumentNullException("element");
            if (extent == null) throw new ArgumentNullException("extent");
            FeatureClass = element.ESRIFeatureClass;
            PublicName = element.DisplayName;
            Extent = extent;
        }

        public IFeatureClass FeatureClass { get; private set; }
        public string PublicName { get; private set; }
        public int[] SelectedOids { get; set; }
        public IEnvelope Extent { get; set; }

        public void Validate()
        {
            if (FeatureClass == null) 
                throw new InvalidOperationException("FeatureClass is null");

            // An empty name fails here too, even though the constructors only reject null.
            if (String.IsNullOrEmpty(PublicName)) 
                throw new InvalidOperationException("PublicName is null");

            if (Extent == null) 
                throw new InvalidOperationException("Extent is null");
        }

        public IQueryFilter CreateFilter()
        {
            // A null selection means no filter, so the whole class takes part. Otherwise the where
            // clause restricts the class to the selected object IDs.
            if (SelectedOids == null) return null;

            return GdbUtils.CreateQueryFilter(
                    String.Empty, 
                    FogQueryConstructor.OidInList((ITable)FeatureClass, SelectedOids));
        }
    }
}
