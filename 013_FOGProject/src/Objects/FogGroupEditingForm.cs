/*
 * Edits many features of one map layer at once: a combo box lists layers from the group-editing
 * factory, a checked list shows the chosen layer's features, and that layer's group control edits
 * all checked rows together. Changing layer reloads the group, rebuilds the list and swaps in the
 * control. Edits from the control flow through OnChangeGroupValue into every checked object, and
 * UpdateControls recomputes the shared, average, minimum and maximum values the control shows. A
 * shared counter stops nested refreshes fired by list and combo events. OK and Apply validate
 * every listed layer, may repair warnings, then save and refresh the map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.Objects.GroupEditing;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using Math = System.Math;
using FOGCursor = FOG.Common.FOGCursor;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.Objects
{
    internal class FogGroupEditingForm : StandardApplicationDialog, IFOGGroupEditingForm
    {
        /// <summary>
        /// Display texts for null values and for the two boolean states, used both when filling
        /// list cells and when turning edited values back into text.
        /// </summary>
        private readonly string m_nullValueText = Resources.NULL_TEXT;
        private readonly string m_falseText = Resources.FALSE_TEXT;
        private readonly string m_trueText = Resources.TRUE_TEXT;
        private IBelnoTra m_extension;
        private ApplicationContext m_appContext;
        /// <summary>
        /// Form size taken right after the designer layout; UpdateCurrentGroupObject builds
        /// MinimumSize from it plus the height of the group control shown.
        /// </summary>
        private Size m_initSize = Size.Empty;
        /// <summary>
        /// Internal name of the layer whose columns and group control are shown. Only
        /// UpdateCurrentGroupObject assigns it, so UpdateCurrentLayer still sees the previous name
        /// while it rebuilds, and can tell whether the columns must be recreated.
        /// </summary>
        private string m_currentName;
        private IFogGroupObjectControl m_currentObjectControl;
        private IFogProject m_project;
        /// <summary>
        /// The delegates are kept in fields so the same instances can be detached from the group
        /// control when the layer changes and in Dispose.
        /// </summary>
        private ChangeGroupValueEventHandler m_changeGroupValueEventHandler;
        private EventHandler<ChangeParameterEventArgs> m_changeGroupParameterEventHandler;
        private readonly Color m_selectedRowColor = Color.FromArgb(220, 255, 255);
        private readonly Color m_changedRowColor = Color.FromArgb(255, 200, 200);
        private readonly Color m_changedCellColor = Color.FromArgb(255, 220, 220);
        /// <summary>
        /// Shared by UpdateLayers, UpdateCurrentLayer, UpdateCurrentGroupObject, ForeachItem and
        /// the event handlers; while any of them holds it, list and combo events triggered by their
        /// own changes return early instead of refreshing again.
        /// </summary>
        private readonly ReentrancyBlocker m_locker = new ReentrancyBlocker();
        /// <summary>
        /// Holds Apply and OK, whose enabled state the constructor ties to the editor's edit state.
        /// </summary>
        private readonly EditModeOnlyControlsMediator m_editModeMediator;

        private System.ComponentModel.IContainer components;
        private ComboBox cmbLayers;
        private Label label1;
        private ListView lstObjects;
        private Panel pnObject;
        private Button bttOK;
        private Button bttApply;
        private Button bttCancel;
        private CheckBox chcShowSelectionOnly;
        private ContextMenuStrip SelectionMenu;
        private ToolStripMenuItem btnDeselectAll;
        private ToolStripMenuItem btnInvertSelection;
        private FOGSplitButton btnSelectioManager;
        private ToolStripMenuItem btnSelectAll;
        private Button btnHelp;

        public FogGroupEditingForm()
        {
            // The mediator is created after InitializeComponent because it needs the button
            // instances that method creates.
            InitializeComponent();
            DialogHelpCode = FogHelpCodes.GroupEditingDialog;
			m_editModeMediator = new EditModeOnlyControlsMediator();
			m_editModeMediator.AddButton(bttApply);
			m_editModeMediator.AddButton(bttOK);
        }

        public FogGroupEditingForm(IFogProject project, bool showSelectionOnly)
            : this()
        {
            // Any failure here is shown as a message and swallowed, so the form still exists; the
            // later code guards on GroupEditingFactory being non-null.
            try
            {
                m_project = project;
                m_extension = project.Structure.Extension;
                m_appContext = new ApplicationContext(project.Structure.Application);
                // Captured before any group control is inserted, so it is the bare dialog size.
                m_initSize = new Size(Width, Height);
                // The checkbox handler is attached only in OnLoad, so this assignment does not
                // trigger a layer reload before the form is shown.
                ShowSelectionOnly = showSelectionOnly;

                m_editModeMediator.Initialize(m_extension.Editor.EditorEvents);

                // Apply and OK start enabled only if the project workspace is already being
                // edited; later changes arrive through the editor events given to Initialize.
                m_editModeMediator.SetEnabledState(m_appContext.IsWorkspaceInEditState(m_project.Structure.Workspace));
                
                // A project switch closes the dialog; the subscription is removed again in
                // OnFormClosed.
                m_extension.ProjectRepository.OnCurrentProjectChanged +=
                    OnCurrentProjectChanged;

                GroupEditingFactory = project.Structure.CreateGroupEditingObjectFactory();
                GroupEditingFactory.GroupSaved += GroupEditingFactory_GroupSaved;
                GroupEditingFactory.GroupSaving += GroupEditingFactory_GroupSaving;
            }
            catch (Exception error)
            {
                CommonUtils.ShowErrorMessage(null, error.ToString());
            }
        }

        private bool ShowSelectionOnly
        {
            get { return chcShowSelectionOnly.Checked; }
            set { chcShowSelectionOnly.Checked = value; }
        }

        public IFogGroupEditingContent GroupEditingFactory { get; private set; }

        /// <summary>
        /// Orders list rows by the value of one field in each row's edited object, reading the
        /// direction from the group's presentation at every comparison so a toggled order takes
        /// effect without a new comparer.
        /// </summary>
        private sealed class ColumnComparer : IComparer
        {
            private readonly int m_fieldIndex = -1;
            private readonly IFogElementGroupEditing m_group;
            public ColumnComparer(IFogElementGroupEditing group, int fieldIndex)
            {
                m_group = group;
                m_fieldIndex = fieldIndex;
            }

            public int Compare(object x, object y)
            {
                try
                {
                    var objX = (IFogGroupEditedObject)((ListViewItem)x).Tag;
                    var objY = (IFogGroupEditedObject)((ListViewItem)y).Tag;
                    // A negative index, such as the untagged checkbox column gives, leaves every
                    // pair equal and the order unchanged; so does any exception during the lookup.
                    if (m_fieldIndex >= 0)
                    {
                        object valueX = objX.Values[m_fieldIndex];
                        object valueY = objY.Values[m_fieldIndex];
                        int result = CompareObjects(valueX, valueY);
                        // Example: with values 2 and 5 the result is -1; in descending order it
                        // becomes 1, so 5 comes first.
                        return m_group.Presentation.SortOrder == SortOrder.Ascending ? result : -1 * result;
                    }
                }
                catch (Exception)
                {
                }
                return 0;
            }

            /// <summary>
            /// Nulls sort before any non-null value (null against 5 gives -1, 5 against null gives
            /// 1). Two non-null values are compared only when they share the exact same runtime
            /// type and it is IComparable; otherwise, as with an int against a double, they count
            /// as equal.
            /// </summary>
            private static int CompareObjects(object x, object y)
            {
                try
                {
                    if (x != null && y != null)
                    {
                        if (x.GetType().Equals(y.GetType()) && x is IComparable)
                        {
                            return ((IComparable)x).CompareTo(y);
                        }
                    }
                    else if (x == null && y != null)
                    {
                        return -1;
                    }
                    else if (x != null)
                    {
                        return 1;
                    }
                    return 0;
                }
                catch (Exception)
                {
                }
                return 0;
            }
        }

        /// <summary>
        /// Counts open scopes rather than holding a flag, so nested Enter calls such as ForeachItem
        /// run from the checkbox handler unblock only when the outermost using block ends.
        /// </summary>
        private class ReentrancyBlocker : IDisposable
        {
            private int m_counter;

            public bool Blocked
            {
                get { return m_counter > 0; }
            }

            /// <summary>
            /// Returns itself so the call can sit in a using statement; disposing decrements the
            /// count. Every Enter must be paired with one Dispose or Blocked stays true for the
            /// life of the form.
            /// </summary>
            public IDisposable Enter()
            {
                m_counter++;
                return this;
            }

            void IDisposable.Dispose()
            {
                m_counter--;
            }
        }

        /// <summary>
        /// Item bound to the layer combo box: FogElementName is the ValueMember used to look groups
        /// up, DisplayText is the DisplayMember shown to the user.
        /// </summary>
        private class LayerInfo
        {
            public string FogElementName { get; set; }

            public string DisplayText { get; set; }

            public override string ToString()
            {
                return DisplayText;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The checkbox handler is attached here rather than in the designer, and layers are
            // loaded only when the constructor got as far as creating the factory.
            if (GroupEditingFactory != null)
            {
				chcShowSelectionOnly.CheckedChanged +=
					chcShowSelectionOnly_CheckedChanged;
                UpdateLayers();
            }
			// Centers the dialog in the primary screen's working area; for example a 1920 pixel
			// wide area and an 800 pixel wide form give a left edge of 560.
			Location = new Point(
				(Screen.PrimaryScreen.WorkingArea.Right - Screen.PrimaryScreen.WorkingArea.Left - Width) / 2,
				(Screen.PrimaryScreen.WorkingArea.Bottom - Screen.PrimaryScreen.WorkingArea.Top - Height) / 2);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                // Handlers are detached before the references are cleared so the factory and
                // project repository do not keep calling into a closed form.
                if (GroupEditingFactory != null)
                {
                    GroupEditingFactory.GroupSaved -= GroupEditingFactory_GroupSaved;
                    GroupEditingFactory.GroupSaving -= GroupEditingFactory_GroupSaving;
                }
                if (m_extension != null)
                {
                    m_extension.ProjectRepository.OnCurrentProjectChanged -=
                        OnCurrentProjectChanged;
                }
            }
            catch (Exception)
            {
            }
            m_project = null;
            m_extension = null;
            base.OnFormClosed(e);

            // Runs after base.OnFormClosed so focus goes back to the host application only once
            // the dialog has finished closing.
            m_appContext.ActivateApplicationWindow();
            m_appContext = null;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }
            // Escape closes the dialog unless a handler before this one already consumed the key.
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The current group control is detached from this form's handlers. It is disposed
                // here only when it is not inside pnObject, since controls still in pnObject are
                // disposed with the form's own control tree.
                if (m_currentObjectControl != null)
                {
                    if (m_changeGroupValueEventHandler != null)
                    {
                        m_currentObjectControl.OnChangeGroupValue -= 
                            m_changeGroupValueEventHandler;
                    }
                    if (m_changeGroupParameterEventHandler != null)
                    {
                        m_currentObjectControl.ParameterChangeRequested -=
                            m_changeGroupParameterEventHandler;
                    }
                    var groupControl = m_currentObjectControl.GroupControl;
                    if (groupControl != null && !pnObject.Controls.Contains(groupControl))
                    {
                        groupControl.Dispose();
                    }
                }
                if (components != null)
                {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        private void chcShowSelectionOnly_CheckedChanged(object sender, EventArgs e)
	    {
            using (m_locker.Enter())
            {
                // Turning the filter on unchecks rows whose feature was not in the map selection;
                // the unchecks run under the locker, so ItemChecked only clears IsUsed and does
                // not refresh each time.
                if (ShowSelectionOnly)
                {
                    ForeachItem(lstObjects.CheckedItems.OfType<ListViewItem>(),
                        delegate(ListViewItem item)
                            {
                                var tag = (IFogGroupEditedObject) item.Tag;
                                if (!tag.Parameters.IsFromSelection)
                                {
                                    item.Checked = false;
                                }
                            }
                        );
                }
            }
            // Runs outside the using block, otherwise UpdateLayers would see the locker held and
            // return at once; the filter changes which layers and rows are listed.
            if (GroupEditingFactory != null)
            {
                UpdateLayers();
            }
	    }

        private void cmbLayers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Binding a new data source in UpdateLayers raises this event while the locker is
            // held; UpdateLayers then calls UpdateCurrentLayer itself once.
            if (m_locker.Blocked)
            {
                return;
            }
            UpdateCurrentLayer();
        }

        private IEnumerable<string> InvolvedFogElementNames
        {
            get
            {
                // Every layer currently offered in the combo box, used by validation and warning
                // repair so OK and Apply cover all listed layers, not just the one shown. Empty
                // before any layer list is bound.
                var layers = cmbLayers.DataSource as IEnumerable<LayerInfo> ??
                             Enumerable.Empty<LayerInfo>();
                return layers.Select(l => l.FogElementName);
            }
        }

        private void GroupEditingFactory_GroupSaved(IFogElementGroupEditing groupDescription)
        {
            // Save notifications are forwarded to the group editing logic only for the layer
            // currently shown, and only while a group control is attached.
            if (m_currentObjectControl != null && groupDescription != null && 
                groupDescription.Name == m_currentName)
            {
                groupDescription.Element.FogObjectGroup.GroupEditing.OnSaved(groupDescription);
            }
        }

        private void GroupEditingFactory_GroupSaving(IFogElementGroupEditing groupDescription)
        {
            if (m_currentObjectControl != null && groupDescription != null &&
                groupDescription.Name == m_currentName)
            {
                groupDescription.Element.FogObjectGroup.GroupEditing.OnSaving(groupDescription);
            }
        }

		private void OnCurrentProjectChanged()
		{
		    Close();
		}

		/// <summary>
		/// Handles a value typed into the group control: fieldName is a field's internal name. The
		/// value is converted once, then written into each checked object whose value differs, any
		/// fields computed from it are refreshed in that row, and the control's summaries are
		/// recomputed. Any exception ends the pass quietly, leaving rows already changed as they
		/// are.
		/// </summary>
		private void OnChangeGroupValue(string fieldName, object value)
		{
			try
			{
			    var element = GroupEditingFactory.GetObjectGroup(m_currentName).Element;
                var groupEditing = element.FogObjectGroup.GroupEditing;

				int fieldIndex = element.Fields.FindESRIIndex(fieldName);
				// A field the layer does not have is ignored.
				if (fieldIndex < 0)
				{
				    return;
				}
				// Starts with the edited field; names of calculated fields actually shown in the
				// list are added so their summaries in the control are recomputed at the end.
				var calculatedFields = new List<string>(new[] {fieldName});
				var calculatedFieldIndexes = new List<int>();
                // Booleans from the control are stored as shorts (see GetValidRealValue); the text
                // is computed once and reused for every row.
                object newValue = GetValidRealValue(element.Fields[fieldIndex], value);
                var newTextValue = GetValidTextValue(element.Fields[fieldName], newValue);
				foreach (ListViewItem item in lstObjects.CheckedItems)
				{
					var iteratedObj = (IFogGroupEditedObject)item.Tag;
					object oldValue;
                    // Objects lacking the field, or already holding the new value, are skipped, so
                    // they neither change nor trigger calculations.
                    if (!iteratedObj.Values.TryGetValue(fieldIndex, out oldValue) ||
                        CommonUtils.AreObjectsEqual(oldValue, newValue))
                    {
                        continue;
                    }
                    iteratedObj.Values[fieldIndex] = newValue;
                    // PerformCalculation returns the names of fields it recomputed from the new
                    // value on this object; their indexes are collected to update those cells in
                    // this row only.
                    foreach (var calculatedName in ((IFogObjectGroupEditingImpl)groupEditing).PerformCalculation(fieldName, (FogGroupEditedObject)iteratedObj))
                    {
                        calculatedFieldIndexes.Add(element.Fields.FindESRIIndex(calculatedName));
                    }
                    // Column i matches SubItems[i] because column 0 is the untagged checkbox
                    // column and each row adds one subitem per field in the same field order,
                    // after the item's own text.
                    for (var i = 0; i < lstObjects.Columns.Count; i++)
                    {
                        var fogName = lstObjects.Columns[i].Tag as string;
                        if (fogName == null)
                        {
                            continue;
                        }
                        var subitem = item.SubItems[i];
                        foreach (var index in calculatedFieldIndexes)
                        {
                            // The edited field is set below from newTextValue, so a calculation
                            // reporting it back is skipped here.
                            if (index == fieldIndex)
                            {
                                continue;
                            }
                            var field = element.Fields[index];
                            if (field != null && fogName == field.InternalName)
                            {
                                if (!calculatedFields.Contains(field.InternalName))
                                {
                                    calculatedFields.Add(field.InternalName);
                                }
                                subitem.Text = GetValidTextValue(field, iteratedObj.Values[index]);
                                SetItemColor(item, subitem, index);
                            }
                        }
                        if (fogName != fieldName)
                        {
                            continue;
                        }
                        subitem.Text = newTextValue;
                        SetItemColor(item, subitem, fieldIndex);
                    }
                    // Cleared per row because each object can report a different set of calculated
                    // fields.
                    calculatedFieldIndexes.Clear();
				}
				// Summaries are refreshed per field rather than with UpdateControls(null), which
				// would also reset every group value in the control.
				foreach (var calcField in calculatedFields)
				{
				    if (!string.IsNullOrEmpty(calcField))
				    {
				        UpdateControls(calcField);
				    }
				}
			}
			catch (Exception)
			{
			}
			
		}

		private void OnChangeGroupParameter(object sender, ChangeParameterEventArgs e)
		{
			// The control must supply the action to run; it is applied to the parameters of each
			// checked object in turn.
			if (e.Modifier == null)
			{
				throw new InvalidOperationException("Modfier is not specified");
			}
		    foreach (ListViewItem item in lstObjects.CheckedItems)
		    {
		        var objectToEdit = (IFogGroupEditedObject) item.Tag;
		        e.Modifier.Invoke(objectToEdit.Parameters);
		    }
		}

	    private void lstObjects_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			((IFogGroupEditedObject)e.Item.Tag).Parameters.IsUsed = 
				e.Item.Checked;
            if (!m_locker.Blocked)
            {
                UpdateCurrentGroupObject();
			}
		}

		private void lstObjects_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			try
			{
				var column = ((ListView)sender).Columns[e.Column];
				var fogName = (string)column.Tag;
				var group = GroupEditingFactory.GetObjectGroup(m_currentName);
				var presentation = group.Presentation;
				// Clicking the sorted column again flips the order; clicking another column sorts
				// it ascending. The state lives in the group's presentation, so it is kept per
				// layer.
				if (presentation.SortedField == fogName)
				{
					presentation.SortOrder = presentation.SortOrder == SortOrder.Ascending
					                         	? SortOrder.Descending
					                         	: SortOrder.Ascending;
				}
				else
				{
					presentation.SortedField = fogName;
					presentation.SortOrder = SortOrder.Ascending;
				}

				// A new comparer is assigned on every click; assigning ListViewItemSorter makes
				// the list sort again.
				lstObjects.ListViewItemSorter = new ColumnComparer(
					group, group.Element.Fields.FindESRIIndex(fogName));
			}
			catch (Exception)
			{

			}
		}

	    private void lstObjects_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
	    {
            try
            {
                // Widths are written into the presentation so UpdateCurrentLayer reuses them when
                // the columns are rebuilt; the checkbox column has no Tag and is not stored.
                if (m_currentName != null)
                {
                    var column = lstObjects.Columns[e.ColumnIndex];
                    if (column.Tag != null)
                    {
                        var fogName = (string)column.Tag;
                        var presentation = GroupEditingFactory.GetObjectGroup(m_currentName).Presentation;
                        presentation[fogName].Width = column.Width;
                    }
                }
            }
            catch (Exception)
            {
            }
	    }

		private void bttSelectAll_Click(object sender, EventArgs e)
		{
            // Each selection command changes check marks inside ForeachItem, so ItemChecked does
            // not refresh per row, then refreshes the group control once.
            ForeachItem(lstObjects.Items.OfType<ListViewItem>(),
		                item =>
		                    {
		                        item.Checked = true;
		                    });
		    UpdateCurrentGroupObject();
		}

		private void bttDeselectAll_Click(object sender, EventArgs e)
		{
            ForeachItem(lstObjects.Items.OfType<ListViewItem>(),
                        item =>
                        {
                            item.Checked = false;
                        });
			UpdateCurrentGroupObject();
		}

		private void bttSelectInitial_Click(object sender, EventArgs e)
		{
            // Wired to the split button's main click: re-checks exactly the rows whose features
            // came from the map selection and unchecks the rest.
            ForeachItem(lstObjects.Items.OfType<ListViewItem>(),
                        item =>
                        {
                            item.Checked = ((IFogGroupEditedObject) item.Tag).Parameters.IsFromSelection;
                        });
		    UpdateCurrentGroupObject();
		}

	    private void btnInvertSelection_Click(object sender, EventArgs e)
	    {
            ForeachItem(lstObjects.Items.OfType<ListViewItem>(),
                        item =>
                        {
                            item.Checked = !item.Checked;
                        });
            UpdateCurrentGroupObject();
	    }

		private void bttOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Validation can itself close the dialog (errors answered Yes) or stop here
				// (errors or Cancel), in which case nothing is saved.
				if (ValidateItems(true))
				{
					ApplyChanges();
				    DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (Exception error)
			{
                CommonUtils.ShowErrorMessage(this, error.ToString());
			}
		}

		private void bttApply_Click(object sender, EventArgs e)
		{
			try
			{
			    // Apply keeps the dialog open: after saving, the current layer is reloaded so the
			    // list shows saved values and their colors.
			    if (!ValidateItems(false))
			    {
			        return;
			    }
				ApplyChanges();
				UpdateCurrentLayer();
			}
			catch (Exception error)
			{
                CommonUtils.ShowErrorMessage(this, error.ToString());
			}
		}

		private void bttCancel_Click(object sender, EventArgs e)
		{
		    DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
		    ShowHelp();
		}

        /// <summary>
        /// Saves every group through the factory, then redraws the active map so the new values
        /// appear.
        /// </summary>
        private void ApplyChanges()
        {
            GroupEditingFactory.Save();
            m_appContext.DefaultMapContext.Refresh();
        }

		/// <summary>
		/// Rebuilds the layer combo box: only feature classes shown as feature layers are listed,
		/// and with the filter on only those with selected features. The previously chosen layer is
		/// reselected by name, and the list and control are rebuilt afterwards.
		/// </summary>
		private void UpdateLayers()
		{
            if (m_locker.Blocked)
            {
                return;
            }
            using (var waitHelper = new WaitCursorHelper())
            {
                waitHelper.Start();
                using (m_locker.Enter())
                {
                    try
                    {
                        // Read before the data source is cleared, since clearing it drops the
                        // selection.
                        var currentName = cmbLayers.SelectedValue as string;
                        // Unbinding first lets the members and the new list be assigned without
                        // the combo box binding the new list with stale member names.
                        cmbLayers.DataSource = null;
                        var list = new List<LayerInfo>();
                        foreach (var description in GroupEditingFactory)
                        {
                            var element = description.Element;
                            if (element.IsFeatureClass && element.IsFeatureLayer)
                            {
                                if (element.IsExistSelection || !ShowSelectionOnly)
                                {
                                    // Example display text: a layer shown as Roads with 3 of 120
                                    // features selected reads "Roads  (3 … 120)", with the
                                    // resource word between the two counts.
                                    var info = 
                                        new LayerInfo
                                            {
                                                FogElementName = element.InternalName,
                                                DisplayText = 
                                                string.Format("{0}  ({1} {2} {3})", 
                                                              element.DisplayName,
                                                              element.SelectedFeatureCount,
                                                              Resources.GROUP_EDITING_SELECTED_FROM,
                                                              element.RowCount)
                                            };
                                    list.Add(info);
                                }
                            }
                        }
                        cmbLayers.DisplayMember = "DisplayText";
                        cmbLayers.ValueMember = "FogElementName";
                        cmbLayers.DataSource = list;
                        if (currentName != null)
                        {
                            cmbLayers.SelectedValue = currentName;
                        }
                    }
                    catch (Exception error)
                    {
                        CommonUtils.ShowErrorMessage(this, error.ToString());
                    }
                }
                // Called after leaving the locker scope so UpdateCurrentLayer is not blocked by
                // this method's own lock.
                UpdateCurrentLayer();
            }
        }

		/// <summary>
		/// Reloads the chosen layer's group and rebuilds the list: columns only when the layer
		/// changed, rows every time. Cell texts are translated through lookup tables for domain,
		/// boolean and origin-ID fields. Ends by refreshing the group control.
		/// </summary>
		private void UpdateCurrentLayer()
		{
            if (m_locker.Blocked)
            {
                return;
            }
            using (m_locker.Enter())
            {
                lstObjects.BeginUpdate();

                try
                {
                    //--------------------------------------------------------
                    // Initializing
                    //--------------------------------------------------------
                    var currentName = cmbLayers.SelectedValue as string;
                    // m_currentName still names the previous layer here; it is updated in
                    // UpdateCurrentGroupObject, which runs last.
                    if (m_currentName != currentName)
                    {
                        lstObjects.Columns.Clear();
                    }
                    lstObjects.Items.Clear();

                    if (currentName != null)
                    {
                        var group = GroupEditingFactory.GetObjectGroup(currentName);
                        // Reloads objects from the data, honouring the selection filter, so edits
                        // saved by Apply show up.
                        group.Load(ShowSelectionOnly, null);

                        //--------------------------------------------------------
                        // Initializing columns
                        //--------------------------------------------------------
                        if (m_currentName != currentName)
                        {
                            // Untagged first column for the checkboxes; its null Tag is how other
                            // methods recognise and skip it.
                            lstObjects.Columns.Add("", 22);

                            var presentation = group.Presentation;
                            foreach (var fogName in presentation.FieldOrder)
                            {
                                var column = new ColumnHeader {Tag = fogName};
                                try
                                {
                                    column.Text = presentation[fogName].Caption;
                                    column.Width = presentation[fogName].Width;
                                }
                                catch (Exception)
                                {
                                }
                                lstObjects.Columns.Add(column);
                            }
                        }

                        //--------------------------------------------------------
                        // Initializing help lists
                        //--------------------------------------------------------
                        var domainValues = new Dictionary<int, IDictionary<object, string>>();

                        foreach (IFogField field in group.Element.Fields)
                        {
                            if (field.ESRIIndex < 0)
                            {
                                continue;
                            }
                            if (field.IsDomain)
                            {
                                domainValues.Add(
                                    field.ESRIIndex, GdbUtils.GetDomainValuesAndNames(field.ESRIDomain));
                                continue;
                            }
                            if (field.StructureFieldType == StructureFieldType.Boolean)
                            {
                                // Boolean fields hold shorts: 0 shows the false text, and both 1
                                // and -1 show the true text.
                                var dict = new Dictionary<object, string>
                                              {
                                                  {(short) 0, m_falseText},
                                                  {(short) 1, m_trueText},
                                                  {(short) -1, m_trueText},
                                              };
                                domainValues.Add(field.ESRIIndex, dict);
                                continue;
                            }
                            if (field.Origin != null)
                            {
                                var originElement = field.Origin.OriginElement;
                                // Only fields that refer to the ID field of another element, whose
                                // ID and display fields differ, get a table: every row of that
                                // element is read once, mapping its ID to its display field value,
                                // or to the null text when that is null.
                                if (originElement != null &&
                                    originElement.Fields.IDFieldName == field.Origin.OriginFieldName &&
                                    originElement.Fields.IDFieldName != originElement.Fields.FaceIDFieldName)
                                {
                                    var dict = new Dictionary<object, string>();
                                    var originTable = originElement.ESRITable;
                                    var filter = GdbUtils.CreateQueryFilter(
                                        FOGCursor.MakeFieldsList(originElement,
                                                                 true,
                                                                 false,
                                                                 originElement.Fields.IDFieldName,
                                                                 originElement.Fields.FaceIDFieldName),
                                       string.Empty);
                                    using (var cursor = FOGCursor.MakeSearchCursor(originTable, filter, true))
                                    {
                                        foreach (var row in cursor.Rows)
                                        {
                                            var id = GdbUtils.GetRowValue(
                                                row, originElement.Fields.FindESRIIndex(originElement.Fields.IDFieldName));
                                            if (id != null)
                                            {
                                                var name = (string)GdbUtils.GetRowValue(
                                                               row,
                                                               originElement.Fields.FindESRIIndex(originElement.Fields.FaceIDFieldName)) ??
                                                           m_nullValueText;
                                                dict.Add(id, name);
                                            }
                                        }
                                    }
                                    domainValues.Add(field.ESRIIndex, dict);
                                }
                            }
                        }
                        //--------------------------------------------------------
                        // Initializing objects
                        //--------------------------------------------------------
                        var filteredObjects = group.Objects.Where(
                            o => !ShowSelectionOnly || o.Parameters.IsFromSelection);
                        foreach (var obj in filteredObjects)
                        {
                            // Each row carries its edited object in Tag; UseItemStyleForSubItems
                            // is off so single cells can have their own background colors. Adding
                            // checked rows fires ItemChecked, which only sets IsUsed to the value
                            // it already has while the locker is held.
                            var item = new ListViewItem
                            {
                                Tag = obj,
                                Checked = obj.Parameters.IsUsed,
                                UseItemStyleForSubItems = false
                            };
                            foreach (var fogFieldName in group.Presentation.FieldOrder)
                            {
                                var subItem = new ListViewItem.ListViewSubItem();
                                int fieldIndex = group.Element.Fields.FindESRIIndex(fogFieldName);
                                if (fieldIndex >= 0 && obj.Values.ContainsKey(fieldIndex))
                                {
                                    try
                                    {
                                        string valueText = m_nullValueText;
                                        object modelValue = obj.Values[fieldIndex];
                                        if (modelValue != null)
                                        {
                                            IDictionary<object, string> domain;
                                            string findedValue;
                                            // Values absent from their lookup table keep the null
                                            // text. Plain doubles are rounded to five places in
                                            // the current culture, so 3.1415926 shows as 3.14159.
                                            if (domainValues.TryGetValue(fieldIndex, out domain))
                                            {
                                                if (domain.TryGetValue(modelValue, out findedValue))
                                                {
                                                    valueText = findedValue;
                                                }
                                            }
                                            else if (modelValue is double)
                                            {
                                                valueText = Math.Round(
                                                    (double) modelValue, 5).ToString(
                                                        CultureInfo.CurrentCulture);
                                            }
                                            else
                                            {
                                                valueText = modelValue.ToString();
                                            }
                                        }
                                        subItem.Text = valueText;
                                        // A field changed since loading colors the whole row and
                                        // this cell; otherwise cells of selected features get the
                                        // selection color.
                                        if (obj.ChangedFields.Contains(fieldIndex))
                                        {
                                            item.BackColor = m_changedRowColor;
                                            subItem.BackColor = m_changedCellColor;
                                        }
                                        else if (obj.Parameters.IsFromSelection)
                                        {
                                            subItem.BackColor = m_selectedRowColor;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                item.SubItems.Add(subItem);
                            }
                            lstObjects.Items.Add(item);
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    lstObjects.EndUpdate();
                }
            }
            // Outside the locker scope so it is not blocked; it swaps the group control when the
            // layer changed and recomputes its values.
            UpdateCurrentGroupObject();
        }

		/// <summary>
		/// Attaches the group control for the chosen layer when it differs from the one shown,
		/// resizes the form around it, then refreshes the control's values from the checked rows.
		/// </summary>
		private void UpdateCurrentGroupObject()
		{
            if (m_locker.Blocked)
            {
                return;
            }
            using (m_locker.Enter())
            {
                try
                {
                    string currentName = cmbLayers.SelectedValue as string;
                    if (m_currentName != currentName)
                    {
                        // While the height changes, the list is not anchored at the bottom and
                        // keeps its size, and the panel is anchored top and bottom so it takes up
                        // the whole change; the usual anchors are restored afterwards.
                        lstObjects.Anchor = AnchorStyles.Top |
                                            AnchorStyles.Left | AnchorStyles.Right;
                        pnObject.Anchor = AnchorStyles.Top | AnchorStyles.Bottom |
                                          AnchorStyles.Left | AnchorStyles.Right;

                        // The old control's handlers are detached before the new control is
                        // fetched, so events from a hidden control no longer reach this form.
                        if (m_currentObjectControl != null && m_changeGroupValueEventHandler != null)
                        {
                            m_currentObjectControl.OnChangeGroupValue -=
                                m_changeGroupValueEventHandler;
                        }
                        if (m_currentObjectControl != null && m_changeGroupParameterEventHandler != null)
                        {
                            m_currentObjectControl.ParameterChangeRequested -=
                                m_changeGroupParameterEventHandler;
                        }

                        m_currentName = currentName;
                        m_currentObjectControl = m_project.Structure.ObjectGroupFactory.GetGroupControl(currentName);
                        // Cleared first because the form cannot be made smaller than its
                        // MinimumSize, which would block shrinking for a smaller control.
                        MinimumSize = Size.Empty;
                        if (m_currentObjectControl != null)
                        {
                            m_changeGroupValueEventHandler =
                                OnChangeGroupValue;
                            m_changeGroupParameterEventHandler =
                                OnChangeGroupParameter;

                            m_currentObjectControl.OnChangeGroupValue +=
                                m_changeGroupValueEventHandler;
                            m_currentObjectControl.ParameterChangeRequested +=
                                m_changeGroupParameterEventHandler;

                            var control = m_currentObjectControl.GroupControl;
                            // Kept hidden until UpdateControls shows it, which it does only when
                            // the checked rows supply values.
                            control.Visible = false;
                            pnObject.Controls.Clear();
                            pnObject.Controls.Add(control);
                            // Grows or shrinks the form by the difference so the panel ends up as
                            // tall as the control; for example a 300 pixel panel and a 180 pixel
                            // control shrink the form by 120.
                            Height -= pnObject.Height - control.Height;
                            MinimumSize = new Size(
                                Math.Max(m_initSize.Width, pnObject.Width),
                                m_initSize.Height + control.Height);
                        }
                        else
                        {
                            pnObject.Controls.Clear();
                            // Without a control for this layer the panel collapses to zero height
                            // and the form returns to its initial minimum.
                            Height -= pnObject.Height;
                            MinimumSize = new Size(
                                m_initSize.Width, m_initSize.Height);
                        }
                        // Keeps the form at least 20 pixels smaller than the primary working area
                        // in each direction.
                        if (Width > Screen.PrimaryScreen.WorkingArea.Width - 20)
                        {
                            Width = Screen.PrimaryScreen.WorkingArea.Width - 20;
                        }
                        if (Height > Screen.PrimaryScreen.WorkingArea.Height - 20)
                        {
                            Height = Screen.PrimaryScreen.WorkingArea.Height - 20;
                        }

                        lstObjects.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        pnObject.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    }
                    // Called with null so every group value is reset and recomputed, even when the
                    // layer stayed the same.
                    UpdateControls(null);
                    if (m_currentObjectControl != null && m_currentObjectControl is FogObjectControl)
                    {
                        ((FogObjectControl) (object) m_currentObjectControl).AfterInit();
                    }
                }
                catch (Exception)
                {
                }
            }
		}

        /// <summary>
        /// Summarises the checked rows for the group control. With a field name only that field is
        /// recomputed and the reset is skipped; with null every field is. For each field it gathers
        /// each object's value by OID and whether all agree; double fields also get average,
        /// minimum and maximum.
        /// </summary>
        private void UpdateControls(string forFieldOnly)
        {
            if (m_currentObjectControl == null)
            {
                return;
            }
            if (forFieldOnly == null)
            {
                m_currentObjectControl.ResetGroupValues();
            }
            try
            {
                var valuesOfField = new Dictionary<int, IDictionary<int, object>>();
                var valuesOfGroup = new Dictionary<int, object>();
                var noConsistenceField = new Dictionary<int, int>();
                // Only double fields get entries, starting as NaN, which marks "no value seen yet"
                // in the loops below.
                var avarage = new Dictionary<int, double>();
                var min = new Dictionary<int, double>();
                var max = new Dictionary<int, double>();
                var group = GroupEditingFactory.GetObjectGroup(m_currentName);
                var presentation = group.Presentation;
                var element = group.Element;
                foreach (var pair in presentation.FieldIndexes)
                {
                    if (forFieldOnly != null && forFieldOnly != pair.Value)
                    {
                        continue;
                    }
                    var field = element.Fields.FindESRIField(pair.Value);
                    if (field != null && field.Type == esriFieldType.esriFieldTypeDouble)
                    {
                        avarage.Add(pair.Key, double.NaN);
                        min.Add(pair.Key, double.NaN);
                        max.Add(pair.Key, double.NaN);
                    }
                }
                // The first checked object seeds the shared values; each later object removes a
                // field whose value differs. Example: values 2, 2, 5 keep 2 after two rows and
                // drop it at the third, so IsSameValueForAll is false.
                bool first = true;
                foreach (ListViewItem item in lstObjects.CheckedItems)
                {
                    var obj = (IFogGroupEditedObject)item.Tag;
                    foreach (var value in obj.Values)
                    {
                        if (value.Key < 0 ||
                            (forFieldOnly != null && forFieldOnly != presentation.GetFieldNameByIndex(value.Key)))
                        {
                            continue;
                        }
                        IDictionary<int, object> valuesOfCurrentField;
                        if (!valuesOfField.TryGetValue(value.Key, out valuesOfCurrentField))
                        {
                            valuesOfCurrentField = new Dictionary<int, object>();
                            valuesOfField[value.Key] = valuesOfCurrentField;
                        }
                        // Keyed by OID, so an OID appearing twice among the checked rows would
                        // throw and abandon the whole refresh through the outer catch.
                        valuesOfCurrentField.Add(obj.OID, value.Value);
                        if (first)
                        {
                            // A field missing on the first object never enters the shared values,
                            // so it is never reported as shared.
                            if (!valuesOfGroup.ContainsKey(value.Key))
                            {
                                valuesOfGroup.Add(value.Key, value.Value);
                            }
                        }
                        else
                        {
                            object groupValue;
                            if (valuesOfGroup.TryGetValue(value.Key, out groupValue) &&
                                !CommonUtils.AreObjectsEqual(groupValue, value.Value))
                            {
                                valuesOfGroup.Remove(value.Key);
                            }
                        }
                        double oldAvarage;
                        // Sums non-null, non-NaN values and counts them per field; nulls neither
                        // add nor count. Example: 2.0, null and 4.0 give sum 6 over count 2, so
                        // the average is 3.
                        if (avarage.TryGetValue(value.Key, out oldAvarage) &&
                            value.Value != null)
                        {
                            double newAvarage = Convert.ToDouble(value.Value);
                            if (!double.IsNaN(newAvarage))
                            {
                                int count;
                                noConsistenceField.TryGetValue(value.Key, out count);
                                noConsistenceField[value.Key] = ++count;

                                if (!double.IsNaN(oldAvarage))
                                {
                                    newAvarage += oldAvarage;
                                }
                                avarage[value.Key] = newAvarage;
                            }
                        }
                        {
                            double oldMin;
                            // A NaN minimum or maximum means no value yet, so the first non-null
                            // value replaces it; later values replace it only when smaller, or for
                            // the maximum larger.
                            if (min.TryGetValue(value.Key, out oldMin) &&
                                value.Value != null)
                            {
                                double newMin = Convert.ToDouble(value.Value);
                                if (double.IsNaN(oldMin))
                                {
                                    min[value.Key] = newMin;
                                }
                                else if (oldMin > newMin)
                                {
                                    min[value.Key] = newMin;
                                }
                            }
                        }
                        {
                            double oldMax;
                            if (max.TryGetValue(value.Key, out oldMax) &&
                                value.Value != null)
                            {
                                double newMax = Convert.ToDouble(value.Value);
                                if (double.IsNaN(oldMax))
                                {
                                    max[value.Key] = newMax;
                                }
                                else if (oldMax < newMax)
                                {
                                    max[value.Key] = newMax;
                                }
                            }
                        }
                    }
                    first = false;
                }
                // Turns the sums into averages; a field with no counted values keeps NaN.
                var keys = new List<int>(avarage.Keys);
                for (var i = 0; i < keys.Count; i++)
                {
                    int key = keys[i];
                    int count;
                    if (noConsistenceField.TryGetValue(key, out count) && count > 0)
                    {
                        avarage[key] /= count;
                    }
                }

                // The control is hidden when no checked row supplied a value, for example when
                // nothing is checked.
                m_currentObjectControl.GroupControl.Visible = valuesOfField.Count > 0;
                foreach (var pair in valuesOfField)
                {
                    string fogName = presentation.GetFieldNameByIndex(pair.Key);
                    if (string.IsNullOrEmpty(fogName))
                    {
                        continue;
                    }
                    try
                    {
                        IDictionary<int, object> storedValuesOfField;
                        valuesOfField.TryGetValue(pair.Key, out storedValuesOfField);
                        object groupValue;
                        var hasValue = valuesOfGroup.TryGetValue(pair.Key, out groupValue);
                        double min1;
                        // The names are misleading: min1 holds the average, min2 the minimum and
                        // max1 the maximum.
                        if (!avarage.TryGetValue(pair.Key, out min1))
                        {
                            min1 = double.NaN;
                        }
                        double min2;
                        if (!min.TryGetValue(pair.Key, out min2))
                        {
                            min2 = double.NaN;
                        }
                        double max1;
                        if (!max.TryGetValue(pair.Key, out max1))
                        {
                            max1 = double.NaN;
                        }
                        m_currentObjectControl.UpdateSingleGroupValue(new FogGroupEditingValue
                            {
                                FieldName = fogName, SameValueForAll = groupValue, IsSameValueForAll = hasValue,
                                Values = storedValuesOfField, Average = min1, Min = min2, Max = max1
                            });
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Converts a value from the group control into what is stored: a bool for a boolean field
        /// becomes a negated short, so true is stored as -1 and false as 0. Anything else passes
        /// through unchanged.
        /// </summary>
        private object GetValidRealValue(IFogField field, object value)
        {
            if (value != null && 
                (field.StructureFieldType == StructureFieldType.Boolean) &&
                (value is bool))
            {
                return Convert.ToInt16(-1 * Convert.ToInt16(value));
            }
            return value;
        }

        /// <summary>
        /// Builds the cell text for a value the same way UpdateCurrentLayer does, but for a single
        /// value. Origin fields take precedence over domains and booleans; any case that yields no
        /// text returns the null text.
        /// </summary>
        private string GetValidTextValue(IFogField field, object value)
        {
            if (value == null)
            {
                return m_nullValueText;
            }
            string resultValue = null;
            if (field.Origin != null)
            {
                var originElement = field.Origin.OriginElement;
                var originField = field.Origin.OriginField;
                // Only references to the origin element's ID field are looked up; other origin
                // fields fall through to the null text.
                if (field.Origin.OriginFieldName == originElement.Fields.IDFieldName)
                {
                    string query;
                    object queryValue = value;
                    // String keys are quoted with inner apostrophes doubled, so a'b becomes
                    // 'a''b'; other values are formatted unquoted. Only the first matching row's
                    // display field is used.
                    if (value is string)
                    {
                        query = "{0}='{1}'";
                        queryValue = ((string)value).Replace("'", "''");
                    }
                    else
                    {
                        query = "{0}={1}";
                    }
                    var originFilter = GdbUtils.CreateQueryFilter(
                        string.Empty,
                        string.Format(query, originField.ESRIName, queryValue));
                    var originTable = originElement.ESRITable;
                    using (var cursor = FOGCursor.MakeSearchCursor(originTable, originFilter, true))
                    {
                        if (cursor.GetNext())
                        {
                            resultValue = Convert.ToString(GdbUtils.GetRowValue(
                                cursor.CurrentRow, originElement.Fields.FindESRIIndex(originElement.Fields.FaceIDFieldName)));
                        }
                    }
                    
                }
            }
            else if (field.IsDomain)
            {
                resultValue = GdbUtils.GetDomainNameByValue(value, field.ESRIDomain);
            }
            else if (field.StructureFieldType == StructureFieldType.Boolean)
            {
                // Boolean fields are expected to hold shorts at this point, as produced by
                // GetValidRealValue; other numbers give the null text.
                if ((short)value == 0)
                {
                    resultValue = m_falseText;
                }
                else if ((short)value == -1 || (short)value == 1)
                {
                    resultValue = m_trueText;
                }
            }
            else if (value is double)
            {
                if (!double.IsNaN((double) value))
                {
                    resultValue = Math.Round(
                        (double) value, 5).ToString(CultureInfo.CurrentCulture);
                }
            }
            else
            {
                resultValue = value.ToString();
            }
            return resultValue ?? m_nullValueText;
        }

		/// <summary>
		/// Recolors a row and one of its cells after an edit by comparing the object's current and
		/// stored value for that field.
		/// </summary>
		private void SetItemColor(ListViewItem item, 
                                  ListViewItem.ListViewSubItem listViewSubItem,
                                  int fogFieldIndex)
		{
			var tag = (IFogGroupEditedObject)item.Tag;

            if (!CommonUtils.AreObjectsEqual(tag.Values[fogFieldIndex], tag.StoredValues[fogFieldIndex]))
            {
                item.BackColor = m_changedRowColor;
                listViewSubItem.BackColor = m_changedCellColor;
            }
            else
            {
                listViewSubItem
                    .BackColor = tag.Parameters.IsFromSelection
                                     ? m_selectedRowColor
                                     : lstObjects.BackColor;
                // The row color is reset only if no other field of the object is still changed, so
                // a row with one undone edit stays marked while others remain.
                if (!tag.Changed)
                {
                    item.BackColor = lstObjects.BackColor;
                }
            }
		}

        // Метод проходит по всем строкам из коллекции и вызывает до- и после- методы
        private void ForeachItem(IEnumerable<ListViewItem> itemCollection, Action<ListViewItem> action)
        {
            // Holding the locker makes ItemChecked only update IsUsed per row; BeginUpdate delays
            // redrawing until the loop ends, and finally guarantees EndUpdate even if the action
            // throws.
            using (m_locker.Enter())
            {
                lstObjects.BeginUpdate();
                try
                {
                    foreach (var item in itemCollection)
                    {
                        action(item);
                    }
                }
                finally
                {
                    lstObjects.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Lets each listed layer with a group control repair warnings on its objects, using the
        /// same selection filter as the list. The affected list is reused and cleared after every
        /// object. Unless the dialog is about to close, the current layer is reloaded to show the
        /// repaired values.
        /// </summary>
        private void RepairWarnings(bool beforeExit)
        {
            var affected = new List<int>();
            foreach (var name in InvolvedFogElementNames)
            {
                var editor = m_project.Structure.ObjectGroupFactory.GetGroupControl(name);
                if (editor == null)
                {
                    continue;
                }
                var groupEditing = GroupEditingFactory.GetObjectGroup(name);
                var objectGroupEditing = groupEditing.Element.FogObjectGroup.GroupEditing;
                var objects = groupEditing.Objects.Where(o => !ShowSelectionOnly || o.Parameters.IsFromSelection);
                foreach (var obj in objects)
                {
                    objectGroupEditing.RepairWarnings(obj.Values, affected);
                    affected.Clear();
                }
            }
            if (!beforeExit)
            {
                UpdateCurrentLayer();
            }
        }

	    /// <summary>
	    /// Validates every object of every listed layer that has a group control and merges the
	    /// result types. Returns true to allow saving; errors always return false, and warnings
	    /// leave the choice to the user.
	    /// </summary>
	    private bool ValidateItems(bool beforeExit)
	    {
	        var unValidatedResults = new List<IFogObjectValidationResult>();
	        var validationResultType = FogObjectValidationResultTypes.None;
	        foreach (var name in InvolvedFogElementNames)
            {
		        var control = m_project.Structure.ObjectGroupFactory.GetGroupControl(name);
		        if (control == null)
                {
		            continue;
		        }
                var editedGroup = GroupEditingFactory.GetObjectGroup(name);
	            var editedObjects = editedGroup.Objects.Where(o => !ShowSelectionOnly || o.Parameters.IsFromSelection).ToList();
	            var element = editedGroup.Element;
	            var objEditing = element.FogObjectGroup.GroupEditing;
	            foreach (var obj in editedObjects)
	            {
	                var result = objEditing.ValidateItemFromGroupEditing(obj);
                    if (result != null && !result.Validated)
                    {
                        unValidatedResults.Add(result);
                        // Result types are flags, so one error anywhere makes the error branch win
                        // over warnings.
                        validationResultType |= result.ValidationResultType;
                    }
                }
	        }

            if (unValidatedResults.Count > 0)
            {
                using (var form = new DetailedWarningForm())
                {
                    form.ValidationResults = unValidatedResults;

                    // Errors take precedence over warnings
                    if ((validationResultType & FogObjectValidationResultTypes.Error) ==
                        FogObjectValidationResultTypes.Error)
                    {
                        if (beforeExit)
                        {
                            form.Message = Resources.ERROR_QUESTION_FOGOBJECT_VALIDATION;
                            form.Buttons = MessageBoxButtons.YesNo;
                        }
                        else
                        {
                            form.Message = Resources.ERROR_FOG_OBJECT_VALIDATION;
                            form.Buttons = MessageBoxButtons.OK;
                        }
                        // Before closing, answering Yes cancels and closes the dialog without
                        // saving; No keeps it open. Either way nothing is saved.
                        if (form.ShowDialog(this) == DialogResult.Yes)
                        {
                            DialogResult = DialogResult.Cancel;
                            Close();
                            return false;
                        }
                        return false;
                    }
                    // Warnings common processing
                    if ((validationResultType & FogObjectValidationResultTypes.Warning) ==
                        FogObjectValidationResultTypes.Warning)
                    {
                        form.Message = Resources.WARNINGS_QUESTION_FOGOBJECT_VALIDATION;
                        // Yes repairs the warnings and saves, No saves without repair; Cancel,
                        // offered only before closing, keeps the dialog open unsaved.
                        form.Buttons = beforeExit ? 
                            MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo;
                        var dialogResult = form.ShowDialog(this);
                        if (dialogResult == DialogResult.Cancel)
                        {
                            return false;
                        }
                        if (dialogResult == DialogResult.Yes)
                        {
                            RepairWarnings(beforeExit);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Designer layout. The split button's main click re-checks the initially selected rows,
        /// and its menu holds select all, deselect all and invert; OK and Cancel are the form's
        /// accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FogGroupEditingForm));
            cmbLayers = new ComboBox();
            label1 = new Label();
            lstObjects = new ListView();
            pnObject = new Panel();
            bttOK = new Button();
            bttApply = new Button();
            bttCancel = new Button();
            chcShowSelectionOnly = new CheckBox();
            SelectionMenu = new ContextMenuStrip(components);
            btnSelectAll = new ToolStripMenuItem();
            btnDeselectAll = new ToolStripMenuItem();
            btnInvertSelection = new ToolStripMenuItem();
            btnSelectioManager = new FOGSplitButton();
            btnHelp = new Button();
            SelectionMenu.SuspendLayout();
            SuspendLayout();
            // 
            // cmbLayers
            // 
            cmbLayers.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLayers.FormattingEnabled = true;
            resources.ApplyResources(cmbLayers, "cmbLayers");
            cmbLayers.Name = "cmbLayers";
            cmbLayers.SelectedIndexChanged += cmbLayers_SelectedIndexChanged;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // lstObjects
            // 
            resources.ApplyResources(lstObjects, "lstObjects");
            lstObjects.CheckBoxes = true;
            lstObjects.FullRowSelect = true;
            lstObjects.GridLines = true;
            lstObjects.MultiSelect = false;
            lstObjects.Name = "lstObjects";
            lstObjects.UseCompatibleStateImageBehavior = false;
            lstObjects.View = View.Details;
            lstObjects.ItemChecked += lstObjects_ItemChecked;
            lstObjects.ColumnWidthChanged += lstObjects_ColumnWidthChanged;
            lstObjects.ColumnClick += lstObjects_ColumnClick;
            // 
            // pnObject
            // 
            resources.ApplyResources(pnObject, "pnObject");
            pnObject.Name = "pnObject";
            // 
            // bttOK
            // 
            resources.ApplyResources(bttOK, "bttOK");
            bttOK.DialogResult = DialogResult.OK;
            bttOK.Name = "bttOK";
            bttOK.UseVisualStyleBackColor = true;
            bttOK.Click += bttOK_Click;
            // 
            // bttApply
            // 
            resources.ApplyResources(bttApply, "bttApply");
            bttApply.Name = "bttApply";
            bttApply.UseVisualStyleBackColor = true;
            bttApply.Click += bttApply_Click;
            // 
            // bttCancel
            // 
            resources.ApplyResources(bttCancel, "bttCancel");
            bttCancel.CausesValidation = false;
            bttCancel.DialogResult = DialogResult.Cancel;
            bttCancel.Name = "bttCancel";
            bttCancel.UseVisualStyleBackColor = true;
            bttCancel.Click += bttCancel_Click;
            // 
            // chcShowSelectionOnly
            // 
            resources.ApplyResources(chcShowSelectionOnly, "chcShowSelectionOnly");
            chcShowSelectionOnly.Name = "chcShowSelectionOnly";
            chcShowSelectionOnly.UseVisualStyleBackColor = true;
            // 
            // SelectionMenu
            // 
            SelectionMenu.Items.AddRange(new ToolStripItem[]
                                             {
                                                 btnSelectAll,
                                                 btnDeselectAll,
                                                 btnInvertSelection
                                             });
            SelectionMenu.Name = "SelectionMenu";
            resources.ApplyResources(SelectionMenu, "SelectionMenu");
            // 
            // btnSelectAll
            // 
            btnSelectAll.Name = "btnSelectAll";
            resources.ApplyResources(btnSelectAll, "btnSelectAll");
            btnSelectAll.Click += bttSelectAll_Click;
            // 
            // btnDeselectAll
            // 
            btnDeselectAll.Name = "btnDeselectAll";
            resources.ApplyResources(btnDeselectAll, "btnDeselectAll");
            btnDeselectAll.Click += bttDeselectAll_Click;
            // 
            // btnInvertSelection
            // 
            btnInvertSelection.Name = "btnInvertSelection";
            resources.ApplyResources(btnInvertSelection, "btnInvertSelection");
            btnInvertSelection.Click += btnInvertSelection_Click;
            // 
            // btnSelectioManager
            // 
            resources.ApplyResources(btnSelectioManager, "btnSelectioManager");
            btnSelectioManager.ContextMenuStrip = SelectionMenu;
            btnSelectioManager.Name = "btnSelectioManager";
            btnSelectioManager.ShowSplit = true;
            btnSelectioManager.SplitMenuStrip = SelectionMenu;
            btnSelectioManager.UseVisualStyleBackColor = true;
            btnSelectioManager.Click += bttSelectInitial_Click;
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // FogGroupEditingForm
            // 
            AcceptButton = bttOK;
            AutoScaleMode = AutoScaleMode.Inherit;
            CancelButton = bttCancel;
            resources.ApplyResources(this, "$this");
            Controls.Add(btnHelp);
            Controls.Add(bttOK);
            Controls.Add(chcShowSelectionOnly);
            Controls.Add(btnSelectioManager);
            Controls.Add(bttApply);
            Controls.Add(bttCancel);
            Controls.Add(lstObjects);
            Controls.Add(pnObject);
            Controls.Add(label1);
            Controls.Add(cmbLayers);
            Name = "FogGroupEditingForm";
            SelectionMenu.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
