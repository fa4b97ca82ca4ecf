/*
 * Structure-centred exporter that records every item it inserts or updates, keyed by ID. After the
 * base export it hands that collection to a parent updater created by the subclass, which rereads
 * those rows and assigns their parent data. The updater's messages are copied into this exporter's
 * log, and the collection is cleared after each run.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using Evdania.Business.Framework;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal abstract class He7PureStuctureExporter<T> : He7StructureCenteredExporter<T> where T : BusinessEntity
    {
        /// <summary>
        /// Keyed by ID, so a later row with the same ID replaces the earlier entry.
        /// </summary>
        private readonly Dictionary<string, T> m_changedEntries = new Dictionary<string, T>();

        protected He7PureStuctureExporter(IFogProject project)
            : base(project)
        {
        }

        protected override void DoExport(IHe7NativeObjectModel model)
        {
            base.DoExport(model);

            IHe7NativeParentUpdaterForExport<T> parentUpdater = CreateParentUpdater(model);
            // The updater shares this exporter's progress dialog, and Initialize runs before
            // Update.
            parentUpdater.ProgressDialog = ProgressDialog;
            parentUpdater.Initialize();
            IFogSimpleMessages parentUpdateMessages = parentUpdater.Update(m_changedEntries);
            // Cleared so that the next export starts with no entries left over from this one.
            m_changedEntries.Clear();
            foreach (string message in parentUpdateMessages)
            {
                Logger.Add(message);
            }
        }

        protected abstract IHe7NativeParentUpdaterForExport<T> CreateParentUpdater(IHe7NativeObjectModel model);

        protected abstract bool HasConcurrentItemOfSameId(string id);

        protected sealed override bool CanInsert(string id)
        {
            // In Update mode an ID is also inserted when a concurrent item with the same ID
            // exists, even though the base rule refuses inserts in that mode.
            return base.CanInsert(id) ||
                   (ExportMode == He7NativeImportExportMode.Update && HasConcurrentItemOfSameId(id));
        }

        protected sealed override T InsertMainItem(IHe7NativeObjectModel model, IRowBuffer row, string id)
        {
            T item = base.InsertMainItem(model, row, id);
            m_changedEntries[id] = item;
            return item;
        }

        protected sealed override T UpdateMainItem(IHe7NativeObjectModel model, IRowBuffer row, string id)
        {
            T item = base.UpdateMainItem(model, row, id);
            m_changedEntries[id] = item;
            return item;
        }

        public override int EstimateProgressStepsRequired()
        {
            // Doubles the base estimate, for example 50 becomes 100, to cover the updater's second
            // pass, which steps once per reread row.
            return 2*base.EstimateProgressStepsRequired();
        }
    }
}
