/*
 * Binds WinForms controls to fields of rows from an IFogElement, with an ID combobox choosing the
 * current row and optional add and delete buttons. FOGRowLogicsBase holds the element, a lazily
 * built default row and a name-keyed registry of controls. FOGBaseRowDictionaryLogics wires the
 * combobox and buttons and routes add, delete and selection through virtual hooks.
 * FOGRowDictionaryLogics maps each binding to a field of the single row for an ID, while
 * FOGRowListDictionaryLogics maps each binding to a field of one row, picked by position, in the
 * list of rows sharing an ID. Callers set Rows, associate controls and call InitializeFirst, which
 * fills the combobox and pushes the selected row's values into controls; control change events
 * write values back, and Dispose unhooks the events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project
{
    public class FOGRowLogicsBase : SimpleIndependentRowLogics, IDisposable
    {
        /// <summary>
        /// Built on the first read of DefaultRow and kept from then on; nothing here resets it.
        /// </summary>
        private IFogRow m_defaultRow;
        /// <summary>
        /// Lets bindings, which keep only a control's Name, be resolved back to the Control
        /// instance when values are read or written.
        /// </summary>
        protected FOGStringSynonymDictionary<Control> m_controlNameByControl = new FOGStringSynonymDictionary<Control>(null, string.Empty, true);

        public FOGRowLogicsBase(IFogElement element, IWin32Window parentWindow)
            :base(parentWindow)
        {
            Element = element;
        }

        public IFogElement Element
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns null here; both dictionary subclasses override it with the combobox selection,
        /// and CurrentID derives its ID from this row.
        /// </summary>
        public virtual IFogRow CurrentRow
        {
            get
            {
                return null;
            }
        }

        protected string CurrentID
        {
            get
            {
                return GetIDFromRow(CurrentRow);
            }
        }

        /// <summary>
        /// Each call asks the element for a fresh row filled with defaults; DefaultRow caches a
        /// single result.
        /// </summary>
        protected IFogRow InitializeDefaultRow()
        {
            IFogRow fogRow = Element.CreateNewRowInitializedWithDefaults();
            return fogRow;
        }

        /// <summary>
        /// The cached row serves as a template: callers clone it or copy from it, so it is never
        /// itself placed in a row collection.
        /// </summary>
        protected IFogRow DefaultRow
        {
            get
            {
                if (m_defaultRow == null)
                {
                    m_defaultRow = InitializeDefaultRow();
                }
                return m_defaultRow;
            }
        }

        /// <summary>
        /// Records the control under its name before hooking its events, so any handler attached in
        /// AddControlEvent can already be resolved by name.
        /// </summary>
        protected void RegisterControl(Control control, object controlPart)
        {
            m_controlNameByControl.Add(control, control.Name);

            AddControlEvent(control, controlPart);
        }

        /// <summary>
        /// Empty hooks; FOGRowDictionaryLogics overrides all four for CheckBox and
        /// FogNumericControl, and controlPart is passed through unchanged for subclasses that bind
        /// several values to one control.
        /// </summary>
        protected virtual void AddControlEvent(Control control, object controlPart)
        {
        }

        protected virtual void RemoveControlEvent(Control control, object controlPart)
        {
        }

        protected virtual void SetControlValue(Control control, object controlPart, object value)
        {
        }

        protected virtual object GetControlValue(Control control, object controlPart)
        {
            return null;
        }

        /// <summary>
        /// Returns false with a warning when a valid row for the ID exists. Otherwise, a row the
        /// collection still returns for the ID is overwritten with defaults and marked Modified,
        /// with no Add; if the indexer gives null, a clone of DefaultRow gets the ID, the optional
        /// initializer runs, and the clone is added.
        /// </summary>
        protected bool TryAddNewRowToUniqueIdCollection(string newItemId, IFogRowUniqueIdCollection rowCollection, RowProcessor initializeNewRow)
        {
            if (rowCollection.ValidRowExists(newItemId))
            {
                CommonUtils.ShowWarningMessage(m_parentWindow, Common.Properties.Resources.ITEM_EXISTS);
                return false;
            }

            IFogRow newRow = rowCollection[newItemId];
            if (newRow != null)
            {
                // Defaults are copied first and the ID set afterwards, so the default row's ID
                // cannot overwrite the new one.
                newRow.FromFogRow(DefaultRow);
                SetIDToRow(newRow, newItemId);
                // This row already sits in the collection, so its status is changed instead of
                // calling Add.
                newRow.RowStatus = FogRowStatuses.Modified;
            }
            else
            {
                // Cloning leaves DefaultRow untouched for later additions.
                newRow = DefaultRow.Clone();
                SetIDToRow(newRow, newItemId);
                if (initializeNewRow != null)
                {
                    // Runs after the ID is set and before Add, so the initializer sees the final
                    // ID.
                    initializeNewRow(newRow);
                }
                rowCollection.Add(newRow);
            }
            return true;
        }

        /// <summary>
        /// Dictionary key naming a bound control by Name plus an optional part, so one control can
        /// carry several bindings.
        /// </summary>
        protected class ControlBinding
        {
            public ControlBinding(string controlName)
                : this(controlName, null)
            {
            }

            public ControlBinding(string controlName, object controlPart)
            {
                ControlName = controlName;
                ControlPart = controlPart;
            }

            public string ControlName
            {
                get;
                set;
            }

            public object ControlPart
            {
                get;
                set;
            }

            /// <summary>
            /// Equal only when names match and both parts are null, or both are non-null and
            /// Equals; for example ("chk", null) and ("chk", 2) differ.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is ControlBinding && ((ControlBinding)obj).ControlName == ControlName)
                {
                    if ((((ControlBinding)obj).ControlPart == null) == (ControlPart == null))
                    {
                        if (ControlPart == null || ControlPart.Equals(((ControlBinding)obj).ControlPart))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            public override int GetHashCode()
            {
                // Equal bindings share name and part, so they produce the same combined hash.
                return ControlName.GetHashCode() | (ControlPart != null ? ControlPart.GetHashCode() : 0);
            }
        }

        public virtual void Dispose()
        {
            // After this, reads of Element return null.
            Element = null;
        }
    }

    /// <summary>
    /// Adds combobox selection and add and delete buttons on top of the base; subclasses decide how
    /// rows are listed, added and removed.
    /// </summary>
    public abstract class FOGBaseRowDictionaryLogics : FOGRowLogicsBase
    {
        /// <summary>
        /// Carries no arguments; subscribers read CurrentRow themselves.
        /// </summary>
        public delegate void OnCurrentRowChanged();

        /// <summary>
        /// Items pair ID text with the row as value; the selected item's value is CurrentRow.
        /// </summary>
        protected FOGKeyValueCombobox m_idCombobox;
        protected Button m_addButton;
        protected Button m_deleteButton;
        protected IFogRowCollection m_rows;

        public FOGBaseRowDictionaryLogics(IFogElement element, 
             FOGKeyValueCombobox idCombobox, Button addButton, Button deleteButton, IWin32Window parentWindow)
            : base(element, parentWindow)
        {
            // Any of the three may be null, and only the non-null ones get handlers below and are
            // unhooked in Dispose.
            m_idCombobox = idCombobox;
            m_addButton = addButton;
            m_deleteButton = deleteButton;

            // assign event handlers
            if (idCombobox != null)
            {
                idCombobox.SelectedIndexChanged += idCombobox_SelectedIndexChanged;
            }
            if (addButton != null)
            {
                addButton.Click += addButton_Click;
            }
            if (deleteButton != null)
            {
                deleteButton.Click += deleteButton_Click;
            }
        }

        /// <summary>
        /// Subclasses cast this to their own collection types; it must be set before
        /// InitializeFirst, add or delete are used.
        /// </summary>
        public IFogRowCollection Rows
        {
            get;
            set;
        }

        public event OnCurrentRowChanged CurrentRowChanged;

        /// <summary>
        /// Raised at the end of every subclass UpdateControlsForCurrentSelection, even when nothing
        /// is selected, so listeners can clear their state.
        /// </summary>
        protected void RaiseOnCurrentRowChanged()
        {
            if (CurrentRowChanged != null)
            {
                CurrentRowChanged();
            }
        }

        /// <summary>
        /// Subclasses refill the combobox here; a null or empty ID selects the first item.
        /// </summary>
        public virtual void InitializeFirst(string selectedID)
        {
        }

        protected virtual void UpdateControlsForCurrentSelection()
        {
        }

        public override IFogRow CurrentRow
        {
            get
            {
                // SelectedIndex is -1 when nothing is selected; a selected value that is not an
                // IFogRow also yields null.
                if (m_idCombobox.SelectedIndex >= 0)
                {
                    return m_idCombobox.GetSelectedValue() as IFogRow;
                }
                return null;
            }
        }

        /// <summary>
        /// After removal the list is rebuilt with no requested ID, so the first remaining item is
        /// selected.
        /// </summary>
        void deleteButton_Click(object sender, EventArgs e)
        {
            IFogRow currentRow = CurrentRow;
            if (currentRow != null)
            {
                RemoveRow(currentRow);
                InitializeFirst(null);
            }
        }

        protected virtual void RemoveRow(IFogRow row)
        {
            Rows.Remove(row);
        }

        void addButton_Click(object sender, EventArgs e)
        {
            // A null ID from RequestNewRowId skips the add.
            string newItemId = RequestNewRowId(m_addButton);
            if (newItemId != null)
            {
                TryAddRowForID(newItemId);
            }
        }

        /// <summary>
        /// This base version adds a clone without any duplicate check; both subclasses override it
        /// with their own checks.
        /// </summary>
        protected virtual void TryAddRowForID(string newItemId)
        {
            IFogRow newRow = DefaultRow.Clone();
            SetIDToRow(newRow, newItemId);
            Rows.Add(newRow);

            InitializeFirst(newItemId);
        }

        void idCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // BeginUpdate in InitializeFirst suspends painting, not events, so selection changes
            // made there can also reach this handler before InitializeFirst calls the update
            // itself.
            UpdateControlsForCurrentSelection();
        }

        /// <summary>
        /// Unhooks exactly the handlers the constructor attached, clears Rows, then lets the base
        /// clear Element.
        /// </summary>
        public override void Dispose()
        {
            if (m_idCombobox !=null)
            {
                m_idCombobox.SelectedIndexChanged -= idCombobox_SelectedIndexChanged;
            }
            if (m_addButton != null)
            {
                m_addButton.Click -= addButton_Click;
            }
            if (m_deleteButton != null)
            {
                m_deleteButton.Click -= deleteButton_Click;
            }
            Rows = null;
            base.Dispose();
        }
    }

    /// <summary>
    /// Binds each control to one field of the single row identified by the selected ID.
    /// </summary>
    public class FOGRowDictionaryLogics : FOGBaseRowDictionaryLogics
    {
        /// <summary>
        /// Field index for each binding, resolved once at association; Dictionary.Add throws
        /// ArgumentException when the same name and part are bound twice.
        /// </summary>
        private IDictionary<ControlBinding, int> m_fieldIndexByControlName = new Dictionary<ControlBinding,int>();

        public FOGRowDictionaryLogics(IFogElement element, FOGKeyValueCombobox idCombobox, 
            Button addButton, Button deleteButton, IWin32Window parentWindow)
            : base(element, idCombobox, addButton, deleteButton, parentWindow)
        {
        }

        public void AssociateControl(Control control, string fogFieldName)
        {
            AssociateControl(control, null, fogFieldName);
        }

        public void AssociateControl(Control control, object controlPart, string fogFieldName)
        {
            // The field name is turned into an index immediately, so the field must exist in
            // Element when the control is associated.
            m_fieldIndexByControlName.Add(new ControlBinding(control.Name, controlPart), Element.Fields.FindESRIIndex(fogFieldName));
            RegisterControl(control, controlPart);
        }

        /// <summary>
        /// Clears the combobox, adds each non-null, non-Deleted row under its ID, then selects the
        /// requested row if the unique-ID collection returns it and it is not Deleted, otherwise
        /// the first item.
        /// </summary>
        public override void InitializeFirst(string selectedID)
        {
            m_idCombobox.BeginUpdate();
            try
            {
                m_idCombobox.Items.Clear();
                foreach (IFogRow row in Rows)
                {
                    if (row != null
                        && row.RowStatus != FogRowStatuses.Deleted)
                    {
                        m_idCombobox.AddNamedItem(GetIDFromRow(row), row);
                    }
                }

                // Runs after all items are added so the width fits the longest ID.
                m_idCombobox.AutoAdjustSizeToFit();

                if (!string.IsNullOrEmpty(selectedID))
                {
                    // Needs Rows to implement IFogRowUniqueIdCollection; otherwise
                    // RowUniqueIdCollection is null whenever an ID is requested.
                    IFogRow selectedRow = RowUniqueIdCollection[selectedID];
                    if (selectedRow != null
                        && selectedRow.RowStatus != FogRowStatuses.Deleted)
                    {
                        m_idCombobox.SelectItemByValue(selectedRow);
                    }
                    else
                    {
                        m_idCombobox.SelectFirstItem();
                    }
                }
                else
                {
                    m_idCombobox.SelectFirstItem();
                }
            }
            finally
            {
                m_idCombobox.EndUpdate();
            }
            // Runs after EndUpdate so controls reflect the final selection.
            UpdateControlsForCurrentSelection();
        }

        protected override void UpdateControlsForCurrentSelection()
        {
            if (m_idCombobox.SelectedIndex >= 0)
            {
                IFogRow selectedRow = CurrentRow;

                if (selectedRow != null)
                {
                    foreach (KeyValuePair<ControlBinding, int> kvp in m_fieldIndexByControlName)
                    {
                        // Writing a value can raise CheckedChanged or TextChanged, whose handlers
                        // store the control's value back into this same row.
                        SetControlValue(m_controlNameByControl.GetByStringSynonym(kvp.Key.ControlName), kvp.Key.ControlPart, selectedRow[kvp.Value]);
                    }
                }
            }
            RaiseOnCurrentRowChanged();
        }

        protected override void TryAddRowForID(string newItemId)
        {
            // InitializeNewRow is handed over as the initializer, and the combobox is rebuilt only
            // on success so the selection moves to the new ID.
            if (TryAddNewRowToUniqueIdCollection(newItemId, RowUniqueIdCollection, InitializeNewRow))
            {
                InitializeFirst(newItemId);
            }
        }

        protected virtual void InitializeNewRow(IFogRow row)
        {
        }

        /// <summary>
        /// The as-cast gives null when Rows is some other collection type.
        /// </summary>
        protected IFogRowUniqueIdCollection RowUniqueIdCollection
        {
            get
            {
                return Rows as IFogRowUniqueIdCollection;
            }
        }

        /// <summary>
        /// AddControlEvent ran once per binding, so a control bound with several parts was
        /// subscribed several times; each RemoveControlEvent here removes one of those
        /// subscriptions.
        /// </summary>
        public override void Dispose()
        {
            foreach (ControlBinding binding in m_fieldIndexByControlName.Keys)
            {
                RemoveControlEvent(m_controlNameByControl.GetByStringSynonym(binding.ControlName), binding.ControlPart);   
            }
            m_fieldIndexByControlName = null;
            m_controlNameByControl = null;
            base.Dispose();
        }

        // We do not register the idCombobox, because it has its own handling.
        protected override void AddControlEvent(Control control, object controlPart)
        {
            // Only these two control types get handlers; other bound controls are still filled
            // from the row but never write back.
            if (control is CheckBox)
            {
                ((CheckBox)control).CheckedChanged += FOGRowDictionaryLogics_CheckedChanged;
            }
            else if (control is FogNumericControl)
            {
                ((FogNumericControl)control).TextChanged += FOGRowDictionaryLogics_TextChanged;
            }
        }

        protected override void RemoveControlEvent(Control control, object controlPart)
        {
            if (control is CheckBox)
            {
                ((CheckBox)control).CheckedChanged -= FOGRowDictionaryLogics_CheckedChanged;
            }
            else if (control is FogNumericControl)
            {
                ((FogNumericControl)control).TextChanged -= FOGRowDictionaryLogics_TextChanged;
            }
        }

        /// <summary>
        /// Convert.ToBoolean maps 0 to false, any other number to true and null to false.
        /// </summary>
        protected override void SetControlValue(Control control, object controlPart, object value)
        {
            if (control is CheckBox)
            {
                ((CheckBox)control).Checked = Convert.ToBoolean(value);
            }
            else if (control is FogNumericControl)
            {
                ((FogNumericControl)control).Value = value;
            }
        }

        protected override object GetControlValue(Control control, object controlPart)
        {
            if (control is CheckBox)
            {
                // Stores a boxed int, not a bool: checking the box writes 1 into the field,
                // unchecking writes 0.
                return ((CheckBox)control).Checked ? (object)1 : (object)0;
            }
            else if (control is FogNumericControl)
            {
                return ((FogNumericControl)control).Value;
            }
            return null;
        }

        void FOGRowDictionaryLogics_CheckedChanged(object sender, EventArgs e)
        {
            // The cast holds because these handlers are attached only to CheckBox and
            // FogNumericControl instances.
            Control control = (Control)sender;
            if (CurrentRow != null)
            {
                // Every binding with this control's name is stored, whatever its part.
                StoreControlValue(control);
            }
        }

        /// <summary>
        /// Fires each time the control's Text changes, so the row follows every change rather than
        /// only a final value.
        /// </summary>
        void FOGRowDictionaryLogics_TextChanged(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            if (CurrentRow != null)
            {
                StoreControlValue(control);
            }
        }

        /// <summary>
        /// Matches bindings by name only, so each binding of this control gets a value from
        /// GetControlValue for its own part; the overrides here ignore the part, giving each the
        /// same value.
        /// </summary>
        private void StoreControlValue(Control control)
        {
            IFogRow row = CurrentRow;
            foreach (KeyValuePair<ControlBinding, int> kvp in m_fieldIndexByControlName)
            {
                if (kvp.Key.ControlName == control.Name)
                {
                    row[kvp.Value] = GetControlValue(control, kvp.Key.ControlPart);
                }
            }
        }
    }

    /// <summary>
    /// Handles several rows per ID: the combobox shows one entry per ID, and bindings choose a row
    /// from that ID's list by position.
    /// </summary>
    public class FOGRowListDictionaryLogics : FOGBaseRowDictionaryLogics
    {
        private Dictionary<string, string> m_controlEventRegister = new Dictionary<string,string>();

        /// <summary>
        /// Maps each binding to a position in the ID's row list and a field index.
        /// </summary>
        protected IDictionary<ControlBinding, ObjectBinding> m_objectInfoByControlInfo = new Dictionary<ControlBinding, ObjectBinding>();

        public FOGRowListDictionaryLogics(IFogElement element, FOGKeyValueCombobox idCombobox, 
            Button addButton, Button deleteButton, IWin32Window parentWindow)
            : base(element, idCombobox, addButton, deleteButton, parentWindow)
        {
            // A brand-new ID gets one row unless callers change this.
            DefaultRowCount = 1;
        }

        /// <summary>
        /// objectDistinguisherIndex picks the row within the ID's list; bindings with a negative
        /// index are stored but skipped when controls are filled.
        /// </summary>
        public void AssociateControl(Control control, object controlPart, string fogFieldName, int objectDistinguisherIndex)
        {
            m_objectInfoByControlInfo.Add(new ControlBinding(control.Name, controlPart), new ObjectBinding(objectDistinguisherIndex, Element.Fields.FindESRIIndex(fogFieldName)));
            RegisterControl(control, controlPart);
        }

        public int DefaultRowCount
        {
            get;
            set;
        }

        public override void InitializeFirst(string selectedID)
        {
            m_idCombobox.BeginUpdate();

            try
            {
                // Only the first row seen for each ID goes into the combobox, so rows A, A, B give
                // items A and B, and CurrentRow is the first A.
                Dictionary<string, IFogRow> firstRowForID = new Dictionary<string, IFogRow>();

                m_idCombobox.Items.Clear();
                foreach (IFogRow row in Rows)
                {
                    if (row != null
                        && row.RowStatus != FogRowStatuses.Deleted)
                    {
                        string ID = GetIDFromRow(row);
                        if (!firstRowForID.ContainsKey(ID))
                        {
                            firstRowForID.Add(ID, row);
                            m_idCombobox.AddNamedItem(ID, row);
                        }
                    }
                }
                m_idCombobox.AutoAdjustSizeToFit();

                if (!string.IsNullOrEmpty(selectedID))
                {
                    IFogRow selectedRow;
                    // The lookup uses the local map built above, so an ID not listed leaves
                    // selectedRow null and the first item is selected.
                    firstRowForID.TryGetValue(selectedID, out selectedRow);

                    if (selectedRow != null
                        && selectedRow.RowStatus != FogRowStatuses.Deleted)
                    {
                        m_idCombobox.SelectItemByValue(selectedRow);
                    }
                    else
                    {
                        m_idCombobox.SelectFirstItem();
                    }
                }
                else
                {
                    m_idCombobox.SelectFirstItem();
                }
            }
            finally
            {
                m_idCombobox.EndUpdate();
            }
            UpdateControlsForCurrentSelection();
        }

        protected override void UpdateControlsForCurrentSelection()
        {
            if (m_idCombobox.SelectedIndex >= 0)
            {
                IFogRow selectedRow = CurrentRow;

                if (selectedRow != null)
                {
                    // The current row's ID keys the full list, which holds every row for that ID,
                    // not only the one shown in the combobox.
                    string soilClass = CurrentID;
                    IList<IFogRow> rowList = RowIdListCollection[soilClass];

                    foreach (KeyValuePair<ControlBinding, ObjectBinding> kvp in m_objectInfoByControlInfo)
                    {
                        if (kvp.Value.DistinguishingIndex >= 0)
                        {
                            SetControlValue(m_controlNameByControl.GetByStringSynonym(kvp.Key.ControlName), kvp.Key.ControlPart, rowList[kvp.Value.DistinguishingIndex][kvp.Value.FieldIndex]);
                        }
                    }
                }
            }
            RaiseOnCurrentRowChanged();
        }

        /// <summary>
        /// Removes the whole group for the row's ID, not just the row passed in.
        /// </summary>
        protected override void RemoveRow(IFogRow row)
        {
            string soilClass = GetIDFromRow(row);
            RowIdListCollection.Remove(soilClass);
        }

        protected override void TryAddRowForID(string newItemId)
        {
            // An existing non-empty list whose first row is not Deleted gives a warning and no
            // change. If it is Deleted, every row in the list is reset to defaults, re-IDed and
            // marked Modified, keeping the list's own count. With no list, DefaultRowCount clones
            // are added; with a count of 3, InitNewRow sees indices 0, 1 and 2.
            IList<IFogRow> rowList = RowIdListCollection[newItemId];

            if (rowList != null
                && rowList.Count > 0)
            {
                // The first row's status stands for the whole group.
                if (rowList[0].RowStatus != FogRowStatuses.Deleted)
                {
                    CommonUtils.ShowMessage(m_parentWindow, Common.Properties.Resources.ITEM_EXISTS, Common.Properties.Resources.WARNING_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                for (int idSymbIdx = 0; idSymbIdx < rowList.Count; idSymbIdx++)
                {
                    IFogRow newRow = rowList[idSymbIdx];
                    // Defaults are copied before the ID is set, so the new ID survives.
                    newRow.FromFogRow(DefaultRow);

                    SetIDToRow(newRow, newItemId);
                    rowList[idSymbIdx].RowStatus = FogRowStatuses.Modified;
                }
            }
            else
            {
                for (int idSymbIdx = 0; idSymbIdx < DefaultRowCount; idSymbIdx++)
                {
                    IFogRow newRow = DefaultRow.Clone();

                    SetIDToRow(newRow, newItemId);
                    InitNewRow(newRow, idSymbIdx);
                    RowIdListCollection.Add(newRow);
                }
            }
            InitializeFirst(newItemId);
        }

        /// <summary>
        /// Empty hook for subclasses; receives each new row and its position in the group.
        /// </summary>
        protected virtual void InitNewRow(IFogRow row, int newRowIndex)
        {
        }

        /// <summary>
        /// The as-cast gives null when Rows is some other collection type.
        /// </summary>
        protected IFogRowIdSortedListCollection RowIdListCollection
        {
            get
            {
                return Rows as IFogRowIdSortedListCollection;
            }
        }

        /// <summary>
        /// Unhooks events once per binding before clearing the maps and passing on to the base
        /// cleanup.
        /// </summary>
        public override void Dispose()
        {
            foreach (ControlBinding binding in m_objectInfoByControlInfo.Keys)
            {
                RemoveControlEvent(m_controlNameByControl.GetByStringSynonym(binding.ControlName), binding.ControlPart);
            }
            m_objectInfoByControlInfo = null;
            m_controlNameByControl = null;
            base.Dispose();
        }

        /// <summary>
        /// Names a row within an ID's list, by position or by a comparable value, together with the
        /// field to read.
        /// </summary>
        protected class ObjectBinding
        {
            /// <summary>
            /// Chains with index -1, which UpdateControlsForCurrentSelection skips.
            /// </summary>
            public ObjectBinding(int fieldIndex)
                :this(-1, null, fieldIndex)
            {
            }

            public ObjectBinding(int distinguishingIndex, int fieldIndex)
                : this(distinguishingIndex, null, fieldIndex)
            {
            }

            public ObjectBinding(IComparable distinguishingValue, int fieldIndex)
                : this(-1, distinguishingValue, fieldIndex)
            {
            }

            public ObjectBinding(int distinguishingIndex, IComparable distinguishingValue, int fieldIndex)
            {
                DistinguishingValue = distinguishingValue;
                DistinguishingIndex = distinguishingIndex;
                FieldIndex = fieldIndex;
            }

            public IComparable DistinguishingValue
            {
                get;
                set;
            }

            public int DistinguishingIndex
            {
                get;
                set;
            }

            public int FieldIndex
            {
                get;
                set;
            }

            /// <summary>
            /// True when field indices match and either both values are null or both non-null, or
            /// both share the same non-negative index; so (0, field 5) and (1, field 5) with null
            /// values compare equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is ObjectBinding && ((ObjectBinding)obj).FieldIndex == FieldIndex)
                {
                    if ((((ObjectBinding)obj).DistinguishingValue == null) == (DistinguishingValue == null)
                        || (DistinguishingIndex >= 0 && DistinguishingIndex == ((ObjectBinding)obj).DistinguishingIndex))
                    {
                        return true;
                    }
                }
                return false;
            }

            public override int GetHashCode()
            {
                int hash = FieldIndex;
                // Combines the field index hash with the value hash, or the index hash when there
                // is no value.
                return hash.GetHashCode() | (DistinguishingValue != null ? DistinguishingValue.GetHashCode() : DistinguishingIndex.GetHashCode());
            }
        }
    }
}
