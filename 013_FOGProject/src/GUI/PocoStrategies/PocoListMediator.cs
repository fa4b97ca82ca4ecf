/*
 * Specializes the list mediator for a `ListBox`. It exposes the control as a `ListBox`, selects
 * items by ID, and maps a single selection to `CurrentItem` while driving the delete and rename
 * buttons from the selection count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Project.GUI.PocoStrategies
{
    public class PocoListMediator<T> : PocoListControlMediator<T> where T : class, IPocoParameter, new()
    {
        /// <summary>
        /// The value is stored in the base property. A control that is not a `ListBox`, set through
        /// the base, reads back as null here.
        /// </summary>
        public new ListBox ItemsList
        {
            get
            {
                return base.ItemsList as ListBox;
            }
            set
            {
                base.ItemsList = value;
            }
        }

        protected override void SelectDefaultItem()
        {
            // Clearing first leaves a multi-select box holding only the default. A `DefaultItemId`
            // that matches no item sets `SelectedItem` to null, while a null ID picks the first
            // item.
            ItemsList.ClearSelected();
            ItemsList.SelectedItem = DefaultItemId != null ? Items.FirstOrDefault(i => i.ID == DefaultItemId) : Items.FirstOrDefault();
        }

        protected override void SubscribeListControlEvents()
        {
            ItemsList.SelectedIndexChanged += OnSelectedIndexChanged;
        }

        protected override void UnsubscribeListControlEvents()
        {
            ItemsList.SelectedIndexChanged -= OnSelectedIndexChanged;
        }

        protected override void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete is enabled for any selection and rename only for exactly one. A multiple
            // selection sets `CurrentItem` to null.
            DeleteButton.Enabled = ItemsList.SelectedIndices.Count != 0;
            if (RenameButton != null)
            {
                RenameButton.Enabled = ItemsList.SelectedIndices.Count == 1;
            }
            var selectedItem = default(T);
            if (ItemsList.SelectedIndices.Count == 1)
            {
                selectedItem = ItemsList.SelectedItems[0] as T;
            }
            CurrentItem = selectedItem;
        }

        protected override IEnumerable<T> SelectedItems
        {
            get
            {
                // `OfType` skips entries that are not of type `T`.
                return ItemsList.SelectedItems.OfType<T>();
            }
        }
    }
}
