using FOG.Interfaces;

namespace FOG.Project.Objects.RunoffSource
{
    public abstract class FogRunoffSourceAreaObjectGroup : FogObjectGroup
    {
        /// <summary>
        /// After delete function, it runs after the assignment of the fog object has been deleted.
        /// </summary>
        /// <param name="objectNamesToDelete">List of object names to delete</param>
        protected override void OnAfterDelete(IFogGroupObjectNamesList objectNamesToDelete)
        {
            // Any exception from the catchment update or the base handler is swallowed, so a
            // delete never fails here; if the catchment call throws, the base OnAfterDelete is
            // skipped.
            try
            {
                // Catchments are told first, then the base handler runs.
                m_project.Structure.Catchment.OnAfterCatchmentsDeleted(objectNamesToDelete);

                base.OnAfterDelete(objectNamesToDelete);
            }
            catch { }
        }
    }
}
