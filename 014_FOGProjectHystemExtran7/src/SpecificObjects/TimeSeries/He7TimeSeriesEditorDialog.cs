/*
 * Edits one time series in a WinForms dialog, with its points in a grid beside an editing chart. A
 * nested mediator binds both controls and carries out edits as undoable commands. The constructor
 * builds the designer controls before creating the mediator and binding it to the grid and chart.
 * OnLoad then passes the selected series and table layout to the mediator, so SelectedTimeSerie
 * and SelectedFormat must be set before the form is shown. Toolbar buttons forward to mediator
 * operations, and closing the form disposes both mediators.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.SpecificObjects.TabularCommon.Commands;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
  internal class He7TimeSeriesEditorDialog :StandardApplicationDialog
  {
    #region Fields
    private He7TimeSeriesEditorMediator m_timeSeriesMediator;
    private readonly IBelnoTra m_extension;
    private readonly FOG.Common.ApplicationContext m_appContext;
    /// <summary>
    /// Closes the dialog through btnClose when the project changes; it gets that button in the
    /// constructor and the project repository in OnLoad.
    /// </summary>
    private CancelOnProjectChangedMediator m_cancelOnProjectChangedMediator = new CancelOnProjectChangedMediator();

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.DataGridView dgvValues;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_originalColumn1;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_originalColumn2;
    private System.Windows.Forms.Panel pnlPointToolbar;
    private System.Windows.Forms.Button btnMoveUp;
    private System.Windows.Forms.Button btnMoveDown;
    private System.Windows.Forms.Button btnDeleteSelectedRow;
    private System.Windows.Forms.Button btnAddRow;
    private System.Windows.Forms.Button btnClose;
    private FOG.GraphControls.Controls.TS.AdvancedTimeSeriesEditingChart chart;
    private System.Windows.Forms.SplitContainer splitContainer;

    // Events
    /// <summary>
    /// A dataset has been changed/added/or something else has happened
    /// </summary>
    [Browsable(false)]
    [field: NonSerialized]
    public event DatasetChanged OnChangeDatabase;

    /// <summary>
    /// The handler is copied to a local first so an unsubscribe between the null check and the call
    /// cannot null it; handler exceptions are only traced, so the caller carries on.
    /// </summary>
    protected void OnDatabaseChanged(Int16 type, String guid)
    {
      DatasetChanged _handlers = OnChangeDatabase;
      if(_handlers != null)
      {
        try
        {
          _handlers(type,guid);
        }
        catch(System.Exception ex)
        {
          System.Diagnostics.Trace.WriteLine(ex.ToString());
        }
      }
    }


    #endregion Fields

    /// <summary>
    /// InitializeComponent must run before the mediator is created, because BindToControls needs
    /// dgvValues and chart to exist.
    /// </summary>
    public He7TimeSeriesEditorDialog(IBelnoTra extension)
    {
      m_extension = extension;
      m_appContext = new FOG.Common.ApplicationContext(extension.Application);
      InitializeComponent();
      m_timeSeriesMediator = new He7TimeSeriesEditorMediator(this);
      m_timeSeriesMediator.BindToControls(dgvValues, chart);

      m_cancelOnProjectChangedMediator.CancelButton = btnClose;
    }

    public IFogTableBasedSpecialItem SelectedTimeSerie { get; set; }

    public IFogSpecialObjectTableLayout SelectedFormat { get; set; }

    #region FormEvents

    /// <summary>
    /// The mediator is initialized first, then given the series and layout, and UpdateSelectedItem
    /// loads that selection into the grid and chart.
    /// </summary>
    override protected void OnLoad(System.EventArgs e)
    {
      base.OnLoad(e);
      m_timeSeriesMediator.Initialize();
      m_timeSeriesMediator.SelectedTimeSerie = SelectedTimeSerie;
      m_timeSeriesMediator.SelectedFormat = SelectedFormat;
      m_timeSeriesMediator.UpdateSelectedItem();
      m_cancelOnProjectChangedMediator.Initialialize(m_extension.ProjectRepository);
    }

    /// <summary>
    /// Both mediators are disposed and their references dropped; when shown modelessly, the
    /// application window is brought back to the front.
    /// </summary>
    override protected void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
    {
      base.OnFormClosed(e);
      m_cancelOnProjectChangedMediator.Dispose();
      m_cancelOnProjectChangedMediator = null;

      m_timeSeriesMediator.Dispose();
      m_timeSeriesMediator = null;
      if(!Modal)
      {
        m_appContext.ActivateApplicationWindow();
      }
    }

    #endregion FormEvents

    #region UI events

    void btnClose_Click(object sender, System.EventArgs e)
    {
      // btnClose already carries DialogResult.Cancel, but that alone does not close a modeless
      // form, hence the explicit Close call.
      DialogResult = DialogResult.Cancel;
      Close();
    }

    /// <summary>
    /// Mediator failures are shown to the user in a message box instead of escaping the click
    /// handler; the other toolbar handlers do the same.
    /// </summary>
    void btnMoveDown_Click(object sender, System.EventArgs e)
    {
      try
      {
        m_timeSeriesMediator.MoveVertexDown();
      }
      catch(System.Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
    }

    void btnMoveUp_Click(object sender, System.EventArgs e)
    {
      try
      {
        m_timeSeriesMediator.MoveVertexUp();
      }
      catch(System.Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
    }

    void btnAddRow_Click(object sender, System.EventArgs e)
    {
      try
      {
        m_timeSeriesMediator.AddNewVertex();
      }
      catch(System.Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
    }

    void btnDeleteSelectedRow_Click(object sender, System.EventArgs e)
    {
      try
      {
        m_timeSeriesMediator.DeleteSelectedCoordinates();
      }
      catch(System.Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
    }

    #endregion UI events

    /// <summary>
    /// components owns the image list, so disposing it releases the button images.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7TimeSeriesEditorDialog));
      System.Windows.Forms.DataGridViewCellStyle alternatingRowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle columnHeadersCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle column1CellStyle = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle column2CellStyle = new System.Windows.Forms.DataGridViewCellStyle();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.dgvValues = new System.Windows.Forms.DataGridView();
      this.m_originalColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.m_originalColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.pnlPointToolbar = new System.Windows.Forms.Panel();
      this.btnMoveUp = new System.Windows.Forms.Button();
      this.btnMoveDown = new System.Windows.Forms.Button();
      this.btnDeleteSelectedRow = new System.Windows.Forms.Button();
      this.btnAddRow = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.chart = new FOG.GraphControls.Controls.TS.AdvancedTimeSeriesEditingChart();
      this.splitContainer = new System.Windows.Forms.SplitContainer();
      ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).BeginInit();
      this.pnlPointToolbar.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.Panel2.SuspendLayout();
      this.splitContainer.SuspendLayout();
      this.SuspendLayout();
      //
      // imageList
      //
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.FromArgb(212, 208, 200);
      this.imageList.Images.SetKeyName(0, "add.bmp");
      this.imageList.Images.SetKeyName(1, "delete.bmp");
      this.imageList.Images.SetKeyName(2, "movedown.bmp");
      this.imageList.Images.SetKeyName(3, "moveup.bmp");
      this.imageList.Images.SetKeyName(4, "rename.bmp");
      this.imageList.Images.SetKeyName(5, "select.bmp");
      this.imageList.Images.SetKeyName(6, "unselect.bmp");
      //
      // dgvValues
      //
      this.dgvValues.AllowUserToAddRows = false;
      this.dgvValues.AllowUserToDeleteRows = false;
      this.dgvValues.AllowUserToResizeRows = false;
      alternatingRowsCellStyle.BackColor = System.Drawing.Color.LightCyan;
      this.dgvValues.AlternatingRowsDefaultCellStyle = alternatingRowsCellStyle;
      resources.ApplyResources(this.dgvValues, "dgvValues");
      this.dgvValues.BackgroundColor = System.Drawing.SystemColors.Window;
      this.dgvValues.BorderStyle = System.Windows.Forms.BorderStyle.None;
      columnHeadersCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      columnHeadersCellStyle.BackColor = System.Drawing.SystemColors.Control;
      columnHeadersCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      columnHeadersCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
      columnHeadersCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      columnHeadersCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      columnHeadersCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvValues.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
      this.dgvValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_originalColumn1,
            this.m_originalColumn2});
      this.dgvValues.MultiSelect = false;
      this.dgvValues.Name = "dgvValues";
      this.dgvValues.RowHeadersVisible = false;
      this.dgvValues.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      rowsCellStyle.BackColor = System.Drawing.Color.LavenderBlush;
      this.dgvValues.RowsDefaultCellStyle = rowsCellStyle;
      this.dgvValues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      //
      // m_originalColumn1
      //
      this.m_originalColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      column1CellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.m_originalColumn1.DefaultCellStyle = column1CellStyle;
      resources.ApplyResources(this.m_originalColumn1, "m_originalColumn1");
      this.m_originalColumn1.Name = "m_originalColumn1";
      this.m_originalColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      //
      // m_originalColumn2
      //
      this.m_originalColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      column2CellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.m_originalColumn2.DefaultCellStyle = column2CellStyle;
      resources.ApplyResources(this.m_originalColumn2, "m_originalColumn2");
      this.m_originalColumn2.Name = "m_originalColumn2";
      this.m_originalColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      //
      // pnlPointToolbar
      //
      resources.ApplyResources(this.pnlPointToolbar, "pnlPointToolbar");
      this.pnlPointToolbar.Controls.Add(this.btnMoveUp);
      this.pnlPointToolbar.Controls.Add(this.btnMoveDown);
      this.pnlPointToolbar.Controls.Add(this.btnDeleteSelectedRow);
      this.pnlPointToolbar.Controls.Add(this.btnAddRow);
      this.pnlPointToolbar.Name = "pnlPointToolbar";
      //
      // btnMoveUp
      //
      resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
      this.btnMoveUp.ImageList = this.imageList;
      this.btnMoveUp.Name = "btnMoveUp";
      this.btnMoveUp.UseVisualStyleBackColor = true;
      this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
      //
      // btnMoveDown
      //
      resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
      this.btnMoveDown.ImageList = this.imageList;
      this.btnMoveDown.Name = "btnMoveDown";
      this.btnMoveDown.UseVisualStyleBackColor = true;
      this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
      //
      // btnDeleteSelectedRow
      //
      resources.ApplyResources(this.btnDeleteSelectedRow, "btnDeleteSelectedRow");
      this.btnDeleteSelectedRow.ImageList = this.imageList;
      this.btnDeleteSelectedRow.Name = "btnDeleteSelectedRow";
      this.btnDeleteSelectedRow.UseVisualStyleBackColor = true;
      this.btnDeleteSelectedRow.Click += new System.EventHandler(this.btnDeleteSelectedRow_Click);
      //
      // btnAddRow
      //
      resources.ApplyResources(this.btnAddRow, "btnAddRow");
      this.btnAddRow.ImageList = this.imageList;
      this.btnAddRow.Name = "btnAddRow";
      this.btnAddRow.UseVisualStyleBackColor = true;
      this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
      //
      // btnClose
      //
      this.btnClose.CausesValidation = false;
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.Name = "btnClose";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      //
      // chart
      //
      resources.ApplyResources(this.chart, "chart");
      this.chart.BackColor = System.Drawing.Color.White;
      this.chart.DrawPoints = true;
      this.chart.Name = "chart";
      //
      // splitContainer
      //
      resources.ApplyResources(this.splitContainer, "splitContainer");
      this.splitContainer.Name = "splitContainer";
      this.splitContainer.Panel1.Controls.Add(this.dgvValues);
      this.splitContainer.Panel2.Controls.Add(this.chart);
      //
      // He7TimeSeriesEditorDialog
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnClose;
      this.Controls.Add(this.splitContainer);
      this.Controls.Add(this.pnlPointToolbar);
      this.Controls.Add(this.btnClose);
      this.Name = "He7TimeSeriesEditorDialog";
      ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).EndInit();
      this.pnlPointToolbar.ResumeLayout(false);
      this.splitContainer.Panel1.ResumeLayout(false);
      this.splitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
      this.splitContainer.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    #region helper classes

    /// <summary>
    /// Adapts the shared grid-and-chart mediator to this dialog: it sets the toolbar button states
    /// and turns pasted clipboard rows into point commands on the selected series.
    /// </summary>
    class He7TimeSeriesEditorMediator : He7TimeValueGridWithChartMediator
    {
      private He7TimeSeriesEditorDialog m_parent;

      public He7TimeSeriesEditorMediator(He7TimeSeriesEditorDialog parent)
      {
        this.m_parent = parent;
      }

      override protected void UpdateTableButtonsEnabledState(int totalRowCount, int firstSelectedRow)
      {
        // With 5 rows and row 4 selected, Move Down is disabled and Move Up enabled; with -1
        // (nothing selected), only Add stays enabled.
        m_parent.btnMoveDown.Enabled = ((firstSelectedRow > -1) && (firstSelectedRow < (totalRowCount - 1)));
        m_parent.btnMoveUp.Enabled = (firstSelectedRow > 0);
        m_parent.btnDeleteSelectedRow.Enabled = (firstSelectedRow > -1);
        m_parent.btnAddRow.Enabled = true;
      }

      /// <summary>
      /// Rows that fail to parse are dropped; with no series selected or no valid rows, nothing
      /// changes.
      /// </summary>
      protected override void AppendValuesFromClipboardFromPosition(string[] stringRows, int firstNewPosition)
      {
        if(SelectedTimeSerie == null)
          return;

        IFogSpecialTablePoint[] pointsToInsert = ParsePoints(stringRows);

        if(pointsToInsert.Length > 0)
        {
          AppendOrInsertNewPoints(firstNewPosition, pointsToInsert);
        }
      }

      private void AppendOrInsertNewPoints(int firstNewPosition, IFogSpecialTablePoint[] newTablePoints)
      {
        // A position inside the existing points inserts there, while a position at or past the end
        // appends. Focus then moves to the last new row: position 3 with 2 points focuses row 4.
        if(firstNewPosition < SelectedTimeSerie.TableValues.PointCount)
        {
          DoCommand(new FogInsertTablePointsCommand(firstNewPosition, newTablePoints,SelectedTimeSerie));
        }
        else
        {
          DoCommand(new FogAddTablePointsCommand(newTablePoints,  SelectedTimeSerie));
        }
        GridStrategy.FocusOnRow(firstNewPosition + newTablePoints.Length - 1);
      }

      private IFogSpecialTablePoint[] ParsePoints(string[] stringRows)
      {
        List<IFogSpecialTablePoint> newTablePoints = new List<IFogSpecialTablePoint>();
        foreach(var newStringTablePoint in stringRows)
        {
          IFogSpecialTablePoint newTablePoint = CreateNewValue();
          // The layout fills the fresh point from one text row; only rows it accepts are kept.
          if(SelectedFormat.TryUpdateRowWithParsedValues((IFogTableBasedSpecialObject)SelectedTimeSerie,newTablePoint ,newStringTablePoint))
            newTablePoints.Add(newTablePoint);
        }
        return newTablePoints.ToArray();
      }

      override protected void ReplaceWithValuesFromClipboard(string[] stringRows, int firstNewPosition,
                                                                     int lastPosition)
      {
        if(SelectedTimeSerie == null)
          return;

        IFogSpecialTablePoint[] pointsToInsert = ParsePoints(stringRows);

        // The range is clamped to the last existing point. With lastPosition 10, 6 points and
        // start 2, lastPosition becomes 5 and 4 points are removed. The removal happens before the
        // parsed rows are inserted, even when none of them parsed.
        lastPosition = System.Math.Min(lastPosition, SelectedTimeSerie.TableValues.PointCount - 1);
        int removalCount = (lastPosition - firstNewPosition) + 1;

        DoCommand(new FogRemoveTablePointsCommand(firstNewPosition, removalCount,SelectedTimeSerie));

        AppendOrInsertNewPoints(firstNewPosition, pointsToInsert);
      }
      /// <summary>
      /// Drops the parent dialog reference after the base class has disposed.
      /// </summary>
      override protected void Dispose(bool disposing)
      {
        base.Dispose(disposing);
        m_parent = null;
      }
    }

    #endregion Helper Classes
  }
}
