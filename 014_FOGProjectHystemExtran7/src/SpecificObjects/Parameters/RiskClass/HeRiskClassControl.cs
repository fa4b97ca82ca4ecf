/*
 * Edits the risk class records of a parameter set. A list box with add, delete, rename and copy
 * buttons picks the record, and a group of fields shows and edits it. The constructor wires both
 * halves into one shared m_mediator, giving each field a reader (item to control) and a writer
 * (control to item). OnLoad then hands the mediator the dataset, the default item id and the
 * maximum id length before calling Initialize. SelectDefaultItem later reuses the same mediator.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RiskClass
{
  public class HeRiskClassControl : FogParameterControl, IFogParameterControlHelpCode
  {
    public HeRiskClassControl()
    {
      InitializeComponent();
      // These limits replace the designer's Min of -100000 and Precision of -1. They must come
      // after InitializeComponent, which would otherwise overwrite them.
      numOverflowFrequency.Min = 0.0001;
      numFloodingFrequency.Min = 0.0001;
      numOverflowFrequency.Precision = 4;
      numFloodingFrequency.Precision = 4;

      // The list mediator drives the list box and the four buttons. New item names are asked for
      // with the resource text shown in the name dialog.
      m_mediator.ListMediator = new DatasetItemListMediator<IHeRiskClass>
      {
        AddButton = btnAdd,
        DeleteButton = btnDelete,
        RenameButton = btnRename,
        CopyButton = btnCopy,
        ItemsList = lbParameters,
        NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHeRiskClass>
        {
          NewNameDialogText = Properties.Resources.INPUT_NEW_ITEM_NAME
        }
      };
      FogDataItemControlMediator<IHeRiskClass> itemMediator = new FogDataItemControlMediator<IHeRiskClass>();
      m_mediator.ItemControlsMediator = itemMediator;
      // The designer makes txtStreetId read-only and non-editable, so it only displays the item's
      // Name.
      itemMediator.BindTextBoxToProperty(txtStreetId,
        (textbox, item) => { textbox.Text = item.Name; },
        (textbox, item) => { item.Name = textbox.Text; });
      itemMediator.BindTextBoxToProperty(txbComment,
        (textbox, item) => { textbox.Text = item.Comment; },
        (textbox, item) => { item.Comment = textbox.Text; });
      itemMediator.BindTextBoxToProperty(txtImpact,
        (textbox, item) => { textbox.Text = item.Impact; },
        (textbox, item) => { item.Impact = textbox.Text; });
      itemMediator.BindTextBoxToProperty(txtLocation,
        (textbox, item) => { textbox.Text = item.Location; },
        (textbox, item) => { item.Location = textbox.Text; });
      // The control value is cast to double?, so a field left empty can be stored as null rather
      // than as a number.
      itemMediator.BindNumericControlToProperty(numOverflowFrequency,
        (control, item) => { control.Value = item.AllowedOverflowFrequency; },
        (control, item) => { item.AllowedOverflowFrequency = (double?)control.Value; });
      itemMediator.BindNumericControlToProperty(numFloodingFrequency,
        (control, item) => { control.Value = item.AllowedFloodingFrequency; },
        (control, item) => { item.AllowedFloodingFrequency = (double?)control.Value; });
      // The combo works with short domain codes. The item's enum is cast to short? for display and
      // converted back with ToNullableEnum when stored.
      itemMediator.BindDomainComboboxToProperty(cmbType,
        (control, item) => { control.SelectedDomainValue = (short?)item.Type; },
        (control, item) => { item.Type = FogValuesConverter.ToNullableEnum<Evdania.Extran.Data.DataObjects.ERisikoklasse>(control.SelectedDomainValue); });
    }

    /// <summary>
    /// The field initializer runs before the constructor body, so the mediator already exists when
    /// the constructor assigns its ListMediator and ItemControlsMediator.
    /// </summary>
    private readonly FogParametersListToControlMediator<IHeRiskClass> m_mediator = new FogParametersListToControlMediator<IHeRiskClass>();

    protected override void SelectDefaultItem()
    {
      // Copies the current DefaultItemId again rather than relying on the value passed in OnLoad.
      m_mediator.DefaultItemId = DefaultItemId;
      m_mediator.SelectDefaultItem();
    }

    /// <summary>
    /// Casts ParameterSet on every access. A parameter set of another type throws
    /// InvalidCastException, which OnLoad catches.
    /// </summary>
    private IFogUniqueIdRowProviderDataset<IHeRiskClass> Dataset => ((IHeRiskClassParameterSet)ParameterSet).Dataset;

    protected override void OnLoad(EventArgs e)
    {
      // Any exception here is shown as an error message instead of propagating. The mediator keeps
      // whatever was assigned before the failure.
      try
      {
        base.OnLoad(e);
        // The type choices come from the domain of the dataset field "Typ".
        cmbType.Domain = Dataset.Element.Fields.FindESRIField("Typ").Domain;
        m_mediator.DefaultItemId = DefaultItemId;
        m_mediator.Dataset = Dataset;
        m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
        m_mediator.Initialize();
      }
      catch (Exception ex)
      {
        CommonUtils.ShowUnknownErrorMessage(this, ex);
      }
    }

    public FogHelpCodes HelpCode => FogHelpCodes.HeRiskClass;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.Windows.Forms.Label lblName;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeRiskClassControl));
      this.pnlListToolbar = new System.Windows.Forms.Panel();
      this.btnCopy = new System.Windows.Forms.Button();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.btnRename = new System.Windows.Forms.Button();
      this.btnDelete = new System.Windows.Forms.Button();
      this.btnAdd = new System.Windows.Forms.Button();
      this.grbParameters = new System.Windows.Forms.GroupBox();
      this.cmbType = new FOG.Common.FOGDomainControl(this.components);
      System.Windows.Forms.Label lblImpact;
      System.Windows.Forms.Label lblComment;
      this.numFloodingFrequency = new FOG.Common.FogNumericControl(this.components);
      this.numOverflowFrequency = new FOG.Common.FogNumericControl(this.components);
      this.txtLocation = new System.Windows.Forms.TextBox();
      this.txtStreetId = new FOG.Common.FOGTextControl(this.components);
      this.txtImpact = new System.Windows.Forms.TextBox();
      this.txbComment = new System.Windows.Forms.TextBox();
      this.lbParameters = new System.Windows.Forms.ListBox();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      System.Windows.Forms.Label label1;
      System.Windows.Forms.Label label2;
      System.Windows.Forms.Label label3;
      System.Windows.Forms.Label label4;
      System.Windows.Forms.Label label5;
      System.Windows.Forms.Label label6;
      lblName = new System.Windows.Forms.Label();
      lblImpact = new System.Windows.Forms.Label();
      lblComment = new System.Windows.Forms.Label();
      label1 = new System.Windows.Forms.Label();
      label2 = new System.Windows.Forms.Label();
      label3 = new System.Windows.Forms.Label();
      label4 = new System.Windows.Forms.Label();
      label5 = new System.Windows.Forms.Label();
      label6 = new System.Windows.Forms.Label();
      this.pnlListToolbar.SuspendLayout();
      this.grbParameters.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblName
      // 
      resources.ApplyResources(lblName, "lblName");
      lblName.Name = "lblName";
      this.toolTip.SetToolTip(lblName, resources.GetString("lblName.ToolTip"));
      // 
      // lblImpact
      // 
      resources.ApplyResources(lblImpact, "lblImpact");
      lblImpact.Name = "lblImpact";
      this.toolTip.SetToolTip(lblImpact, resources.GetString("lblImpact.ToolTip"));
      // 
      // lblComment
      // 
      resources.ApplyResources(lblComment, "lblComment");
      lblComment.Name = "lblComment";
      this.toolTip.SetToolTip(lblComment, resources.GetString("lblComment.ToolTip"));
      // 
      // label1
      // 
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      this.toolTip.SetToolTip(label1, resources.GetString("label1.ToolTip"));
      // 
      // label2
      // 
      resources.ApplyResources(label2, "label2");
      label2.Name = "label2";
      this.toolTip.SetToolTip(label2, resources.GetString("label2.ToolTip"));
      // 
      // label3
      // 
      resources.ApplyResources(label3, "label3");
      label3.Name = "label3";
      this.toolTip.SetToolTip(label3, resources.GetString("label3.ToolTip"));
      // 
      // label4
      // 
      resources.ApplyResources(label4, "label4");
      label4.Name = "label4";
      this.toolTip.SetToolTip(label4, resources.GetString("label4.ToolTip"));
      // 
      // label5
      // 
      resources.ApplyResources(label5, "label5");
      label5.Name = "label5";
      this.toolTip.SetToolTip(label5, resources.GetString("label5.ToolTip"));
      // 
      // label6
      // 
      resources.ApplyResources(label6, "label6");
      label6.Name = "label6";
      this.toolTip.SetToolTip(label6, resources.GetString("label6.ToolTip"));
      // 
      // pnlListToolbar
      // 
      resources.ApplyResources(this.pnlListToolbar, "pnlListToolbar");
      this.pnlListToolbar.Controls.Add(this.btnCopy);
      this.pnlListToolbar.Controls.Add(this.btnRename);
      this.pnlListToolbar.Controls.Add(this.btnDelete);
      this.pnlListToolbar.Controls.Add(this.btnAdd);
      this.pnlListToolbar.Name = "pnlListToolbar";
      this.toolTip.SetToolTip(this.pnlListToolbar, resources.GetString("pnlListToolbar.ToolTip"));
      // 
      // btnCopy
      // 
      resources.ApplyResources(this.btnCopy, "btnCopy");
      this.btnCopy.ImageList = this.imageList;
      this.btnCopy.Name = "btnCopy";
      this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
      this.btnCopy.UseVisualStyleBackColor = true;
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
      this.imageList.Images.SetKeyName(0, "add.bmp");
      this.imageList.Images.SetKeyName(1, "delete.bmp");
      this.imageList.Images.SetKeyName(2, "movedown.bmp");
      this.imageList.Images.SetKeyName(3, "moveup.bmp");
      this.imageList.Images.SetKeyName(4, "select.bmp");
      this.imageList.Images.SetKeyName(5, "unselect.bmp");
      this.imageList.Images.SetKeyName(6, "Rename.bmp");
      this.imageList.Images.SetKeyName(7, "FindOnMap.bmp");
      this.imageList.Images.SetKeyName(8, "SelectOnMap.bmp");
      this.imageList.Images.SetKeyName(9, "copy.png");
      // 
      // btnRename
      // 
      resources.ApplyResources(this.btnRename, "btnRename");
      this.btnRename.ImageList = this.imageList;
      this.btnRename.Name = "btnRename";
      this.toolTip.SetToolTip(this.btnRename, resources.GetString("btnRename.ToolTip"));
      this.btnRename.UseVisualStyleBackColor = true;
      // 
      // btnDelete
      // 
      resources.ApplyResources(this.btnDelete, "btnDelete");
      this.btnDelete.ImageList = this.imageList;
      this.btnDelete.Name = "btnDelete";
      this.toolTip.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
      this.btnDelete.UseVisualStyleBackColor = true;
      // 
      // btnAdd
      // 
      resources.ApplyResources(this.btnAdd, "btnAdd");
      this.btnAdd.ImageList = this.imageList;
      this.btnAdd.Name = "btnAdd";
      this.toolTip.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
      this.btnAdd.UseVisualStyleBackColor = true;
      // 
      // grbParameters
      // 
      resources.ApplyResources(this.grbParameters, "grbParameters");
      this.grbParameters.Controls.Add(label6);
      this.grbParameters.Controls.Add(this.cmbType);
      this.grbParameters.Controls.Add(label5);
      this.grbParameters.Controls.Add(label4);
      this.grbParameters.Controls.Add(label3);
      this.grbParameters.Controls.Add(this.numFloodingFrequency);
      this.grbParameters.Controls.Add(label2);
      this.grbParameters.Controls.Add(this.numOverflowFrequency);
      this.grbParameters.Controls.Add(label1);
      this.grbParameters.Controls.Add(this.txtLocation);
      this.grbParameters.Controls.Add(this.txtStreetId);
      this.grbParameters.Controls.Add(lblName);
      this.grbParameters.Controls.Add(lblImpact);
      this.grbParameters.Controls.Add(lblComment);
      this.grbParameters.Controls.Add(this.txtImpact);
      this.grbParameters.Controls.Add(this.txbComment);
      this.grbParameters.Name = "grbParameters";
      this.grbParameters.TabStop = false;
      this.toolTip.SetToolTip(this.grbParameters, resources.GetString("grbParameters.ToolTip"));
      // 
      // cmbType
      // 
      resources.ApplyResources(this.cmbType, "cmbType");
      this.cmbType.CanNullValue = false;
      this.cmbType.Domain = null;
      this.cmbType.DomainNamesFilter = null;
      this.cmbType.DomainValuesFilter = null;
      this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbType.FormattingEnabled = true;
      this.cmbType.MaxViewNames = 8;
      this.cmbType.Name = "cmbType";
      this.cmbType.SelectedDomainIndex = -1;
      this.cmbType.SelectedDomainName = null;
      this.cmbType.SelectedDomainValue = null;
      this.toolTip.SetToolTip(this.cmbType, resources.GetString("cmbType.ToolTip"));
      // 
      // numFloodingFrequency
      // 
      resources.ApplyResources(this.numFloodingFrequency, "numFloodingFrequency");
      this.numFloodingFrequency.Max = ((double)(100000D));
      this.numFloodingFrequency.Min = ((double)(-100000D));
      this.numFloodingFrequency.Name = "numFloodingFrequency";
      this.numFloodingFrequency.Precision = -1;
      this.toolTip.SetToolTip(this.numFloodingFrequency, resources.GetString("numFloodingFrequency.ToolTip"));
      this.numFloodingFrequency.Value = null;
      // 
      // numOverflowFrequency
      // 
      resources.ApplyResources(this.numOverflowFrequency, "numOverflowFrequency");
      this.numOverflowFrequency.Max = ((double)(100000D));
      this.numOverflowFrequency.Min = ((double)(-100000D));
      this.numOverflowFrequency.Name = "numOverflowFrequency";
      this.numOverflowFrequency.Precision = -1;
      this.toolTip.SetToolTip(this.numOverflowFrequency, resources.GetString("numOverflowFrequency.ToolTip"));
      this.numOverflowFrequency.Value = null;
      // 
      // txtLocation
      // 
      resources.ApplyResources(this.txtLocation, "txtLocation");
      this.txtLocation.Name = "txtLocation";
      this.toolTip.SetToolTip(this.txtLocation, resources.GetString("txtLocation.ToolTip"));
      // 
      // txtStreetId
      // 
      resources.ApplyResources(this.txtStreetId, "txtStreetId");
      this.txtStreetId.Editable = false;
      this.txtStreetId.Name = "txtStreetId";
      this.txtStreetId.ReadOnly = true;
      this.toolTip.SetToolTip(this.txtStreetId, resources.GetString("txtStreetId.ToolTip"));
      this.txtStreetId.Value = "";
      // 
      // txtImpact
      // 
      resources.ApplyResources(this.txtImpact, "txtImpact");
      this.txtImpact.Name = "txtImpact";
      this.toolTip.SetToolTip(this.txtImpact, resources.GetString("txtImpact.ToolTip"));
      // 
      // txbComment
      // 
      this.txbComment.AcceptsReturn = true;
      resources.ApplyResources(this.txbComment, "txbComment");
      this.txbComment.Name = "txbComment";
      this.toolTip.SetToolTip(this.txbComment, resources.GetString("txbComment.ToolTip"));
      // 
      // lbParameters
      // 
      resources.ApplyResources(this.lbParameters, "lbParameters");
      this.lbParameters.FormattingEnabled = true;
      this.lbParameters.Name = "lbParameters";
      this.lbParameters.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.lbParameters.Sorted = true;
      this.toolTip.SetToolTip(this.lbParameters, resources.GetString("lbParameters.ToolTip"));
      // 
      // HeRiskClassControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlListToolbar);
      this.Controls.Add(this.grbParameters);
      this.Controls.Add(this.lbParameters);
      this.Name = "HeRiskClassControl";
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.pnlListToolbar.ResumeLayout(false);
      this.grbParameters.ResumeLayout(false);
      this.grbParameters.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
    /// <summary>
    /// Owns imageList, toolTip and the FOG controls created with it; Dispose releases them through
    /// this container.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel pnlListToolbar;
    private System.Windows.Forms.Button btnCopy;
    private System.Windows.Forms.Button btnRename;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.GroupBox grbParameters;
    private FOGTextControl txtStreetId;
    private System.Windows.Forms.TextBox txtImpact;
    private System.Windows.Forms.TextBox txbComment;
    private System.Windows.Forms.ListBox lbParameters;
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.TextBox txtLocation;
    private FogNumericControl numFloodingFrequency;
    private FogNumericControl numOverflowFrequency;
    private FOGDomainControl cmbType;
  }
}
