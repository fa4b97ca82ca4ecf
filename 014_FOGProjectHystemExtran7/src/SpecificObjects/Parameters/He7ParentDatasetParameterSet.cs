/*
 * Parameter set whose main dataset owns child datasets registered with AddDependentDataset.
 * Removals and renames in the main dataset are forwarded to each child. Load, abort and save on
 * the parent are followed by the same step on each child, so children are reloaded or saved after
 * it.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters
{
    internal abstract class He7ParentDatasetParameterSet<T> : He7SingleDatasetParameterSet<T>
        where T : IFogRowProvider, IRenamable
    {
        public IHe7ParentSpecificObjectDataset<T> MainDataset
        {
            get { return Dataset as IHe7ParentSpecificObjectDataset<T>; }
            // The getter yields null when the dataset does not implement
            // IHe7ParentSpecificObjectDataset<T>.
            protected set { Dataset = value; }
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Subscribing here needs MainDataset to be set by the time Initialize runs, for
            // example in CreateEssentialComponents.
            MainDataset.AllItemsRemoved += OnMainDatasetAllItemsRemoved;
            MainDataset.ItemRemoved += OnMainDatasetItemRemoved;
            MainDataset.ItemRenamed += OnMainDatasetItemRenamed;
        }

        private void OnMainDatasetItemRemoved(object sender, EventArgs e)
        {
            var eventArgs = (RowProviderItemDeleteEventArgs<T>)e;
            foreach (IHe7DependentSpecificObjectDataset dataset in m_dependentDatasets)
            {
                // Children receive only the parent id, which they match against their own rows.
                dataset.OnParentItemRemoved(eventArgs.Item.ID);
            }
        }

        private void OnMainDatasetAllItemsRemoved(object sender, EventArgs e)
        {
            foreach (IHe7DependentSpecificObjectDataset dataset in m_dependentDatasets)
            {
                dataset.OnAllParentItemsRemoved();
            }
        }

        private void OnMainDatasetItemRenamed(object sender, EventArgs e)
        {
            var eventArgs = (RowProviderItemRenameEventArgs<T>)e;
            foreach (IHe7DependentSpecificObjectDataset dataset in m_dependentDatasets)
            {
                // The old id is passed first, then the new id read from the renamed item.
                dataset.OnParentItemRenamed(eventArgs.OldId, eventArgs.Item.ID);
            }
        }

        private readonly List<IHe7DependentSpecificObjectDataset> m_dependentDatasets = new List<IHe7DependentSpecificObjectDataset>();

        public void AddDependentDataset<DependentT>(IHe7DependentSpecificObjectDataset<DependentT> dependentDataset) 
            where DependentT : IFogRowProvider
        {
            // Children are kept in registration order, which is also the order of loading, saving
            // and forwarding. A child added twice handles everything twice.
            m_dependentDatasets.Add(dependentDataset);
        }

        public override void Load()
        {
            base.Load();
            ReloadDependentDatasets();
        }

        public override void Abort()
        {
            base.Abort();
            ReloadDependentDatasets();
        }

        private void ReloadDependentDatasets()
        {
            foreach (var dataset in m_dependentDatasets)
            {
                dataset.LoadData();
            }
        }

        public override void Save()
        {
            base.Save();
            // Children are saved after the parent, in registration order.
            foreach (var dataset in m_dependentDatasets)
            {
                dataset.SaveData();
            }
        }
    }
}
