/*
 * Rereads the geodatabase rows for a set of exported entities, selected by their trimmed IDs, and
 * passes each row together with its entity to the subclass's Assign. The subclass must set
 * ExportedElement and the caller must set ProgressDialog before Update is called, because both are
 * used without null checks.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using FOG.Project.Structure;
using Evdania.Business.Framework;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal abstract class He7ParentUpdaterForExport<T> : IHe7NativeParentUpdaterForExport<T> where T : BusinessEntity
    {
        protected IFogStructure Structure { get; private set; }
        protected IFogElement ExportedElement { get; set; }

        protected He7ParentUpdaterForExport(IFogStructure structure)
        {
            Structure = structure;
        }

        public IFogProgressBar ProgressDialog { get; set; }

        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Keys of the dictionary are the entity IDs, and they select which rows are read.
        /// </summary>
        public IFogSimpleMessages Update(IDictionary<string, T> structuresByName)
        {
            FogSimpleMessages result = new FogSimpleMessages();
            // An empty dictionary returns at once, so no query is built with an empty IN list.
            if (structuresByName.Count == 0)
            {
                return result;
            }
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(ExportedElement.ESRITable, CreateMainSearchFilter(structuresByName.Keys), true))
            {
                int indexOfIDField = ExportedElement.Fields.IDField.ESRIIndex;
                foreach (IRow row in cursor.Rows)
                {
                    string name = (string)row.GetRowValue(indexOfIDField);
                    // Trimmed the same way as the exporter's IDs, so that a stored "A  " matches
                    // the dictionary key "A".
                    name = name?.TrimEnd(null) ?? string.Empty;
                    // The query filter limits rows to the dictionary keys, so each trimmed ID is
                    // expected to be a key.
                    T entity = structuresByName[name];
                    Assign(entity, row);
                    // Stepped once per reread row.
                    ProgressDialog.Step();
                }
            }
            return result;
        }

        private IQueryFilter CreateMainSearchFilter(IEnumerable<string> ids)
        {
            // For example, IDs A and B with ID field NAME produce "NAME IS NOT NULL AND (NAME IN
            // (<list>))", where <list> is built from A and B.
            string joinedIds = FOGCursor.CreateCommaSeparatedList(ids, true);
            return GdbUtils.CreateQueryFilter(string.Empty, string.Format("{0} IS NOT NULL AND ({0} IN ({1}))", ExportedElement.Fields.IDField.ESRIName, joinedIds));
        }

        protected abstract void Assign(T entity, IRowBuffer row);
    }
}
