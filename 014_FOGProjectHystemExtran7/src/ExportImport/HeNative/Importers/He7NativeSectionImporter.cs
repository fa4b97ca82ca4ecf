/*
 * Base for the HE native section importers. It holds the target structure, the import context and
 * a message logger. Each Import call creates a new logger and stores the given list of modified
 * object IDs, or null. It then runs the subclass's DoImport and returns the messages logged during
 * that call. The mode flags and pass-through properties read Context, so Context must be set
 * before any of them is used. ClearTablesForReplaceMode clears tables only in NewOrReplace mode.
 */
using System;
using System.Collections.Generic;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using Evdania.ProgramManagement;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    public abstract class He7NativeSectionImporter : IHe7NativeSectionImporter, IHe7SectionConverter
    {
        protected He7NativeSectionImporter( IFogStructure structure )
        {
            this.Structure = structure;

            // A dummy progress bar is the default, so ProgressDialog is not null before a caller
            // assigns a real one.
            this.ProgressDialog = new DummyProgressBar();
        }

        protected IFogStructure Structure { get; set; }

        public void ClearTablesForReplaceMode( IHe7NativeObjectModel model )
        {
            // Other modes keep existing rows. Only NewOrReplace wipes the table before importing.
            if( this.ImportMode == He7NativeImportExportMode.NewOrReplace )
            {
                this.ClearTable( model );
            }
        }

        /// <summary>
        /// Stays null until Import is called. Each Import call replaces it, so messages from
        /// earlier calls are not returned again.
        /// </summary>
        protected ISimpleMessageLogger Logger { get; private set; }
        protected abstract void ClearTable( IHe7NativeObjectModel model );

        /// <summary>
        /// Null when the one-argument Import overload is used. Otherwise it holds the caller's
        /// list, which ListIdModifiedObjects exposes.
        /// </summary>
        protected List<string> m_listModifiedObjects;

        public IFogSimpleMessages Import( IHe7NativeObjectModel model )
        {
            Logger = new SimpleMessageLogger();

            // Reset, so a list from an earlier two-argument call does not carry into this import.
            m_listModifiedObjects = null;
            DoImport( model );

            return Logger.Messages;
        }

        public IFogSimpleMessages Import(IHe7NativeObjectModel model, List<string> idsModifiedObjects)
        {
            Logger = new SimpleMessageLogger();

            // Stores the caller's list reference, so DoImport works with the same list the caller
            // holds.
            m_listModifiedObjects = idsModifiedObjects;;
            DoImport(model);

            return Logger.Messages;
        }

        public List<string> ListIdModifiedObjects { get { return m_listModifiedObjects; } }
        protected abstract void DoImport( IHe7NativeObjectModel model );

        #region Import Settings
        public IHe7NativeImportContext Context { get; set; }
        public IFogElement ElementToImportInto { get; protected set; }

        /// <summary>
        /// Reads Context directly; if Context has not been set, this throws a
        /// NullReferenceException.
        /// </summary>
        public He7NativeImportExportMode ImportMode
        {
            get { return this.Context.ImportMode; }
        }

        public bool MergeGroups
        {
            get
            {
                return this.Context.MergeGroups;
            }
        }

        #endregion

        public IFogPostponedDeletingTask DeletingTask
        {
            get { return this.Context.DeletingTask; }
        }

        public IHeConvertSectionOptions Options { get; set; }

        public virtual string Name { get; protected set; }

        /// <summary>
        /// The default of zero means a section contributes no progress steps unless a subclass
        /// overrides this.
        /// </summary>
        public virtual int EstimateProgressStepsRequired( IHe7NativeObjectModel model ) 
        {
            return 0;
        }

        protected bool IsInsertOperation
        {
            get
            {
                // True for every mode except Update, which includes both All and NewOrReplace.
                return this.ImportMode != He7NativeImportExportMode.Update;
            }
        }

        protected bool IsUpdateOperation
        {
            get
            {
                // True for Update and All. All therefore counts as both an insert and an update
                // operation.
                return this.ImportMode == He7NativeImportExportMode.Update ||
                       this.ImportMode == He7NativeImportExportMode.All;
            }
        }

        protected bool IsReplaceOperation
        {
            get
            {
                return this.ImportMode == He7NativeImportExportMode.NewOrReplace;
            }
        }

        public IFogProgressBar ProgressDialog { get; set; }

        public IQueryFilterPool FilterPool
        {
            get { return this.Context.FilterPool; }
        }

        /// <summary>
        /// DateTime.MinValue stands for "no value" and becomes null. Every other date, for example
        /// 2 March at noon, is returned unchanged.
        /// </summary>
        protected DateTime? ConvertHeDateTimeToNullableDateTime( DateTime value )
        {
            if( value == DateTime.MinValue )
            {
                return null;
            }
            return value;
        }

    }
}
