/*
 * Presents every ImportDataTransferMode value as an entry of a caller-supplied ComboBox and keeps
 * SelectedMode in step with the user's choice. Initialize wires the combo box events, fills the
 * box with named wrapper items and preselects the insert-or-update mode. That preselection fires
 * SelectedIndexChanged, so SelectedMode is set and SelectedModeChanged is raised before Initialize
 * returns. Items are owner-drawn, so the focused entry of the open drop-down can show a tooltip
 * through the shared ToolTip.
 */
using FOG.Common.Properties;
using FOG.Interfaces;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FOG.Project.DataTransfer.Wizard
{
    public class ImportModeComboboxStrategy
    {
        /// <summary>
        /// Pairs a mode with its display text; the combo box stores these wrappers, so SelectedItem
        /// must be cast back to read Mode.
        /// </summary>
        private class ImportModeWrapper
        {
            public string Name { get; set; }

            public ImportDataTransferMode Mode { get; set; }

            public string ToolTipText { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Raised after SelectedMode has been updated, with this strategy as sender.
        /// </summary>
        public event EventHandler SelectedModeChanged;

        public ImportModeComboboxStrategy(ComboBox comboBox, ToolTip tooltip)
        {
            ImportModeCombo = comboBox;
            ImportModeTooltip = tooltip;
        }

        public ImportDataTransferMode SelectedMode { get; private set; }

        private ComboBox ImportModeCombo { get; set; }

        private ToolTip ImportModeTooltip { get; set; }

        public void Initialize()
        {
            // Owner drawing hands the painting of each item to cmbImportMode_DrawItem, which is
            // where the tooltip is shown or hidden.
            ImportModeCombo.DrawMode = DrawMode.OwnerDrawVariable;
            ImportModeCombo.DrawItem += cmbImportMode_DrawItem;
            ImportModeCombo.SelectedIndexChanged += (sender, args) =>
            {
                SelectedMode = ((ImportModeWrapper) ImportModeCombo.SelectedItem).Mode;

                if (SelectedModeChanged != null)
                {
                    SelectedModeChanged(this, EventArgs.Empty);
                }
            };

            // when the drop down of the combobox closes shift the focus
            ImportModeCombo.DropDownClosed += (sender, args) =>
            {
                // Moves focus to the next control in tab order within the parent (forward = true);
                // if there is none, focus stays on the combo box.
                Control nextControl = ImportModeCombo.Parent.GetNextControl(ImportModeCombo, true);
                if (nextControl != null)
                {
                    nextControl.Focus();
                    nextControl.Select();
                }
            };

            ImportModeWrapper defaultItem = null;

            ImportModeCombo.BeginUpdate();
            // Distinct drops enum names that share a numeric value, since GetValues returns one
            // entry per name and both would map to the same mode.
            foreach (ImportDataTransferMode mode in Enum.GetValues(typeof(ImportDataTransferMode)).Cast<ImportDataTransferMode>().Distinct())
            {
                ImportModeWrapper importModeWrapper = new ImportModeWrapper
                {
                    Mode = mode
                };

                switch (mode)
                {
                    case ImportDataTransferMode.All:
                        importModeWrapper.Name = Resources.INSERT_OR_UPDATE_OBJECTS;
                        // Insert-or-update (All) is preselected. If the enum lacks this value,
                        // defaultItem stays null and nothing is selected.
                        defaultItem = importModeWrapper;
                        break;
                    case ImportDataTransferMode.AddNew:
                        importModeWrapper.Name = Resources.ADD_NEW_OBJECTS;
                        break;
                    case ImportDataTransferMode.UpdateExisting:
                        importModeWrapper.Name = Resources.UPDATE_EXISITNG_OBJECTS;
                        break;
                    case ImportDataTransferMode.Replace:
                        importModeWrapper.Name = Resources.REPLACE;
                        break;
                    default:
                        // A mode without a case still gets an item, shown with an empty name.
                        importModeWrapper.Name = string.Empty;
                        break;
                }

                ImportModeCombo.Items.Add(importModeWrapper);
            }
            ImportModeCombo.EndUpdate();            
               
            ImportModeCombo.SelectedItem = defaultItem;         
        }

        /// <summary>
        /// Paints one item in order: background, text, the tooltip decision, then the focus
        /// rectangle.
        /// </summary>
        private void cmbImportMode_DrawItem(object sender, DrawItemEventArgs e)
        {
            var item = (ImportModeWrapper)ImportModeCombo.Items[e.Index];

            // Draw the background of the item.
            e.DrawBackground();

            // Draw the current item text
            using (var brush = new SolidBrush(e.ForeColor))
            { 
                e.Graphics.DrawString(ImportModeCombo.GetItemText(item), e.Font, brush, e.Bounds);
            }

            // If the item has focus while the drop down is open, show its tool tip.
            if ((e.State & DrawItemState.Focus) == DrawItemState.Focus && ImportModeCombo.DroppedDown)
            {                                
                // The position is relative to the combo box: x is the drop-down width, which puts
                // the tip at the right edge of the list, and y adds the control height to the
                // item's bottom, e.g. height 21 and bounds bottom 40 give y = 61.
                ImportModeTooltip.Show(item.ToolTipText, ImportModeCombo, ImportModeCombo.DropDownWidth, ImportModeCombo.Height + e.Bounds.Bottom);
            }
            else
            {
                // Drawing an unfocused item, or any item while the list is closed, hides the tip.
                ImportModeTooltip.Hide(ImportModeCombo);
            }

            e.DrawFocusRectangle();
        }

    }
}
