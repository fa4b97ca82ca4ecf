/*
 * Registers ids for deletion per element name, then DeleteAll removes every matching row from each
 * element's feature class through an update cursor. Every RegisterForDelete call must come before
 * DeleteAll. The registered ids are not cleared afterwards, so a second DeleteAll queries the same
 * ids again.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.ExportImport
{
    public sealed class FogPostponedDeletingTask : IFogPostponedDeletingTask
    {
        private readonly FogNamedHashsets<string> m_entitiesToDelete = new FogNamedHashsets<string>();

        public void RegisterForDelete(string element, string id)
        {
            m_entitiesToDelete.AddItem(element, id);
        }

        public void DeleteAll(IFogStructure structure)
        {
            foreach (string elementName in m_entitiesToDelete.Names)
            {
                IFogElement element = structure[elementName];
                var ids = m_entitiesToDelete[elementName];
                // An element with no registered ids is skipped, so no empty IN list is ever built.
                if (ids.Any())
                {
                    string ids_list = FOGCursor.CreateCommaSeparatedList(ids, true);
                    // The filter keeps only rows whose ID field value is in the registered list.
                    IQueryFilter idFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Format("{0} IN ({1})", element.Fields.IDField.ESRIName, ids_list));
                    using (FOGCursor cur = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, idFilter))
                    {
                        foreach (IRow row in cur.Rows)
                        {
                            // Each row the cursor yields is deleted while the cursor stands on it.
                            cur.DeleteCurrent();
                        }
                    }
                }
            }
        }
    }
}
