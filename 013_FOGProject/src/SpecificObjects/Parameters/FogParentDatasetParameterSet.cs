/*
 * Handles a parameter set whose main dataset is a parent that other datasets depend on. It
 * subscribes to the parent's remove, remove-all, rename and copy events and forwards each one to
 * every registered dependent. A dependent that implements IFogDependentOnDatasetChanges<T>
 * receives whole items; otherwise the non-generic interface receives item IDs. Load, abort and
 * save are extended to cover the dependents, and a save runs inside a single workspace edit
 * operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects.Row;
using FOG.Project.SpecificObjects.Parameters.Errors;

namespace FOG.Project.SpecificObjects.Parameters
{
    public abstract class FogParentDatasetParameterSet<T> : FogSingleDatasetParameterSet<T> where T : IFogObservableRowProvider, IRenamable
    {
        /// <summary>
        /// Stored as IFogRowProviderDataset so the dependents can be loaded and saved. Both
        /// AddDependentDataset overloads cast to that type, so a dependent that lacks it throws
        /// InvalidCastException when it is registered.
        /// </summary>
        private readonly List<IFogRowProviderDataset> m_dependentDatasets
            = new List<IFogRowProviderDataset>();

        protected FogParentDatasetParameterSet()
        {
        }

        public IFogParentSpecificObjectDataset<T> MainDataset
        {
            // Null when Dataset does not implement the parent interface.
            get => Dataset as IFogParentSpecificObjectDataset<T>;
            protected set => Dataset = value;
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // The handlers read m_dependentDatasets at event time, so dependents registered after
            // initialization still receive every event.
            MainDataset.AllItemsRemoved += OnMainDatasetAllItemsRemoved;
            MainDataset.ItemRemoved += OnMainDatasetItemRemoved;
            MainDataset.ItemRenamed += OnMainDatasetItemRenamed;
            MainDataset.ItemCopied += OnMainDatasetItemCopied;
        }

        private void OnMainDatasetItemRemoved(object sender, ItemDeleteEventArgs<T> e)
        {
            foreach (var dependentDataset in m_dependentDatasets)
            {
                // The typed interface is tried first, and the cast to the non-generic interface is
                // used only as a fallback, which throws if the dependent implements neither.
                var typedDataset = dependentDataset as IFogDependentOnDatasetChanges<T>;
                if (typedDataset != null)
                {
                    typedDataset.OnParentItemRemoved(e.Item);
                }
                else
                {
                    ((IFogDependentOnDatasetChanges)dependentDataset).OnParentItemRemoved(e.Item.ID);
                }
            }
        }

        private void OnMainDatasetAllItemsRemoved(object sender, EventArgs e)
        {
            foreach (var dependentDataset in m_dependentDatasets)
            {
                var typedDataset = dependentDataset as IFogDependentOnDatasetChanges<T>;
                if (typedDataset != null)
                {
                    typedDataset.OnAllParentItemsRemoved();
                }
                else
                {
                    ((IFogDependentOnDatasetChanges)dependentDataset).OnAllParentItemsRemoved();
                }
            }
        }

        private void OnMainDatasetItemRenamed(object sender, ItemRenameEventArgs<T> e)
        {
            foreach (var dependentDataset in m_dependentDatasets)
            {
                var typedDataset = dependentDataset as IFogDependentOnDatasetChanges<T>;
                if (typedDataset != null)
                {
                    typedDataset.OnParentItemRenamed(e.OldId, e.Item);
                }
                else
                {
                    ((IFogDependentOnDatasetChanges)dependentDataset).OnParentItemRenamed(e.OldId, e.Item.ID);
                }
            }
        }

        private void OnMainDatasetItemCopied(object sender, EventArgs e)
        {
            // ItemCopied supplies plain EventArgs, so the arguments are cast. Any other argument
            // type throws InvalidCastException before a dependent is notified.
            var typedArgs = (RowProviderItemCopiedEventArgs<T>)e;
            foreach (var dependentDataset in m_dependentDatasets)
            {
                var typedDataset = dependentDataset as IFogDependentOnDatasetChanges<T>;
                if (typedDataset != null)
                {
                    typedDataset.OnParentItemCopied(typedArgs.OldItem, typedArgs.NewItem);
                }
                else
                {
                    ((IFogDependentOnDatasetChanges)dependentDataset).OnParentItemCopied(typedArgs.OldItem.ID, typedArgs.NewItem.ID);
                }
            }
        }

        public void AddDependentDataset(IFogDependentOnDatasetChanges<T> dependentDataset)
        {
            m_dependentDatasets.Add((IFogRowProviderDataset)dependentDataset);
        }

        public void AddDependentDataset(IFogDependentOnDatasetChanges dependentDataset)
        {
            m_dependentDatasets.Add((IFogRowProviderDataset)dependentDataset);
        }

        /// <summary>
        /// Dependents are reloaded after the main dataset so they see the parent's current items.
        /// </summary>
        protected override void LoadData()
        {
            base.LoadData();
            ReloadDependentDatasets();
        }

        /// <summary>
        /// Loads the datasets and ignores any loading errors.
        /// </summary>
        public override IFogParameterSetLoadingError LoadIgnoringErrors()
        {
            // The base errors are combined with one result per dependent, and only entries with
            // IsError remain. For example, a main-dataset failure plus two clean dependents yields
            // a result with one error. UpdateLoadedData and IsUnloaded are set again after the
            // dependents load.
            var loadingError = base.LoadIgnoringErrors();

            var dependentsLoadingError = ReloadDependentDatasetsIgnoringErrors();
            UpdateLoadedData();
            IsUnloaded = false;

            return new FogParameterSetLoadingError(
                this,
                loadingError.DatasetLoadingErrors
                    .Concat(dependentsLoadingError)
                    .Where(errs => errs.IsError)
                    .ToArray());
        }

        /// <summary>
        /// The base abort reloads the main dataset, and the dependents are then reloaded to drop
        /// their own unsaved edits.
        /// </summary>
        public override void Abort()
        {
            base.Abort();
            ReloadDependentDatasets();
        }

        private void ReloadDependentDatasets()
        {
            foreach (var dependentDataset in m_dependentDatasets)
            {
                dependentDataset.LoadData();
            }
        }

        private IEnumerable<IFogRowProvidingDatasetLoadingError> ReloadDependentDatasetsIgnoringErrors()
        {
            var dependentDatasetLoadingErrors = new List<IFogRowProvidingDatasetLoadingError>();
            foreach (var dependentDataset in m_dependentDatasets)
            {
                dependentDatasetLoadingErrors.Add(dependentDataset.LoadDataRemovingFailures());
            }
            return dependentDatasetLoadingErrors;
        }

        /// <summary>
        /// Saves all the datasets managed within the parameterSet.
        /// </summary>
        public override bool Save()
        {
            // Dependents and the main dataset are saved inside one edit operation. It is aborted
            // when nothing changed, so no empty operation is recorded, and any exception aborts it
            // before rethrowing.
            var workspaceEnvelope = FogWorkspaceEditingOperation.Create(Structure.Workspace);
            workspaceEnvelope.StartEditing();
            try
            {
                var modified = false;
                foreach (var dependentDataset in m_dependentDatasets)
                {
                    // The code uses |= rather than || so every dependent's SaveData still runs
                    // after an earlier one reports a change. Dependents are saved before the main
                    // dataset.
                    modified |= dependentDataset.SaveData();
                }
                modified |= base.Save();

                if (!modified)
                {
                    workspaceEnvelope.AbortEditing();
                }
                else
                {
                    // The operation name uses the element's display name, or its internal name
                    // when the display name is null.
                    workspaceEnvelope.StopEditing(string.Format(FOG.Common.Properties.Resources.SAVE_DATASET_OPERATION_NAME_TEMPLATE, Dataset.Element.DisplayName ?? Dataset.Element.InternalName));
                }

                return modified;
            }
            catch (Exception)
            {
                workspaceEnvelope.AbortEditing();
                throw;
            }
        }
    }
}
