/*
 * Fills the merge definition's parameters only from the component to keep, and only when the
 * feature is of the target area type with that component's OID; other features add nothing.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.Catchment.Construction.Merge;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    public class He7AreaMergeDefinitionConstructor : FogAreaMergeTaskDefinitionConstructor
    {
        protected override void AppendParametersFromFeature(IFogRunoffSourceAreaType areaType, IFeature feature)
        {
            if ((areaType == Definition.TargetAreaType) && (feature.OID == Definition.ComponentToKeep.Name.OID))
            {
                Definition.ComponentToKeep.Parameters = CollectAllAttributesAsAreaParameters(areaType, feature);
            }
        }
    }
}
