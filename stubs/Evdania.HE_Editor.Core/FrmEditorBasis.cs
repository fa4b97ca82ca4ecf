// Stands in for the maker's library Evdania.HE_Editor.Core (the common base of its table dialogs).
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// A table dialog of the editor: one row per object of one class of the model, edited in place,
    /// with OK and Cancel. OK checks the name of each object first; a dialog shown beside the
    /// map (not modal) closes itself on OK and on Cancel.
    /// </summary>
    public abstract class FrmEditorBasis : Form
    {
        private EvdaniaSystem _system;

        protected FrmEditorBasis()
        {
            Grid = new Table { Dock = DockStyle.Fill, AutoGenerateColumns = true, AllowUserToAddRows = false };
            Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            cancel.Click += (s, e) => { if (!Modal) { Close(); } };
            var ok = new Button { Text = "OK" };
            // Mono's dialog closes as soon as its result is set: the names are checked first.
            ok.Click += (s, e) => { if (CheckEntityName()) { DialogResult = DialogResult.OK; if (!Modal) { Close(); } } };
            Buttons.Controls.Add(cancel);
            Buttons.Controls.Add(ok);
            CancelButton = cancel;
            Controls.Add(Grid);
            Controls.Add(Buttons);
            Width = 800;
            Height = 500;
        }

        protected DataGridView Grid { get; private set; }

        /// <summary>
        /// The grid, beginning a new object only on the empty row under the objects: Mono's grid begins one each
        /// time its last row is entered, also while it moves the current cell in beginning one.
        /// </summary>
        private sealed class Table : DataGridView
        {
            protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
            {
                if (e.Row.DataBoundItem == null)
                {
                    int column = CurrentCell.ColumnIndex;
                    base.OnUserAddedRow(e);
                    // On an empty table it moves the current cell to the first column meanwhile.
                    if (CurrentCell != null && CurrentCell.ColumnIndex != column)
                    {
                        CurrentCell = CurrentRow.Cells[column];
                    }
                }
            }
        }

        protected FlowLayoutPanel Buttons { get; private set; }

        /// <summary>The model the dialog edits; setting it fills the table.</summary>
        public EvdaniaSystem ExtranSystem
        {
            get { return _system; }
            set
            {
                _system = value;
                Grid.DataSource = value == null ? null : LoadObjects(value);
            }
        }

        /// <summary>The objects of the model the table shows.</summary>
        protected abstract IList LoadObjects(EvdaniaSystem system);

        /// <summary>The object of the current row; null when the table is empty or on its new row.</summary>
        public BusinessEntity CurrentObject
        {
            get { return Grid.CurrentRow == null || Grid.CurrentRow.IsNewRow ? null : Grid.CurrentRow.DataBoundItem as BusinessEntity; }
        }

        /// <summary>Opens the dialog on the given object of the given model.</summary>
        public void InitDialogWithObject(object dataObject, EvdaniaSystem system, object parent = null)
        {
            ExtranSystem = system;
            if (dataObject == null)
            {
                return;
            }
            foreach (DataGridViewRow row in Grid.Rows)
            {
                if (ReferenceEquals(row.DataBoundItem, dataObject) && row.Cells.Count > 0)
                {
                    Grid.CurrentCell = row.Cells[0];
                    break;
                }
            }
        }

        /// <summary>True when each object of the table (or the current object with the given name) passes <see cref="CheckName"/>.</summary>
        protected virtual bool CheckEntityName(string name = null)
        {
            return name != null ? CheckName(CurrentObject, name) : Grid.Rows.Cast<DataGridViewRow>().All(r => r.IsNewRow || CheckName(r.DataBoundItem as BusinessEntity, null));
        }

        /// <summary>
        /// True when the object (or the given name) has a name that no other object of its
        /// class in the model carries.
        /// </summary>
        private bool CheckName(BusinessEntity current, string name)
        {
            string checkedName = name ?? current?.Name;
            if (current == null && name == null)
            {
                return true;
            }
            if (string.IsNullOrEmpty(checkedName))
            {
                MessageBox.Show(this, "Der Name darf nicht leer sein.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (_system != null && current != null
                && _system.GetList<BusinessEntity>(e => e.GetType() == current.GetType() && e.Name == checkedName && !ReferenceEquals(e, current)).Any())
            {
                MessageBox.Show(this, "Der Name " + checkedName + " ist bereits vergeben.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
    }

    /// <summary>A table dialog of the objects of one class of the model.</summary>
    public class FrmEditorBasis<T> : FrmEditorBasis where T : BusinessEntity
    {
        protected override IList LoadObjects(EvdaniaSystem system)
        {
            return new BindingList<T>(system.GetList<T>());
        }
    }
}
