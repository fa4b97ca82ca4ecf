/*
 * Runs a sequence of validation checks on import parameters before data is written and merges
 * their messages into one result. ValidateImport requires Structure to be set first. It builds the
 * validators through the overridable CreateValidators and advances the progress bar once per
 * validator. The single built-in check looks for duplicated identifiers among the target elements,
 * but only when the transfer mode is neither Replace nor AddNew. Subclasses can add checks by
 * overriding CreateValidators and deriving from AtomarValidator.
 */
using System.Collections.Generic;
using System.Linq;

using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer
{
    public class SmartImportPreValidator : ISmartImportPreValidator
    {
        public IFogStructure Structure { get; set; }
        /// <summary>
        /// The source workspace argument is not read here. Only the parameters reach the
        /// validators.
        /// </summary>
        public virtual IFogDatabasePreImportValidationResult ValidateImport(IFogProjectDataImportWorkspace source,
            IFogProjectDataImportParameters parameters, IFogProgressBar progressBar)
        {
            ValidateParameters();
            if (progressBar == null)
            {
                // A null progress bar is replaced with a dummy so that the loop below can call it
                // unconditionally.
                progressBar = new DummyProgressBar();
            }
            IFogDatabasePreImportValidationResult result = new FogDatabasePreImportValidationResult();
            // The validators are materialised first so that their count is known when the progress
            // bar is initialised.
            IList<AtomarValidator> validators = CreateValidators().ToList();
            progressBar.Initialize(Common.Properties.Resources.IMPORT_CAPTION, validators.Count);
            foreach (AtomarValidator validator in validators)
            {
                // The bar steps before each check. With two validators it shows step 1 while the
                // first runs and step 2 while the second runs.
                progressBar.Step();
                result.Append(validator.Validate(parameters));
            }
            return result;
        }

        private void ValidateParameters()
        {
            if (Structure == null)
            {
                throw new System.InvalidOperationException("Structure is null");
            }
        }

    /// <summary>
    /// This is an iterator, so validators are created lazily and receive the Structure value
    /// current at enumeration time.
    /// </summary>
    protected virtual IEnumerable<AtomarValidator> CreateValidators()
        {
            yield return new UniqueTargetIdsValidator {Structure = Structure };
        }

        protected abstract class AtomarValidator
        {
            public abstract IFogDatabasePreImportValidationResult Validate(IFogProjectDataImportParameters parameters);
        }

        private class UniqueTargetIdsValidator : AtomarValidator
        {
            public IFogStructure Structure { get; set; }
            /// <summary>
            /// Returns an empty result for Replace and AddNew. For any other mode, it checks the
            /// target elements that define an ID field for duplicated IDs.
            /// </summary>
            public override IFogDatabasePreImportValidationResult Validate(IFogProjectDataImportParameters parameters)
            {
                if ((parameters.TransferMode == ImportDataTransferMode.Replace) || (parameters.TransferMode == ImportDataTransferMode.AddNew))
                {
                    return new FogDatabasePreImportValidationResult();
                }
                IFogLocalDuplicatesCollector localDuplicatesCollector = Structure.NamingPolitics.CreateLocalDuplicatesCollector();
                // The lambdas read FogElement.Fields without a null check. Elements are keyed by
                // DBName, so ToDictionary throws ArgumentException if two associations target
                // elements with the same DBName.
                IDictionary<string, FOG.Interfaces.IFogElement> uniqueIdElements = parameters.Associations.Values.Where(i => !string.IsNullOrEmpty(i.FogElement.Fields.IDFieldName)).Select(i => i.FogElement).ToDictionary(e => e.DBName);
                IFogModelDuplicatedIds duplicates = localDuplicatesCollector.CollectDuplicates(uniqueIdElements.Values, null);
                FogDatabasePreImportValidationResult result = new FogDatabasePreImportValidationResult();
                if (duplicates.IsAnyDuplication)
                {
                    // Each dataset reported as duplicated adds one message naming its element's
                    // display name. The element is looked up again by database name in the
                    // structure.
                    foreach (string dbName in duplicates.SourceDatasetNames)
                    {
                        FOG.Interfaces.IFogElement element = Structure.GetElementByDatabaseName(dbName);
                        result.AddMessage(string.Format(Common.Properties.Resources.TARGET_DATASET_CONTAINS_DUPLICATED_IDS_TEMPLATE, element.DisplayName));
                    }
                }
                return result;
            }
        }
    }
}
