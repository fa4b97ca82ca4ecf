/*
 * Implements a parameter set backed by exactly one unique-id dataset that derived classes assign,
 * delegating load, save, abort, unload and ID listing to that dataset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters.Errors;

namespace FOG.Project.SpecificObjects.Parameters
{
    public abstract class FogSingleDatasetParameterSet<T> : FogParameterSet, IFogIndependentParameterSet<T> where T : IFogObservableRowProvider, IRenamable
    {
        public IFogUniqueIdRowProviderDataset<T> Dataset { get; protected set; }

        /// <summary>
        /// The limit comes from the length of the ID field of this set's element.
        /// </summary>
        public override int MaxIdLength => Structure[ElementName].Fields.IDField.ESRIField.Length;

        protected override void LoadData()
        {
            Dataset.LoadData();
        }

        public override void Unload()
        {
            // The items are cleared before the base unload runs.
            Dataset.Items.Clear();
            base.Unload();
        }

        /// <summary>
        /// Loads the datasets and ignores any loading errors.
        /// </summary>
        public override IFogParameterSetLoadingError LoadIgnoringErrors()
        {
            // Failing rows are removed instead of raising an exception, and the set is marked as
            // loaded even when errors occurred. The result always refers to this set and holds an
            // empty array on success.
            var loadingError = Dataset.LoadDataRemovingFailures();
            UpdateLoadedData();
            IsUnloaded = false;

            if (loadingError.IsError)
            {
                return new FogParameterSetLoadingError(this, new[] { loadingError });
            }
            else
            {
                return new FogParameterSetLoadingError(this, Array.Empty<IFogRowProvidingDatasetLoadingError>());
            }
        }

        /// <summary>
        /// Saves all the datasets managed within the parameterSet.
        /// </summary>
        public override bool Save()
        {
            return Dataset.SaveData();
        }

        /// <summary>
        /// Abort discards unsaved edits by reloading the dataset.
        /// </summary>
        public override void Abort()
        {
            Dataset.LoadData();
        }

        public override IEnumerable<string> Ids => Dataset.Items.Select(item => item.ID);

        IFogUniqueIdRowProviderDataset<T> IFogIndependentParameterSet<T>.Dataset => Dataset;
    }
}
