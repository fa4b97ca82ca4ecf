/*
 * Exposes a typed dataset of result names through the untyped result names list base. Add, Delete
 * and Clear change the dataset's items and then call Save, which reaches the dataset's SaveData
 * through DoSave. Loading resets the current item before the dataset reloads. Item changes raised
 * by the dataset are forwarded to OnResultNameValueChanged; the handler is attached when a
 * non-null dataset is assigned and detached in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.Results
{
    public class FogResultNamesList<T> : FogResultNamesList, IFogResultNamesList<T> where T : IFogResultName
    {
        private IFogSimpleRowProviderDataset<T> m_resultNamesDataset;
        public IFogSimpleRowProviderDataset<T> ResultNamesDataset
        {
            get { return m_resultNamesDataset; }
            set
            {
                m_resultNamesDataset = value;

                if (m_resultNamesDataset != null)
                {
                    m_resultNamesDataset.Items.ItemChanged += new EventHandler<ItemChangedEventArgs<T>>(Items_ItemChanged);
                }
            }
        }

        private void Items_ItemChanged(object sender, ItemChangedEventArgs<T> e)
        {
            OnResultNameValueChanged(sender, e);
        }

        protected override void LoadEntireResultListFromRepository()
        {
            // Cleared first so Current does not refer to an item from the data being replaced.
            AssignCurrent(null);
            this.ResultNamesDataset.LoadData();
        }

        protected override void DoSave()
        {
            this.ResultNamesDataset.SaveData();
        }

        public override IEnumerable<IFogResultName> Items
        {
            get { return this.ResultNamesDataset.ActualItems.Cast<IFogResultName>(); }
        }

        public override void Add(IFogResultName item)
        {
            // An item that is not a T fails this cast with InvalidCastException before anything is
            // added or saved.
            this.ResultNamesDataset.Items.Add((T)item);
            Save();
        }

        public override void Delete(IFogResultName item)
        {
            // The selection is dropped before removal so Current never points at a deleted item.
            if (this.Current == item) { this.Current = null; }
            this.ResultNamesDataset.Items.Remove((T)item);
            Save();
        }

        public override void Clear()
        {
            this.Current = null;
            this.ResultNamesDataset.Items.RemoveAll();
            Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_resultNamesDataset != null)
            {
                // A new delegate for the same instance and method compares equal, so this removes
                // the handler added by the setter.
                m_resultNamesDataset.Items.ItemChanged -= new EventHandler<ItemChangedEventArgs<T>>(Items_ItemChanged);
            }
            this.ResultNamesDataset = null;

            base.Dispose(disposing);
        }
    }
}
