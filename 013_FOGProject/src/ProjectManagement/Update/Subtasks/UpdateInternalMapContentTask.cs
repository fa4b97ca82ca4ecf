/*
 * Map-content update that works on the running application's focus map instead of opening one, and
 * saves through the application's SaveDocument; Context must be set first.
 */
using ESRI.ArcGIS.Carto;
using FOG.Common;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    class UpdateInternalMapContentTask : UpdateMapContentTask
    {
        public ApplicationContext Context{ get; set; }

        protected override IMap OpenMap(IFogProjectWorkspaceName workspaceName)
        {
            return Context.FocusMap;
        }

        protected override void SaveMap()
        {
            Context.Application.SaveDocument(null);
        }
    }
}
