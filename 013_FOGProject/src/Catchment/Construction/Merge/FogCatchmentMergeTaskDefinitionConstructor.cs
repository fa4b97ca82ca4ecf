/*
 * Fills the kept component's parameters: features of any area type other than the definition's
 * target instance are ignored, and only the feature whose OID equals ComponentToKeep's has all its
 * attributes collected as that component's parameters.
 */
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessor;

namespace FOG.Project.Catchment.Construction.Merge
{
    public class FogCatchmentMergeTaskDefinitionConstructor : FogAreaMergeTaskDefinitionConstructor
    {
        protected override void AppendParametersFromFeature(IFogRunoffSourceAreaType areaType, IFeature feature)
        {
            if (!ReferenceEquals(areaType, Definition.TargetAreaType))
            {
                return;
            }
            // let the key feature return the valuedict
            if (feature.OID == Definition.ComponentToKeep.Name.OID)
            {
                Definition.ComponentToKeep.Parameters = CollectAllAttributesAsAreaParameters(areaType, (IFeatureBuffer)feature);
            }
        }
    }
}
