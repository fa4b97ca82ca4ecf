/*
 * Configures the catchment visualizer for sanitary catchments. It reads the SanitaryCatchment
 * element, writes numbered SanitaryCatchment output classes, and stores only the total area.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Catchment.Visualization
{
    internal class CatchmentVisualizerSanitaryCatchments : CatchmentVisualizerCatchments
    {
        public CatchmentVisualizerSanitaryCatchments(IFogStructure structure, IWorkspace outputWorkspace) : base(structure, outputWorkspace)
        {
        }

        protected override string OutputFeatureClassName
        {
            get { return "SanitaryCatchment"; }
        }

        protected override string FeatureLayerName
        {
            get { return Resources.DRY_WEATHER_CATCHMENT; }
        }

        protected override string[] AdditionalFields
        {
            // No additional fields are requested for the group query.
            get { return new string[] { }; }
        }

        protected override bool HasSealingDegree
        {
            // False skips both the per-feature sealing lookup and the sealing fields in the result
            // class.
            get { return false; }
        }

        protected override int Color
        {
            // The result is drawn with a light orange fill (255, 178, 102).
            get { return GraphicalUtils.GetRGBColor(255, 178, 102); }
        }

        protected override string ElementName
        {
            get { return "SanitaryCatchment"; }
        }
    }
}
