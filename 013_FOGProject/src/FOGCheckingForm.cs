/*
 * Lets the user tick which CheckableItem entries apply, using a checked list box seeded from each
 * item's Checked flag. Select all, select none and invert all go through SetCheckStates. The tick
 * marks are written back to the items only when the form closes with OK, so Cancel leaves the
 * items unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;

namespace FOG.Project
{
    /// <summary>
    /// Форма-окно выбора проверок по ФОГ-файлу.
    /// </summary>
    public sealed partial class FOGCheckingForm : StandardApplicationDialog
    {
        public FOGCheckingForm(IEnumerable<CheckableItem> checkableItems)
        {
            InitializeComponent();

            Text = Common.Properties.Resources.CAPTION_CHECK_ITEMS;

            Init(checkableItems);
        }

        public void SetDialogHelpCode(FogHelpCodes helpCode)
        {
            DialogHelpCode = helpCode;
        }

        private void selectionModificationControl1_SelectAllClick(object sender, EventArgs e)
        {
            //выбираем все что не выбрано
            SetCheckStates(index => m_clbCheckingItems.GetItemCheckState(index) == CheckState.Unchecked, index => true);
        }

        /// <summary>
        /// With a null filter every item is visited, and each is set to checked exactly when it was
        /// unchecked, so checked and indeterminate items both become unchecked.
        /// </summary>
        private void selectionModificationControl1_SelectInvertClick(object sender, EventArgs e)
        {
            SetCheckStates(null, index => m_clbCheckingItems.GetItemCheckState(index) == CheckState.Unchecked);
        }

        private void selectionModificationControl1_SelectNoneClick(object sender, EventArgs e)
        {
            //отменяем уже выбранные
            SetCheckStates(index => m_clbCheckingItems.GetItemChecked(index), index => false);
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// A null sequence leaves the list empty. BeginUpdate and EndUpdate suppress redrawing
        /// while the items are added.
        /// </summary>
        private void Init(IEnumerable<CheckableItem> checkableItems)
        {
            if (checkableItems != null)
            {
                m_clbCheckingItems.BeginUpdate();

                foreach (var item in checkableItems)
                {
                    m_clbCheckingItems.Items.Add(item, item.Checked);
                }

                m_clbCheckingItems.EndUpdate();
            }
        }

        /// <summary>
        /// Visits every index and uses filter to pick which items change, with null meaning all of
        /// them. Each picked item is set to match(index), and a null match changes nothing.
        /// </summary>
        private void SetCheckStates(Predicate<int> filter, Predicate<int> match)
        {
            if (match != null)
            {
                m_clbCheckingItems.BeginUpdate();

                for (int i = 0; i < m_clbCheckingItems.Items.Count; i++)
                {
                    if (filter == null || filter(i))
                    {
                        m_clbCheckingItems.SetItemChecked(i, match(i));
                    }
                }

                m_clbCheckingItems.EndUpdate();
            }
        }

        /// <summary>
        /// This applies only to a modeless form. Return and Escape click OK or Cancel through
        /// PerformClick, so the same click handlers run; a modal form leaves these keys to the
        /// default handling.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.Handled || Modal)
                return;

            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                m_btnOK.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                m_btnCancel.PerformClick();
            }
        }

        /// <summary>
        /// Copies the check states into the items before base.OnFormClosed, so FormClosed
        /// subscribers already see them. The cast holds because Init adds only CheckableItem
        /// objects.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                for (int i = 0; i < m_clbCheckingItems.Items.Count; i++)
                {
                    int index = i;
                    ((CheckableItem)m_clbCheckingItems.Items[index]).Checked = m_clbCheckingItems.GetItemChecked(index);
                }
            }

            base.OnFormClosed(e);
        }
    }
}
