/*
 * Prompts for item names with an EnterStringValueForm dialog whose text comes from
 * NewNameDialogText, which Validate requires. To create an item, it asks for a trimmed name of at
 * most MaxIdLength characters, passes it to ValidateNewItemName, then has the dataset create the
 * item and assigns the name as its id. To rename, it prefills the current id and returns the
 * entered name.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public class SimpleItemNameManipulationStrategy<T> : FogItemNameManipulationStrategy<T> 
        where T : class,IFogParameter
    {
        public string NewNameDialogText { get; set; }

        public override void Validate()
        {
            if(NewNameDialogText == null)
                throw new InvalidOperationException("NewNameDialogText is null");
        }

        public override T GetNewItemWithValidName(Control parent, IFogUniqueIdRowProviderDataset<T> dataset)
        {
            if(parent == null) throw new ArgumentNullException(nameof(parent));
            if(dataset == null) throw new ArgumentNullException(nameof(dataset));

            string itemName;
            using(var form = new EnterStringValueForm(NewNameDialogText, parent))
            {
                form.valueTextBox.MaxLength = MaxIdLength;
                var ownerForm = parent.FindForm();

                // Cancelling returns null, and no item is created.
                if(form.ShowDialog(ownerForm) != DialogResult.OK) return null;
                itemName = form.valueTextBox.Text.Trim();
            }
            // Validation runs on the trimmed text, after the dialog has been disposed.
            ValidateNewItemName(itemName, dataset);

            var item = dataset.CreateNewItem();
            item.AssignId(itemName);
            return item;
        }

        public override string GetNewNameForExistingItem(Control parent, T existingItem)
        {
            if(parent == null) throw new ArgumentNullException(nameof(parent));
            if(existingItem == null) throw new ArgumentNullException(nameof(existingItem));

            using(var form = new EnterStringValueForm(NewNameDialogText, parent))
            {
                form.valueTextBox.MaxLength = MaxIdLength;
                form.valueTextBox.Text = existingItem.ID;
                form.valueTextBox.SelectAll();

                var ownerForm = parent.FindForm();
                // Cancelling keeps the existing id. An accepted name is trimmed but not validated
                // here.
                if(form.ShowDialog(ownerForm) != DialogResult.OK)
                    return existingItem.ID;
                return form.valueTextBox.Text.Trim();
            }
        }
    }
}
