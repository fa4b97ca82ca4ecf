/*
 * Wires an add button and a delete button to a grid strategy whose rows are edited elsewhere.
 * Initialize checks that the grid strategy and both buttons are set, initializes the grid, and
 * subscribes to selection changes and button clicks. It then syncs the delete button's state, and
 * calling it again first unsubscribes. Subclasses decide how a new item is made and named.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;

namespace FOG.Project.GUI.RowProviderStrategies
{
    public abstract class ExternallyEditedGridStrategy<T>
        where T : class, IFogObservableRowProvider
    {
        private bool m_isInitialized;

        public SimpleRowProvidersGridStrategy<T> InnerGridStrategy { get; set; }

        public Button AddButton { get; set; }

        public Button DeleteButton { get; set; }

        public void Initialize()
        {
            if (InnerGridStrategy == null
                || AddButton == null
                || DeleteButton == null)
            {
                throw new InvalidOperationException("Can't initialize without all necessary parameters initialized");
            }

            // Re-initializing unsubscribes first so that handlers are not attached twice and do
            // not fire twice per click.
            if (m_isInitialized)
            {
                Uninitialize();
            }

            InnerGridStrategy.Initialize();

            SubscribeListControlEvents();

            AddButton.Click += AddButtonClick;
            DeleteButton.Click += DeleteButtonClick;

            // Sets the delete button's enabled state for the current selection right away, without
            // waiting for a selection event.
            OnGridSelectionChanged();

            m_isInitialized = true;
        }

        public void Uninitialize()
        {
            // Any exception raised while unsubscribing is swallowed, for example when a button is
            // null.
            try
            {
                AddButton.Click -= AddButtonClick;
                DeleteButton.Click -= DeleteButtonClick;

                UnsubscribeListControlEvents();

            }
            catch (Exception)
            {
            }
        }

        private void SubscribeListControlEvents()
        {
            InnerGridStrategy.DataGrid.SelectionChanged += OnGridSelectionChanged;
        }

        private void OnGridSelectionChanged(object sender, EventArgs eventArgs)
        {
            OnGridSelectionChanged();
        }

        private void OnGridSelectionChanged()
        {
            // A negative selected index means no row is selected, so the delete button is
            // disabled.
            DeleteButton.Enabled = InnerGridStrategy.SelectedRowIndex >= 0;
        }

        private void UnsubscribeListControlEvents()
        {
            InnerGridStrategy.DataGrid.SelectionChanged -= OnGridSelectionChanged;
        }

        private void DeleteButtonClick(object sender, EventArgs e)
        {
            T[] items = InnerGridStrategy
                .SelectedItems
                .ToArray();

            if (items.Length == 0)
            {
                return;
            }

            InnerGridStrategy.Remove(items);
        }

        private void AddButtonClick(object sender,
            EventArgs e)
        {
            try
            {
                // A null item means no item was created, so nothing is added to the grid.
                T newItem = CreateNewItemWithValidName(AddButton);

                if (newItem == null)
                {
                    return;
                }

                InnerGridStrategy.Add(newItem);

                // Focus moves to the last row, index AllRowCount - 1; with 3 rows, that is row 2.
                InnerGridStrategy.FocusOnRow(InnerGridStrategy.AllRowCount - 1);
            }
            catch (FogValidationException ex)
            {
                // Validation failures, such as a rejected name, are shown as an info message on
                // the button's form instead of propagating.
                CommonUtils.ShowInfoMessage(AddButton.FindForm(), ex.Message);
            }
        }

        protected abstract T CreateNewItemWithValidName(Control parent);
    }
}
