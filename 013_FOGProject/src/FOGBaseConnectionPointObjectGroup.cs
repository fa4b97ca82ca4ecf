using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project
{
    /// <summary>
    /// Object group of connection points: after points are deleted, the catchment structure drops
    /// what depended on them before the base cleanup runs.
    /// </summary>
    public abstract class FOGBaseConnectionPointObjectGroup : FogObjectGroup
    {
        protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            // As for catchments, a failure of the follow-up is discarded and skips the base
            // cleanup.
            try
            {
                m_project.Structure.Catchment.OnAfterConnectionPointsDeleted(objectNamesToDelete);
                base.OnAfterDelete(objectNamesToDelete);
            }
            catch
            {
            }
        }
    }
}
