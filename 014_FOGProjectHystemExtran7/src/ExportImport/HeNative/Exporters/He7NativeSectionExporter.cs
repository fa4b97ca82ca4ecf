/*
 * Base class for section exporters. Export creates a fresh message logger, requires a unique-ID
 * collector set through SetUniqueIdCollector, runs the subclass's DoExport and returns the
 * messages logged during that run. The constructor defaults to NewOrReplace mode and a dummy
 * progress bar, so an export can run without a real dialog attached.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.ExportImport;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal abstract class He7NativeSectionExporter : IHe7NativeSectionExporter, IHe7SectionConverter
    {
        protected He7NativeSectionExporter(IFogProject project)
        {
            Structure = project.Structure;
            ExportMode = He7NativeImportExportMode.NewOrReplace;
            ProgressDialog = new DummyProgressBar();
        }

        protected IFogStructure Structure { get; private set; }

        protected ISimpleMessageLogger Logger { get; private set; }

        public IFogSimpleMessages Export(IHe7NativeObjectModel model)
        {
            // A new logger is created on every call, so each Export returns only the messages from
            // its own run.
            Logger = new SimpleMessageLogger();
            // The collector is checked before DoExport runs. If SetUniqueIdCollector was never
            // called, the export fails here instead of inside the row loop.
            if (UniqueIdCollector == null)
            {
                throw new InvalidOperationException("UniqueIdCollector is not specified");
            }
            DoExport(model);
            return Logger.Messages;
        }

        protected abstract void DoExport(IHe7NativeObjectModel model);

        public void SetUniqueIdCollector(IFogUniqueIdCollector uniqueIdCollector)
        {
            UniqueIdCollector = uniqueIdCollector;
        }
        protected IFogUniqueIdCollector UniqueIdCollector { get; private set; }

        public IHeConvertSectionOptions Options { get; set; }
        public IHe7SpecialExportOptions SpecialExportOptions { get; set; }
        public He7NativeImportExportMode ExportMode { get; set; }

        public abstract void SetFilterPool(IQueryFilterPool pool);

        public virtual string Name { get; protected set; }

        /// <summary>
        /// By default a section reports no progress steps; subclasses that step the dialog override
        /// this.
        /// </summary>
        public virtual int EstimateProgressStepsRequired()
        {
            return 0;
        }

        public IFogProgressBar ProgressDialog { get; set; }
    }
}
