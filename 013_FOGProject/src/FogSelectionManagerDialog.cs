/*
 * Lets the user store the features currently selected on the map as numbered, named sets and later
 * restore, extend, replace, delete or stamp them. Each set is one row in the Selections element's
 * table, holding its number, name and description. Each stored feature is a row in the
 * SelectionFeatures element's table, holding the set number, the source element's database name
 * and the feature OID. The list view mirrors the Selections table: it is filled once at
 * construction, and the handlers that change the tables update it after the edit has been written.
 * Saving, replacing, deleting, clearing and writing run their table edits inside the workspace
 * editing operation made in the constructor, stopping it on success and aborting it on error.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project {
  /// <summary>
  /// Modal dialog bound to the project that is current when it opens; it closes itself with Cancel
  /// when the current project changes.
  /// </summary>
  public sealed class FogSelectionManagerDialog : StandardApplicationDialog {
    /// <summary>
    /// In-memory copy of one Selections row, kept in each list item's Tag. OID is the row's object
    /// id, taken from the insert cursor or the search cursor. ID is the set number shown in the
    /// first column and matched against SelectionFeatures rows.
    /// </summary>
    private class Selection {
      public Selection(int oid, int id, string name, string descr) {
        OID = oid;
        ID = id;
        Name = name;
        Description = descr;
      }

      public int OID  { get; private set; }

      public int ID { get; private set; }

      public string Name { get; private set; }

      public string Description { get; private set; }

      public override string ToString() {
         return Name;
      }
    }

    /// <summary>
    /// Orders list items by the text of one column, so every column, the ID column included, sorts
    /// as text. ColumnIndex 0 is the ID column.
    /// </summary>
    private class ListViewItemComparer : System.Collections.IComparer {
      public int ColumnIndex { get; set; }

      public SortOrder SortOrder { get; set; }

      public ListViewItemComparer() {
        ColumnIndex = 0;
        SortOrder = SortOrder.Ascending;
      }

      /// <summary>
      /// The comparison is ordinal, so "10" comes before "9" and IDs do not sort by value.
      /// Descending order just negates the result.
      /// </summary>
      public int Compare(object x, object y) {
        var result = string.CompareOrdinal(((ListViewItem) x).SubItems[ColumnIndex].Text,
                                           ((ListViewItem) y).SubItems[ColumnIndex].Text);
        if (SortOrder == SortOrder.Descending) {
          result *= -1;
        }
        return result;
      }
    }

    /// <summary>
    /// Set to null on close, after the project-change handler has been removed from its repository.
    /// </summary>
    private IBelnoTra m_extension;
    /// <summary>
    /// Captured once at construction; the dialog never follows a later project change but closes
    /// instead.
    /// </summary>
    private readonly IFogProject m_project;
    /// <summary>
    /// Editing operation on the workspace of the Selections element, created without an editor.
    /// Handlers start it before table changes and stop it with a resource text, or abort it on
    /// error.
    /// </summary>
    private readonly FogWorkspaceEditingOperation m_wsEditingOperation;
    /// <summary>
    /// Gives access to the progress bar, the default map's selection and the application window.
    /// </summary>
    private readonly FOG.Common.ApplicationContext m_appContext;

    private System.ComponentModel.IContainer components;
    private ToolStrip toolStripControls;
    private ToolStripButton m_tsbAdd;
    private ToolStripButton m_tsbDelete;
    private ToolStripButton m_tsbReplace;
    private ImageList imageList;
    private ToolTip m_ttDescription;
    private ListView m_lvSelections;
    private ColumnHeader m_columnID;
    private ColumnHeader m_columnDescription;
    private ToolStripButton m_tsbApply;
    private ColumnHeader m_columnName;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton m_tsbClearAllFeatures;
    private ToolStripButton m_tsbWriteSelectionID;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripButton m_tsbSaveSelection;
    private Button btnCancel;
    private Button btnHelp;

    /// <summary>
    /// InitializeComponent must run first because the later steps use the controls it creates. The
    /// sorter is set before GetSelections fills the list, so the loaded rows are ordered by the
    /// comparer.
    /// </summary>
    public FogSelectionManagerDialog(IBelnoTra extension) {
      InitializeComponent();
      m_extension = extension;
      m_appContext = new FOG.Common.ApplicationContext(m_extension.Application);
      m_project = m_extension.ProjectRepository.CurrentProject;
      var workspace = m_project.Structure[StructureConstants.Selections.ELEMENT_NAME].Workspace;
      m_wsEditingOperation = FogWorkspaceEditingOperation.CreateWithoutEditor(workspace);
      m_lvSelections.ListViewItemSorter = new ListViewItemComparer();
      // Removed again in OnFormClosed.
      m_extension.ProjectRepository.OnCurrentProjectChanged += ProjectRepository_OnCurrentProjectChanged;
      GetSelections();
      DialogHelpCode = FogHelpCodes.SelectionManagerDialog;
    }

    /// <summary>
    /// The dialog holds the old project's structure and workspace, so it closes with Cancel rather
    /// than work against a project that is no longer current.
    /// </summary>
    private void ProjectRepository_OnCurrentProjectChanged() {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    /// <summary>
    /// Stores the map's current selection as a new set. The details form opens with the smallest
    /// unused number. If the user presses OK with a number that already exists in the Selections
    /// table and then OK on the error message, the form is shown again. An unused number leads to
    /// one insert and one new list item; Cancel in either box ends the loop with no change.
    /// </summary>
    private void m_tsbSaveSelection_Click(object sender, EventArgs e) {
      using (var dlg = new SelectionDetailsForm()) {
        var selectionElem = m_project.Structure[StructureConstants.Selections.ELEMENT_NAME];
        var faceIdField = selectionElem.Fields.FaceIDField;
        var id = GetFreeId();
        dlg.SelectionID = id;
        // One filter is reused for each existence check and released in finally.
        var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
        try {
             while (dlg.ShowDialog(this) == DialogResult.OK) {
              queryFilter.WhereClause = string.Format("{0}={1}", faceIdField.ESRIName, dlg.SelectionID);
              if (!GdbUtils.HasRows(selectionElem.ESRITable, queryFilter)) {
                try {
                  m_wsEditingOperation.StartEditing();
                  // AddSelection returns the new row's OID, which goes into the list item together
                  // with the values entered in the form.
                  AddNewListViewItem(new Selection(AddSelection(dlg.SelectionID, dlg.SelectionName,
                                                                dlg.SelectionDescription), dlg.SelectionID,
                                                   dlg.SelectionName, dlg.SelectionDescription));
                  m_wsEditingOperation.StopEditing(Resources.SELECTION_ADDING);
                  break;
                } catch (Exception ex) {
                  m_wsEditingOperation.AbortEditing();
                  CommonUtils.ShowMessage(this,
                                          Resources.ERROR_CANNOT_ADD_SELECTION + Environment.NewLine + ex.Message,
                                          Resources.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                  // After a failed insert the loop ends rather than showing the form again.
                  break;
                }
              }
               // Reached only when the number is taken: OK shows the form again, Cancel leaves it.
               if (
                 CommonUtils.ShowMessage(
                   this,
                   string.Format(Resources.ERROR_SELECTION_WITH_CURRENT_ID_ALREADY_EXISTS_TEMPLATE,
                                 dlg.SelectionID), Resources.ERROR_CAPTION, MessageBoxButtons.OKCancel,
                   MessageBoxIcon.Error) == DialogResult.Cancel) {
                break;
              }
              // Resets to the free number computed before the loop, not a newly computed one.
              dlg.SelectionID = id;
            }
        } catch (Exception) {} finally {
          CommonUtils.ReleaseComObject(queryFilter);
        }
      }
    }

    /// <summary>
    /// Adds the map's currently selected features to the one highlighted set.
    /// </summary>
    private void m_tsbAdd_Click(object sender, EventArgs e) {
      CompleteSelection();
    }

    /// <summary>
    /// Handles the Replace button. After a yes, the highlighted set's stored features are deleted
    /// and the set is re-created from the current map selection with the same number, name and
    /// description. The re-insert gives the Selections row a new OID, so the list item is swapped
    /// for a new one, which is then selected.
    /// </summary>
    private void m_tsbEdit_Click(object sender, EventArgs e) {
      if ((m_lvSelections.SelectedItems.Count == 1) && (CommonUtils.ShowMessage(this, Resources.QUESTION_DO_YOU_WANT_REPLACE_SELECTION, Resources.QUESTION_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)) {
        var lvItem = m_lvSelections.SelectedItems[0];
        var selection = lvItem.Tag as Selection;
        if (selection == null) {
          return;
        }
        try {
          m_wsEditingOperation.StartEditing();
          DeleteSelections(new [] { selection.ID.ToString() });
          var oid = AddSelection(selection.ID, selection.Name, selection.Description);
          // The list changes only after the edit has been stopped, so a failure up to this point
          // leaves the old item in place.
          m_wsEditingOperation.StopEditing(Resources.SELECTION_REPLACING);
          m_lvSelections.BeginUpdate();
          m_lvSelections.Items.Remove(lvItem);
          AddNewListViewItem(new Selection(oid, selection.ID, selection.Name, selection.Description)).Selected = true;
          m_lvSelections.EndUpdate();
          CommonUtils.ShowMessage(this, Resources.INFORMATION_SELECTION_WAS_SUCCESSFULLY_REPLASED,
                                  Resources.INFORMATION_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        } catch (Exception ex) {
          m_wsEditingOperation.AbortEditing();
          CommonUtils.ShowMessage(this, Resources.ERROR_CANNOT_REPLACE_SELECTION + Environment.NewLine + ex.Message,
                                  Resources.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    /// <summary>
    /// Deletes every highlighted set, together with its stored features, after confirmation.
    /// </summary>
    private void m_tsbDelete_Click(object sender, EventArgs e) {
      if ((m_lvSelections.SelectedItems.Count > 0) && (CommonUtils.ShowMessage(this, Resources.QUESTION_DO_YOU_WANT_DELETE_SELECTIONS, Resources.QUESTION_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)) {
        try {
          m_wsEditingOperation.StartEditing();
          // When every item is highlighted, null makes DeleteSelections empty both tables entirely
          // instead of building an ID list. The selection handler is then called directly so the
          // button states are refreshed for the now empty list.
          if (m_lvSelections.SelectedItems.Count == m_lvSelections.Items.Count) {
            DeleteSelections(null);
            m_lvSelections.Items.Clear();
            m_lvSelections_SelectedIndexChanged(m_lvSelections, EventArgs.Empty);
          } else {
            var ids = new List<string>(m_lvSelections.SelectedItems.Count);
            var lvItems = new List<ListViewItem>(m_lvSelections.SelectedItems.Count);
            foreach (ListViewItem lvItem in m_lvSelections.SelectedItems) {
              // The item text is the set number from the ID column.
              ids.Add(lvItem.Text);
              lvItems.Add(lvItem);
            }
            // Items leave the list only after the tables have changed, so a failed delete leaves
            // the list matching the stored sets.
            DeleteSelections(ids);
            m_lvSelections.BeginUpdate();
            foreach (var lvItem in lvItems) {
              m_lvSelections.Items.Remove(lvItem);
            }
            m_lvSelections.EndUpdate();
          }
          m_wsEditingOperation.StopEditing(Resources.SELECTION_DELETING);
        } catch (Exception ex) {
          m_wsEditingOperation.AbortEditing();
          CommonUtils.ShowMessage(this, Resources.ERROR_CANNOT_DELETE_SELECTION + Environment.NewLine + ex.Message,
                                  Resources.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    /// <summary>
    /// Apply and Delete work on one or more sets; Replace, Write ID and Add need exactly one, which
    /// matches the count checks in their handlers.
    /// </summary>
    private void m_lvSelections_SelectedIndexChanged(object sender, EventArgs e) {
      m_tsbApply.Enabled = m_tsbDelete.Enabled = m_lvSelections.SelectedItems.Count > 0;
      m_tsbReplace.Enabled = m_tsbWriteSelectionID.Enabled = m_tsbAdd.Enabled =
                                                             m_lvSelections.SelectedItems.Count == 1;
    }

    private void m_tsbApply_Click(object sender, EventArgs e) {
      ApplySelection();
    }

    /// <summary>
    /// A click on a different column sorts by it ascending; a second click on the same column flips
    /// the order. The comparer copies the order from the list's Sorting, so the two stay in step.
    /// </summary>
    private void m_lvSelections_ColumnClick(object sender, ColumnClickEventArgs e) {
      var comparer = (ListViewItemComparer) m_lvSelections.ListViewItemSorter;
      if (comparer.ColumnIndex != e.Column) {
        comparer.ColumnIndex = e.Column;
        m_lvSelections.Sorting = SortOrder.Ascending;
      } else {
        m_lvSelections.Sorting = m_lvSelections.Sorting == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
      }
      comparer.SortOrder = m_lvSelections.Sorting;
      m_lvSelections.Sort();
    }

    /// <summary>
    /// Delete acts like the Delete button, Ctrl+A highlights every item inside one update, and
    /// Enter applies the highlighted sets. Each of these marks the key as handled.
    /// </summary>
    private void m_lvSelections_KeyDown(object sender, KeyEventArgs e) {
      if (e.Handled) {
        return;
      }
      if (e.KeyCode == Keys.Delete) {
        e.Handled = true;
        m_tsbDelete.PerformClick();
        return;
      }
      // KeyData includes every modifier, so Ctrl+Shift+A does not match.
      if (e.KeyData == (Keys.Control | Keys.A)) {
        e.Handled = true;
        m_lvSelections.BeginUpdate();
        foreach (ListViewItem lvItem in m_lvSelections.Items) {
          lvItem.Selected = true;
        }
        m_lvSelections.EndUpdate();
        return;
      }
      if (e.KeyCode == Keys.Enter) {
        e.Handled = true;
        m_tsbApply.PerformClick();
      }
    }

    /// <summary>
    /// Sets the SelectionID field to null in every feature-class element that has one. A first pass
    /// counts the non-null rows across these elements to size the progress bar. The second pass
    /// walks an update cursor over the same rows, fetching the field list FogQueryConstructor
    /// builds for the SelectionID field, and writes null to each row.
    /// </summary>
    private void m_tsbClearAllFeatures_Click(object sender, EventArgs e) {
      if (CommonUtils.ShowMessage(this, Resources.QUESTION_DO_YOU_WANT_CLEAR_ALL_SELECTION_FIELDS,
                                  Resources.QUESTION_CAPTION, MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Question) == DialogResult.Yes) {
        var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
        try {
          m_wsEditingOperation.StartEditing();
          var totalCount = 0;
          foreach (var element in m_project.Structure.Elements) {
            // Elements without a feature class or without a SelectionID field are skipped in both
            // passes, so the count and the updates cover the same elements.
            if ((element.ESRIFeatureClass != null) && (element.Fields.IsExist("SelectionID"))) {
              queryFilter.WhereClause =
                string.Format("{0} IS NOT NULL", element.Fields.FindESRIName("SelectionID"));
              totalCount += GdbUtils.GetRowCount(element.ESRITable, queryFilter);
            }
          }
          var sp = m_appContext.ShowProgressBar(Resources.SELECTION_ID_FIELDS_CLEARING + "...", 0, totalCount);
          foreach (var element in m_project.Structure.Elements) {
            if ((element.ESRIFeatureClass != null) && (element.Fields.IsExist("SelectionID"))) {
              var selectionIdField = element.Fields["SelectionID"];
              queryFilter.SubFields = FogQueryConstructor.MakeFieldsList(
                                                  element,
                                                  true,
                                                  false,
                                                  selectionIdField.InternalName);
              queryFilter.WhereClause =
                FogQueryConstructor.FieldIsNotNull(selectionIdField.ESRIName);
              using(var cur = FOGCursor.MakeUpdateCursor(element.ESRITable, queryFilter)) {
                foreach (IRow row in cur.Rows) {
                  element.SetRowValue(row, selectionIdField.InternalName, null);
                  cur.UpdateCurrent();
                  sp.Step();
                }
              }
            }
          }
          sp.Hide();
          m_wsEditingOperation.StopEditing(Resources.SELECTION_ID_FIELDS_CLEARING);
          CommonUtils.ShowMessage(this, Resources.INFORMATION_SELECTION_FIELDS_WERE_SUCCESSFULLY_CLEARED,
                                  Resources.INFORMATION_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        } catch (Exception ex) {
          m_wsEditingOperation.AbortEditing();
          CommonUtils.ShowMessage(this, Resources.ERROR_CANNOT_CLEAR_SELECTION_FIELDS + Environment.NewLine + ex.Message,
                                  Resources.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
        } finally {
          CommonUtils.ReleaseComObject(queryFilter);
        }
      }
    }

    /// <summary>
    /// Stamps the highlighted set's number into the SelectionID field of each feature stored for
    /// it. First it reads the set's SelectionFeatures rows into a map from database name to OIDs,
    /// which are kept as dictionary keys with null values, and counts the rows for the progress
    /// bar. Then, for each database name, it walks an update cursor over the matching element's
    /// table. It writes the number into each row whose OID is in the map and removes that OID.
    /// </summary>
    private void m_tsbWriteSelectionID_Click(object sender, EventArgs e) {
      if (m_lvSelections.SelectedItems.Count == 1) {
        var selection = m_lvSelections.SelectedItems[0].Tag as Selection;
        if (selection == null) {
          return;
        }
        var featureSelectionElem = m_project.Structure[StructureConstants.SelectionFeatures.ELEMENT_NAME];
        var seidf = featureSelectionElem.Fields[StructureConstants.SelectionFeatures.SELECTION_ID];
        var oidField = featureSelectionElem.Fields[StructureConstants.SelectionFeatures.SELECTED_OID];
        var ids = new Dictionary<string, Dictionary<int, object>>();
        var queryFilter = GdbUtils.CreateQueryFilter(string.Empty,
                                                     FogQueryConstructor.FieldEquals(seidf.ESRIName, selection.ID));
        try {
          m_wsEditingOperation.StartEditing();
          var totalCount = 0;
          using(var cursor = FOGCursor.MakeSearchCursor(featureSelectionElem.ESRITable, queryFilter, true)) {
            foreach (IRow row in cursor.Rows) {
              var dbName = featureSelectionElem.GetRowValue<string>(row, StructureConstants.SelectionFeatures.DB_NAME);
              Dictionary<int, object> idTable;
              if (!ids.TryGetValue(dbName, out idTable)) {
                ids.Add(dbName, idTable = new Dictionary<int, object>());
              }
              // An OID value that cannot be turned into an integer becomes -1; repeated OIDs for
              // one database name collapse into one key.
              idTable[FogValuesConverter.ToInteger(GdbUtils.GetRowValue(row, oidField.ESRIIndex), -1)] = null;
              totalCount++;
            }
          }
          var sp = m_appContext.ShowProgressBar(Resources.SELECTION_IDS_WRITING + "...", 0, totalCount);
          // The where clause is cleared so the update cursor sees every row of the element;
          // matching is done by OID in code.
          queryFilter.WhereClause = string.Empty;
          foreach (var de in ids) {
            var element = m_project.Structure.GetElementByDatabaseName(de.Key);
            var currentFidTable = de.Value;
            if ((element != null) && (element.ESRIFeatureClass != null) && (element.Fields.IsExist("SelectionID"))) {
              var selectionIdField = element.Fields["SelectionID"];
              queryFilter.SubFields = FOGCursor.MakeFieldsList(element.Fields.OIDFieldName,
                                                               selectionIdField.ESRIName);
              using(var cur = FOGCursor.MakeUpdateCursor(element.ESRITable, queryFilter)) {
                foreach (IRow row in cur.Rows) {
                  if (currentFidTable.Remove(row.OID)) {
                    GdbUtils.SetRowValue(row, selectionIdField.ESRIIndex, selection.ID);
                    cur.UpdateCurrent();
                    sp.Step();
                    // The scan of this element stops as soon as every OID stored for it has been
                    // found.
                    if (currentFidTable.Count == 0) {
                      break;
                    }
                  }
                }
              }
            }
            // OIDs that were never found, including every OID of an element that is missing or has
            // no SelectionID field, were not stepped. The count left over, such as 3 when 7 of 10
            // stored OIDs matched, is handed to OffsetPosition.
            if (currentFidTable.Count > 0) {
              sp.OffsetPosition(currentFidTable.Count);
            }
          }
          sp.Hide();
          m_wsEditingOperation.StopEditing(Resources.SELECTION_IDS_WRITING);
          CommonUtils.ShowMessage(this, Resources.INFORMATION_SELECTION_ID_WAS_SUCCESSFULLY_WRITTEN,
                                  Resources.INFORMATION_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        } catch (Exception ex) {
          m_wsEditingOperation.AbortEditing();
          CommonUtils.ShowMessage(this, Resources.ERROR_CANNOT_WRITE_SELECTION_ID + Environment.NewLine + ex.Message,
                                  Resources.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
        } finally {
          CommonUtils.ReleaseComObject(queryFilter);
        }
      }
    }

    /// <summary>
    /// A double-click applies the highlighted sets, like the Apply button.
    /// </summary>
    private void m_lvSelections_MouseDoubleClick(object sender, MouseEventArgs e) {
      m_tsbApply.PerformClick();
    }

    private void btnCancel_Click(object sender, EventArgs e) {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void btnHelp_Click(object sender, EventArgs e) {
      ShowHelp();
    }

    /// <summary>
    /// Removes the project-change handler before m_extension is dropped, then gives focus back to
    /// the application window.
    /// </summary>
    protected override void OnFormClosed(FormClosedEventArgs e) {
      base.OnFormClosed(e);
      if (m_extension != null) {
        m_extension.ProjectRepository.OnCurrentProjectChanged -= ProjectRepository_OnCurrentProjectChanged;
      }
      m_extension = null;
      m_appContext.ActivateApplicationWindow();
    }

    /// <summary>
    /// Escape goes through the Cancel button's click, which sets Cancel and closes the dialog.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e) {
      base.OnKeyDown(e);
      if (e.Handled) {
        return;
      }
      if (e.KeyCode == Keys.Escape) {
        e.Handled = true;
        btnCancel.PerformClick();
      }
    }

    /// <summary>
    /// A click on a child control reaches the parent as WM_PARENTNOTIFY, with WM_LBUTTONDOWN in
    /// WParam and the click point in LParam. If the dialog is not the foreground window and the
    /// point lies on a toolbar item, the dialog activates itself. All messages are then passed on
    /// to the base class.
    /// </summary>
    protected override void WndProc(ref Message m) {
      if (m.Msg == (int) WindowMessages.WM_PARENTNOTIFY) {
        var lp = m.LParam.ToInt32();
        var wp = m.WParam.ToInt32();
        if (wp == (int) WindowMessages.WM_LBUTTONDOWN) {
          if (Handle.ToInt32() != CommonUtils.GetForegroundWindow().ToInt32()) {
            // new Point(int) takes x from the low 16 bits and y from the high 16 bits. The point
            // is in this form's client coordinates, so it is turned into screen coordinates and
            // then into the tool strip's coordinates.
            var p = toolStripControls.PointToClient(PointToScreen(new Point(lp)));
            var toolStripItem = toolStripControls.GetItemAt(p);
            if (toolStripItem != null) {
              Activate();
            }
          }
        }
      }
      base.WndProc(ref m);
    }

    /// <summary>
    /// Inserts one Selections row with the number, name and description, and returns the OID the
    /// insert cursor gives for it. It then inserts one SelectionFeatures row for each selected
    /// feature of each element that has a selection. One row buffer is reused, and all three of its
    /// fields are overwritten before each insert. Both callers start the editing operation before
    /// calling it.
    /// </summary>
    private int AddSelection(int id, string name, string description) {
      int result;
      var selectionElem = m_project.Structure[StructureConstants.Selections.ELEMENT_NAME];
      var selectionFeatures = m_project.Structure[StructureConstants.SelectionFeatures.ELEMENT_NAME];
      using (var cur = FOGCursor.MakeInsertCursor(selectionElem.ESRITable, false)) {
        var row = GdbUtils.CreateRowBuffer(selectionElem.ESRITable);
        selectionElem.SetRowValue(row, selectionElem.Fields.FaceIDField.InternalName, id);
        selectionElem.SetRowValue(row, StructureConstants.Selections.SELECTION_NAME, name);
        selectionElem.SetRowValue(row, StructureConstants.Selections.DESCRIPTION, description);
        result = cur.InsertRow(row);
      }
      using (var cur = FOGCursor.MakeInsertCursor(selectionFeatures.ESRITable, true)) {
        var row = GdbUtils.CreateRowBuffer(selectionFeatures.ESRITable);
        // The progress range is the sum of the selected-feature counts, with one step for each
        // inserted row.
        var totalCount = 0;
        foreach (var element in m_project.Structure.Elements) {
          if (element.IsExistSelection) {
            totalCount += element.SelectedFeatureCount;
          }
        }
        var sp = m_appContext.ShowProgressBar(Resources.SELECTION_ADDING + "...", 0, totalCount);
        foreach (var element in m_project.Structure.Elements) {
          if (element.IsExistSelection) {
            string dbName = element.DBName;
            foreach (int oid in CartoUtils.GetSelectedOids(element.ESRIFeatureLayer)) {
              selectionFeatures.SetRowValue(row, StructureConstants.SelectionFeatures.SELECTION_ID, id);
              selectionFeatures.SetRowValue(row, StructureConstants.SelectionFeatures.DB_NAME, dbName);
              selectionFeatures.SetRowValue(row, StructureConstants.SelectionFeatures.SELECTED_OID, oid);
              cur.InsertRow(row);
              sp.Step();
            }
          }
        }
        sp.Hide();
      }
      return result;
    }

    /// <summary>
    /// After confirmation, appends the current map selection to the highlighted set, skipping
    /// features already stored for it. Stored OIDs come from GetSelectionFeatures, grouped by
    /// database name. An element with no stored rows gets a null set, so all of its selected OIDs
    /// are inserted.
    /// </summary>
    private void CompleteSelection() {
      if ((m_lvSelections.SelectedItems.Count == 1) && (CommonUtils.ShowMessage(this, Resources.QUESTION_DO_YOU_WANT_CHANGE_SELECTION, Resources.QUESTION_CAPTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)) {
        var selection = m_lvSelections.SelectedItems[0].Tag as Selection;
        if (selection == null) {
          return;
        }
        var featureSelectionElem = m_project.Structure[StructureConstants.SelectionFeatures.ELEMENT_NAME];
        // The single ID as text forms a one-item IN list.
        var selectionIdDict = GetSelectionFeatures(selection.ID.ToString());
        using (var cur = FOGCursor.MakeInsertCursor(featureSelectionElem.ESRITable, true)) {
          var row = GdbUtils.CreateRowBuffer(featureSelectionElem.ESRITable);
          var totalCount = 0;
          foreach (var element in m_project.Structure.Elements) {
            if (element.IsExistSelection) {
              totalCount += element.SelectedFeatureCount;
            }
          }
          var sp = m_appContext.ShowProgressBar(Resources.SELECTION_ADDING + "...", 0, totalCount);
          foreach (var element in m_project.Structure.Elements) {
            if (element.IsExistSelection) {
              var dbName = element.DBName;
              HashSet<int> oidTable;
              selectionIdDict.TryGetValue(dbName, out oidTable);
              foreach (int oid in CartoUtils.GetSelectedOids(element.ESRIFeatureLayer)) {
                if ((oidTable == null) || (!oidTable.Contains(oid))) {
                  featureSelectionElem.SetRowValue(row, StructureConstants.SelectionFeatures.SELECTION_ID, selection.ID);
                  featureSelectionElem.SetRowValue(row, StructureConstants.SelectionFeatures.DB_NAME, dbName);
                  featureSelectionElem.SetRowValue(row, StructureConstants.SelectionFeatures.SELECTED_OID, oid);
                  cur.InsertRow(row);
                }
                // The bar steps for every selected OID, inserted or skipped, so it matches the
                // total of selected-feature counts.
                sp.Step();
              }
            }
          }
          sp.Hide();
        }
      }
    }

    /// <summary>
    /// With a non-empty list, removes each set's SelectionFeatures rows one ID at a time, then
    /// removes the Selections rows with one IN clause. With null or an empty list, both tables are
    /// cleared with an empty where clause. IDs go into the SQL text as given, so they are expected
    /// in the numeric form the ID column holds.
    /// </summary>
    private void DeleteSelections(IList<string> ids) {
      var selectionElem = m_project.Structure[StructureConstants.Selections.ELEMENT_NAME];
      var selectionFeatures = m_project.Structure[StructureConstants.SelectionFeatures.ELEMENT_NAME];
      var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, string.Empty);
      try {
        if ((ids != null) && (ids.Count > 0)) {
          var strIds = FOGCursor.CreateCommaSeparatedList(ids);
          // If the joined list comes back empty, nothing is deleted.
          if (!string.IsNullOrEmpty(strIds)) {
            var sp = m_appContext.ShowProgressBar(Resources.SELECTION_DELETING + "...", 0, ids.Count);
            var esriSeidfName = selectionFeatures.Fields.FindESRIName(StructureConstants.SelectionFeatures.SELECTION_ID);
            foreach (var id in ids) {
              queryFilter.WhereClause = string.Format("{0} = {1}", esriSeidfName, id);
              GdbUtils.ClearTable(selectionFeatures.ESRITable, queryFilter);
              sp.Step();
            }
            sp.Hide();
            queryFilter.WhereClause = string.Format("{0} IN ({1})", selectionElem.Fields.FaceIDField.ESRIName, strIds);
            GdbUtils.ClearTable(selectionElem.ESRITable, queryFilter);
          }
        } else {
          GdbUtils.ClearTable(selectionFeatures.ESRITable, queryFilter);
          GdbUtils.ClearTable(selectionElem.ESRITable, queryFilter);
        }
      } catch (Exception) {
        throw;
      } finally {
        CommonUtils.ReleaseComObject(queryFilter);
      }
    }

    /// <summary>
    /// Replaces the map selection with the union of the highlighted sets. It clears the selection
    /// on each element that has one, loads the stored OIDs for all highlighted IDs in one query,
    /// and selects them layer by layer, redrawing the selection phase of each. Database names that
    /// match no element, and elements that are not feature layers, are skipped; any error is shown,
    /// not thrown.
    /// </summary>
    private void ApplySelection() {
      if (m_lvSelections.SelectedItems.Count > 0) {
        var ids = FOGCursor.CreateCommaSeparatedList(GetSelectedIds());
        if (!string.IsNullOrEmpty(ids)) {
          try {
            ClearExsistingSelection();
            foreach (var kvp in GetSelectionFeatures(ids)) {
              var element = m_project.Structure.GetElementByDatabaseName(kvp.Key);
              if ((element != null) && element.IsFeatureLayer) {
                m_appContext.DefaultMapContext.SelectFeatures(element.ESRIFeatureLayer, kvp.Value, false);
                element.Refresh(esriViewDrawPhase.esriViewGeoSelection);
              }
            }
          } catch (Exception ex) {
            CommonUtils.ShowMessage(this, Resources.ERROR_CANNOT_APPLY_SELECTION + Environment.NewLine + ex.Message,
                                    Resources.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
      }
    }

    /// <summary>
    /// Lazy, so the items' ID column text is read only when the list is joined.
    /// </summary>
    private IEnumerable<string> GetSelectedIds() {
      foreach (ListViewItem item in m_lvSelections.SelectedItems) {
        yield return item.Text;
      }
    }

    /// <summary>
    /// Column order is ID, Name, Description, matching the headers. The Selection in Tag is what
    /// Replace, Write ID and Add read back. Returns the item the list added.
    /// </summary>
    private ListViewItem AddNewListViewItem(Selection selection) {
      var lvi = new ListViewItem(selection.ID.ToString());
      lvi.SubItems.Add(selection.Name);
      lvi.SubItems.Add(selection.Description);
      lvi.Tag = selection;
      return m_lvSelections.Items.Add(lvi);
    }

    /// <summary>
    /// Fills the list from every Selections row. An ID value that cannot be converted becomes -1,
    /// and the name and description are cast straight to string.
    /// </summary>
    private void GetSelections() {
      var selectionElem = m_project.Structure[StructureConstants.Selections.ELEMENT_NAME];
      var oidField = selectionElem.Fields.FaceIDField;
      var nameField = selectionElem.Fields[StructureConstants.Selections.SELECTION_NAME];
      var descrField = selectionElem.Fields[StructureConstants.Selections.DESCRIPTION];
      using (var cursor = FOGCursor.MakeSearchCursor(selectionElem.ESRITable, null, true)) {
        foreach (IRow row in cursor.Rows) {
          AddNewListViewItem(new Selection(row.OID,
                                           FogValuesConverter.ToInteger(GdbUtils.GetRowValue(row, oidField.ESRIIndex),
                                                                        -1),
                                           (string) GdbUtils.GetRowValue(row, nameField.ESRIIndex),
                                           (string) GdbUtils.GetRowValue(row, descrField.ESRIIndex)));
        }
      }
    }

    /// <summary>
    /// Reads the SelectionFeatures rows whose set number is in selectionID, which may be one number
    /// or a comma-separated list, and groups their OIDs by database name. Example: rows (5, A, 12),
    /// (5, A, 12) and (6, B, 3) read for "5,6" give A → {12} and B → {3}. The row count sizes the
    /// progress bar before the cursor runs.
    /// </summary>
    private Dictionary<string, HashSet<int>> GetSelectionFeatures(string selectionID) {
      var featureSelectionElem = m_project.Structure[StructureConstants.SelectionFeatures.ELEMENT_NAME];
      var seidf = featureSelectionElem.Fields[StructureConstants.SelectionFeatures.SELECTION_ID];
      var dbNameField = featureSelectionElem.Fields[StructureConstants.SelectionFeatures.DB_NAME];
      var oidField = featureSelectionElem.Fields[StructureConstants.SelectionFeatures.SELECTED_OID];
      var queryFilter = GdbUtils.CreateQueryFilter(string.Empty,
                                                   string.Format("{0} IN ({1})", seidf.ESRIName, selectionID));
      var ids = new Dictionary<string, HashSet<int>>();
      var sp = m_appContext.ShowProgressBar(Resources.SELECTION_APPLYING + "...", 0,
                                           GdbUtils.GetRowCount(featureSelectionElem.ESRITable, queryFilter));
      using (var cursor = FOGCursor.MakeSearchCursor(featureSelectionElem.ESRITable, queryFilter, true)) {
        foreach (IRow row in cursor.Rows) {
          var dbName = (string) GdbUtils.GetRowValue(row, dbNameField.ESRIIndex);
          var oid = FogValuesConverter.ToInteger(GdbUtils.GetRowValue(row, oidField.ESRIIndex), -1);
          HashSet<int> idTable;
          if (!ids.TryGetValue(dbName, out idTable)) {
            ids.Add(dbName, idTable = new HashSet<int>());
          }
          if (!idTable.Contains(oid)) {
            idTable.Add(oid);
          }
          sp.Step();
        }
        sp.Hide();
      }
      CommonUtils.ReleaseComObject(queryFilter);
      return ids;
    }

    /// <summary>
    /// Clears the map selection on each element that currently has one, before ApplySelection adds
    /// the stored features.
    /// </summary>
    private void ClearExsistingSelection() {
      foreach (var element in m_project.Structure.Elements) {
        if (element.IsExistSelection) {
          m_appContext.DefaultMapContext.ClearSelection(element.ESRIFeatureLayer);
        }
      }
    }

    /// <summary>
    /// Walks the non-null IDs in ascending order with a counter that starts at 1; the first ID that
    /// differs from the counter ends the walk and the counter is returned. Example: IDs 1, 2, 4
    /// give 3; IDs 1, 2, 3 give 4; an empty table gives 1; IDs that start at 2 give 1.
    /// </summary>
    private int GetFreeId() {
      var selectionElem = m_project.Structure[StructureConstants.Selections.ELEMENT_NAME];
      var faceIdField = selectionElem.Fields.FaceIDField;
      // The table sort orders the rows by the ID field in the geodatabase, fetching only the OID
      // and ID fields.
      var tableSort = new TableSortClass();
      var queryFilter = GdbUtils.CreateQueryFilter(
                                                     FOGCursor.MakeFieldsList(selectionElem.Fields.OIDFieldName, faceIdField.ESRIName),
                                                     string.Format("{0} IS NOT NULL", faceIdField.ESRIName));
      tableSort.Fields = faceIdField.ESRIName;
      tableSort.set_Ascending(faceIdField.ESRIName, true);
      tableSort.QueryFilter = queryFilter;
      tableSort.Table = selectionElem.ESRITable;
      // The null argument runs the sort with no progress tracking.
      tableSort.Sort(null);
      var result = 1;
      using (var cursor = FOGCursor.MakeSearchCursor(tableSort.Rows)) {
        foreach (IRow row in cursor.Rows) {
          if (result != FogValuesConverter.ToInteger(GdbUtils.GetRowValue(row, faceIdField.ESRIIndex))) {
            return result;
          }
          ++result;
        }
      }
      CommonUtils.ReleaseComObjects(tableSort, queryFilter);
      return result;
    }

    /// <summary>
    /// Disposes the designer components container, then lets the base class dispose the form and
    /// its controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the toolbar holds Save, Add, Replace, Delete, Write ID, Clear and Apply in
    /// that order, followed by a three-column details list view and the Cancel and Help buttons,
    /// with texts and images loaded from resources. The Replace button is wired to m_tsbEdit_Click,
    /// and btnCancel is also the form's CancelButton.
    /// </summary>
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(FogSelectionManagerDialog));
      toolStripControls = new ToolStrip();
      m_tsbSaveSelection = new ToolStripButton();
      m_tsbAdd = new ToolStripButton();
      m_tsbReplace = new ToolStripButton();
      m_tsbDelete = new ToolStripButton();
      toolStripSeparator1 = new ToolStripSeparator();
      m_tsbWriteSelectionID = new ToolStripButton();
      m_tsbClearAllFeatures = new ToolStripButton();
      toolStripSeparator2 = new ToolStripSeparator();
      m_tsbApply = new ToolStripButton();
      imageList = new ImageList(components);
      m_ttDescription = new ToolTip(components);
      m_lvSelections = new ListView();
      m_columnID = new ColumnHeader();
      m_columnName = new ColumnHeader();
      m_columnDescription = new ColumnHeader();
      btnCancel = new Button();
      btnHelp = new Button();
      toolStripControls.SuspendLayout();
      SuspendLayout();
      // 
      // toolStripControls
      // 
      toolStripControls.GripStyle = ToolStripGripStyle.Hidden;
      toolStripControls.Items.AddRange(new ToolStripItem[] {
        m_tsbSaveSelection,
        m_tsbAdd,
        m_tsbReplace,
        m_tsbDelete,
        toolStripSeparator1,
        m_tsbWriteSelectionID,
        m_tsbClearAllFeatures,
        toolStripSeparator2,
        m_tsbApply});
      toolStripControls.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
      resources.ApplyResources(toolStripControls, "toolStripControls");
      toolStripControls.Name = "toolStripControls";
      toolStripControls.RenderMode = ToolStripRenderMode.Professional;
      // 
      // m_tsbSaveSelection
      // 
      m_tsbSaveSelection.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(m_tsbSaveSelection, "m_tsbSaveSelection");
      m_tsbSaveSelection.Name = "m_tsbSaveSelection";
      m_tsbSaveSelection.Click += m_tsbSaveSelection_Click;
      // 
      // m_tsbAdd
      // 
      m_tsbAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(m_tsbAdd, "m_tsbAdd");
      m_tsbAdd.Name = "m_tsbAdd";
      m_tsbAdd.Click += m_tsbAdd_Click;
      // 
      // m_tsbReplace
      // 
      m_tsbReplace.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(m_tsbReplace, "m_tsbReplace");
      m_tsbReplace.Name = "m_tsbReplace";
      m_tsbReplace.Click += m_tsbEdit_Click;
      // 
      // m_tsbDelete
      // 
      m_tsbDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(m_tsbDelete, "m_tsbDelete");
      m_tsbDelete.Name = "m_tsbDelete";
      m_tsbDelete.Click += m_tsbDelete_Click;
      // 
      // toolStripSeparator1
      // 
      toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
      // 
      // m_tsbWriteSelectionID
      // 
      m_tsbWriteSelectionID.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(m_tsbWriteSelectionID, "m_tsbWriteSelectionID");
      m_tsbWriteSelectionID.Name = "m_tsbWriteSelectionID";
      m_tsbWriteSelectionID.Click += m_tsbWriteSelectionID_Click;
      // 
      // m_tsbClearAllFeatures
      // 
      m_tsbClearAllFeatures.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(m_tsbClearAllFeatures, "m_tsbClearAllFeatures");
      m_tsbClearAllFeatures.Name = "m_tsbClearAllFeatures";
      m_tsbClearAllFeatures.Click += m_tsbClearAllFeatures_Click;
      // 
      // toolStripSeparator2
      // 
      toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
      // 
      // m_tsbApply
      // 
      m_tsbApply.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(m_tsbApply, "m_tsbApply");
      m_tsbApply.Name = "m_tsbApply";
      m_tsbApply.Click += m_tsbApply_Click;
      // 
      // imageList
      // 
      imageList.ImageStream = (ImageListStreamer) resources.GetObject("imageList.ImageStream");
      imageList.TransparentColor = Color.FromArgb(212, 208, 200);
      imageList.Images.SetKeyName(0, "add.bmp");
      imageList.Images.SetKeyName(1, "delete.bmp");
      imageList.Images.SetKeyName(2, "rename.bmp");
      // 
      // m_ttDescription
      // 
      m_ttDescription.Active = false;
      // 
      // m_lvSelections
      // 
      resources.ApplyResources(m_lvSelections, "m_lvSelections");
      m_lvSelections.Columns.AddRange(new[] {
        m_columnID,
        m_columnName,
        m_columnDescription});
      m_lvSelections.FullRowSelect = true;
      m_lvSelections.GridLines = true;
      m_lvSelections.HideSelection = false;
      m_lvSelections.Name = "m_lvSelections";
      m_lvSelections.ShowGroups = false;
      m_lvSelections.ShowItemToolTips = true;
      m_lvSelections.Sorting = SortOrder.Ascending;
      m_lvSelections.UseCompatibleStateImageBehavior = false;
      m_lvSelections.View = View.Details;
      m_lvSelections.MouseDoubleClick += m_lvSelections_MouseDoubleClick;
      m_lvSelections.SelectedIndexChanged += m_lvSelections_SelectedIndexChanged;
      m_lvSelections.ColumnClick += m_lvSelections_ColumnClick;
      m_lvSelections.KeyDown += m_lvSelections_KeyDown;
      // 
      // m_columnID
      // 
      resources.ApplyResources(m_columnID, "m_columnID");
      // 
      // m_columnName
      // 
      resources.ApplyResources(m_columnName, "m_columnName");
      // 
      // m_columnDescription
      // 
      resources.ApplyResources(m_columnDescription, "m_columnDescription");
      // 
      // btnCancel
      // 
      resources.ApplyResources(btnCancel, "btnCancel");
      btnCancel.CausesValidation = false;
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Name = "btnCancel";
      btnCancel.UseVisualStyleBackColor = true;
      btnCancel.Click += btnCancel_Click;
      // 
      // btnHelp
      // 
      resources.ApplyResources(btnHelp, "btnHelp");
      btnHelp.Name = "btnHelp";
      btnHelp.UseVisualStyleBackColor = true;
      btnHelp.Click += btnHelp_Click;
      // 
      // FogSelectionManagerDialog
      // 
      AutoScaleMode = AutoScaleMode.Inherit;
      CancelButton = btnCancel;
      resources.ApplyResources(this, "$this");
      Controls.Add(btnHelp);
      Controls.Add(btnCancel);
      Controls.Add(m_lvSelections);
      Controls.Add(toolStripControls);
      Name = "FogSelectionManagerDialog";
      toolStripControls.ResumeLayout(false);
      toolStripControls.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
