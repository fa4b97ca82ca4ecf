/*
 * Keeps one association object per table name and passes import validation and the import run to
 * helper objects. The indexer builds a TableAssociations the first time a name is asked for and
 * stamps it with the content type from GetCompatibleContentType. It stores the object, so later
 * lookups of that name return the same instance. AddAssociation stores an object the caller built
 * under its target element's internal name. ValidateImport goes to the pre-validator made in the
 * constructor. ImportDatabase runs the importer that a subclass supplies lazily through
 * InstantiateImporter, then returns that importer's result.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.ExportImport.Core;
using FOG.Project.ExportImport.Core.Copying;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.DataTransfer
{
    public abstract class AssociationsFactory : IAssociationsFactory
    {
        /// <summary>
        /// Keyed by table name in the indexer and by target internal name in AddAssociation. Both
        /// paths only add entries.
        /// </summary>
        protected IDictionary<string, ITableAssociations> m_tableAssotiations;
        protected List<string> m_errorList;
        private SmartImporter m_smartImporter;

        protected abstract SmartImporter InstantiateImporter();

        protected AssociationsFactory(IFogStructure structure)
        {
            this.Structure = structure;
            this.m_tableAssotiations = new Dictionary<string, ITableAssociations>();
            PreValidator = new SmartImportPreValidator
             {
                 Structure = this.Structure
             };
        }

        protected IFogStructure Structure { get; private set; }

        protected ISmartImportPreValidator PreValidator { get; set; }

        /// <summary>
        /// Example: reading this["Roads"] twice builds one TableAssociations on the first call and
        /// returns that same instance on the second.
        /// </summary>
        public ITableAssociations this[string tableName]
        {
            get
            {
                if (this.m_tableAssotiations.ContainsKey(tableName))
                {
                    return this.m_tableAssotiations[tableName];
                }
                var newAssociations = new TableAssociations(tableName, Structure);
                newAssociations.ContentType = (short)GetCompatibleContentType(tableName);
                this.m_tableAssotiations.Add(tableName, newAssociations);

                return newAssociations;
            }
        }

        /// <summary>
        /// Subclasses override this to narrow the content type per element. The base answer is All,
        /// which the indexer casts to short.
        /// </summary>
        protected virtual ImportContentType GetCompatibleContentType(string elementName)
        {
            return ImportContentType.All;
        }

        protected SmartImporter Importer
        {
            get
            {
                // Created on first access, so InstantiateImporter runs once unless the setter
                // replaces the importer or sets it back to null.
                if (this.m_smartImporter == null)
                {
                    m_smartImporter = InstantiateImporter();
                }

                return m_smartImporter;
            }
            set { this.m_smartImporter = value; }
        }

        public void AddAssociation(ITableAssociations assotiations)
        {
            string target = assotiations.TargetElement.InternalName;
            // A second association for a target name already present is dropped without error, so
            // the first one registered wins.
            if (!this.m_tableAssotiations.ContainsKey(target))
            {
                this.m_tableAssotiations.Add(target, assotiations);
            }
        }

        public IFogDatabasePreImportValidationResult ValidateImport(IFogProjectDataImportWorkspace source, IFogProjectDataImportParameters parameters, IFogProgressBar trackCancel)
        {
            return PreValidator.ValidateImport(source, parameters, trackCancel);
        }

        public FogDatabaseImportResult ImportDatabase(IFogProjectDataImportDataSource source, IFogProjectDataImportRuntimeParameters parameters, IFogProgressBar trackCancel)
        {
            // Result is read from the same importer after RunImport returns. An exception from
            // RunImport propagates and no result is returned.
            Importer.RunImport(source, parameters, trackCancel);
            return Importer.Result;
        }
    }
}
