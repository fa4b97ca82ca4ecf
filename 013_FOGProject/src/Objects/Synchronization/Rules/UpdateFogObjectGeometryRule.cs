using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects.Synchronization.Rules
{
    /// <summary>
    /// Updates fog object geometry
    /// </summary>
    internal class UpdateFogObjectGeometryRule : FogDatasetRowUpdateRule
    {
        public override bool IsApplicableTo(IRowBuffer row, IFogElement element)
        {
            // check if fogobjectgroup is not null and shape was changed
            if (element.FogObjectGroup == null || element.ESRIFeatureClass == null)
                return false;

            // A row that does not implement IFeatureChanges is not treated as a shape change.
            IFeatureChanges changes = row as IFeatureChanges;
            return changes != null && changes.ShapeChanged;
        }

        public override void Apply(IRowBuffer row, IFogElement element)
        {
            IFogObjectGroup fogGroup = element.FogObjectGroup;
            IFeature feature = (IFeature)row;
            IFogObject fogObject = fogGroup.FindObjectAmongAlreadyRequested(feature.OID);
            if (fogObject != null)
            {
                // A copy is assigned so the fog object does not share the geometry instance of the
                // feature.
                fogObject.Geometry = GeometryUtils.CreateCopy(feature.Shape);
            }
        }
    }
}
