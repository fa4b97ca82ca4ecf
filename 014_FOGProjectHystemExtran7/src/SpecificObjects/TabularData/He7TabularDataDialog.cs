/*
 * Wires the grid and its four row buttons to a values-grid mediator whose commands run through the
 * nested engine, which refills the grid after each one. The order of calls matters: the
 * constructor creates the controls before the mediator binds to them, and OnLoad initializes the
 * mediator, fills the grid from SelectedTabularItem and SelectedFormat, and only then attaches the
 * project-change mediator to the extension's project repository. OnFormClosed disposes that
 * mediator again.
 */
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.DataGrid;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
  /// <summary>
  /// Editor dialog for the points of one tabular data item: a value grid with row buttons and
  /// clipboard paste, laid out by the selected format. It closes itself when the open project
  /// changes.
  /// </summary>
  internal class He7TabularDataDialog : StandardApplicationDialog
  {
    /// <summary>
    /// Kept only for OnLoad, which hands its ProjectRepository to the project-change mediator.
    /// </summary>
    private readonly IBelnoTra m_extension;
    private readonly FogTabularDataValuesGridMediator m_gridMediator;
    /// <summary>
    /// Created with the field so the constructor can hand it the Close button before load; it is
    /// disposed and set to null in OnFormClosed.
    /// </summary>
    private CancelOnProjectChangedMediator m_cancelOnProjectChangedMediator = new CancelOnProjectChangedMediator();

    private DataGridView dgvValues;
    private Panel pnlPointToolbar;
    private Button btnAddRow;
    private Button btnDeleteSelectedRow;
    private Button btnMoveUp;
    private Button btnMoveDown;
    private Button btnClose;

    public He7TabularDataDialog(IBelnoTra extension)
    {
      m_extension = extension;
      InitializeComponent();
      // The mediator binds to the grid and buttons created in InitializeComponent.
      m_gridMediator = new FogTabularDataValuesGridMediator
      {
        GridStrategy = new FogSpecialObjectTableValuesGridStrategy { DataGrid = dgvValues },
        AddButton = btnAddRow,
        DeleteSelectedButton = btnDeleteSelectedRow,
        MoveUpButton = btnMoveUp,
        MoveDownButton = btnMoveDown
      };
      // Every grid command goes through this engine, which runs it and then refills the grid from
      // the item.
      m_gridMediator.CommandEngine = new RefreshingCommandEngine(this);

      m_cancelOnProjectChangedMediator.CancelButton = btnClose;
    }

    public IFogTableBasedSpecialItem SelectedTabularItem { get; set; }

    public IFogSpecialObjectTableLayout SelectedFormat { get; set; }

    /// <summary>
    /// SelectedTabularItem and SelectedFormat must be set before the form loads, because the
    /// grid is filled from them only here.
    /// </summary>
    protected override void OnLoad(System.EventArgs e)
    {
      base.OnLoad(e);
      m_gridMediator.Initialize();
      RefillValues();
      // Attached last, after the grid is filled.
      m_cancelOnProjectChangedMediator.Initialialize(m_extension.ProjectRepository);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      base.OnFormClosed(e);
      m_cancelOnProjectChangedMediator.Dispose();
      m_cancelOnProjectChangedMediator = null;
    }

    private void RefillValues()
    {
      // With either property missing the grid keeps the rows it had, and this also holds when the
      // command engine calls in before both are set.
      if (SelectedTabularItem == null || SelectedFormat == null)
      {
        return;
      }
      m_gridMediator.UpdateValuesForCurrentFormat(SelectedTabularItem, SelectedFormat);
    }

    private void btnClose_Click(object sender, System.EventArgs e)
    {
      // Edits reach the item through each command as it runs, so closing only reports OK.
      DialogResult = DialogResult.OK;
      Close();
    }

    private void InitializeComponent()
    {
      this.dgvValues = new DataGridView();
      this.pnlPointToolbar = new Panel();
      this.btnAddRow = new Button();
      this.btnDeleteSelectedRow = new Button();
      this.btnMoveUp = new Button();
      this.btnMoveDown = new Button();
      this.btnClose = new Button();
      ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).BeginInit();
      this.pnlPointToolbar.SuspendLayout();
      this.SuspendLayout();
      // 
      // dgvValues
      // 
      this.dgvValues.AllowUserToAddRows = false;
      this.dgvValues.AllowUserToDeleteRows = false;
      this.dgvValues.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.dgvValues.Location = new System.Drawing.Point(12, 12);
      this.dgvValues.Name = "dgvValues";
      this.dgvValues.RowHeadersWidth = 24;
      this.dgvValues.Size = new System.Drawing.Size(300, 320);
      this.dgvValues.TabIndex = 0;
      // 
      // pnlPointToolbar
      // 
      this.pnlPointToolbar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.pnlPointToolbar.Controls.Add(this.btnAddRow);
      this.pnlPointToolbar.Controls.Add(this.btnDeleteSelectedRow);
      this.pnlPointToolbar.Controls.Add(this.btnMoveUp);
      this.pnlPointToolbar.Controls.Add(this.btnMoveDown);
      this.pnlPointToolbar.Location = new System.Drawing.Point(318, 12);
      this.pnlPointToolbar.Name = "pnlPointToolbar";
      this.pnlPointToolbar.Size = new System.Drawing.Size(30, 120);
      this.pnlPointToolbar.TabIndex = 1;
      // 
      // btnAddRow
      // 
      this.btnAddRow.Location = new System.Drawing.Point(3, 3);
      this.btnAddRow.Name = "btnAddRow";
      this.btnAddRow.Size = new System.Drawing.Size(24, 24);
      this.btnAddRow.TabIndex = 0;
      this.btnAddRow.Text = "+";
      // 
      // btnDeleteSelectedRow
      // 
      this.btnDeleteSelectedRow.Location = new System.Drawing.Point(3, 31);
      this.btnDeleteSelectedRow.Name = "btnDeleteSelectedRow";
      this.btnDeleteSelectedRow.Size = new System.Drawing.Size(24, 24);
      this.btnDeleteSelectedRow.TabIndex = 1;
      this.btnDeleteSelectedRow.Text = "-";
      // 
      // btnMoveUp
      // 
      this.btnMoveUp.Location = new System.Drawing.Point(3, 59);
      this.btnMoveUp.Name = "btnMoveUp";
      this.btnMoveUp.Size = new System.Drawing.Size(24, 24);
      this.btnMoveUp.TabIndex = 2;
      this.btnMoveUp.Text = "\u25B2";
      // 
      // btnMoveDown
      // 
      this.btnMoveDown.Location = new System.Drawing.Point(3, 87);
      this.btnMoveDown.Name = "btnMoveDown";
      this.btnMoveDown.Size = new System.Drawing.Size(24, 24);
      this.btnMoveDown.TabIndex = 3;
      this.btnMoveDown.Text = "\u25BC";
      // 
      // btnClose
      // 
      this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnClose.Location = new System.Drawing.Point(273, 338);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 2;
      this.btnClose.Text = "OK";
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // He7TabularDataDialog
      // 
      this.AcceptButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(360, 373);
      this.Controls.Add(this.dgvValues);
      this.Controls.Add(this.pnlPointToolbar);
      this.Controls.Add(this.btnClose);
      this.FormBorderStyle = FormBorderStyle.Sizable;
      this.Name = "He7TabularDataDialog";
      ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).EndInit();
      this.pnlPointToolbar.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Runs each grid command on the item and then refills the grid, so the rows always show the
    /// item's points.
    /// </summary>
    private sealed class RefreshingCommandEngine : IDoCommandEngine
    {
      private readonly He7TabularDataDialog m_parent;

      public RefreshingCommandEngine(He7TabularDataDialog parent)
      {
        m_parent = parent;
      }

      /// <summary>
      /// scaling is not used; the refill after command.Do() re-reads the item so added, deleted or
      /// moved rows show at once.
      /// </summary>
      public void DoCommand(IDoCommand command, bool scaling)
      {
        command.Do();
        m_parent.RefillValues();
      }
    }
  }
}
