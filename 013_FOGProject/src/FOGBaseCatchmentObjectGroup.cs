/*
 * Base for catchment object groups: after a delete, it passes the deleted names to the project's
 * catchment structure, then runs the inherited group handling.
 */
using FOG.Interfaces;
using FOG.Project.Objects;

using ESRI.ArcGIS.Geodatabase;
using System.Windows;

namespace FOG.Project
{
    public abstract class FOGBaseCatchmentObjectGroup : FogObjectGroup
    {
        protected override void OnAfterDelete(FOG.Interfaces.IFogGroupObjectNamesList objectNamesToDelete)
        {
            try
            {
                // The catchment structure is notified before the base handler runs.
                m_project.Structure.Catchment.OnAfterCatchmentsDeleted(objectNamesToDelete);
                base.OnAfterDelete(objectNamesToDelete);
            }
            catch
            {
            }
        }
    }
}
