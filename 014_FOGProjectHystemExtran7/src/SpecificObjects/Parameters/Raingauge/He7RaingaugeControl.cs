/*
 * Edits the rain gauges of a parameter set in a Windows Forms panel. A list with add, delete,
 * rename and copy buttons chooses the current gauge. Text and numeric fields are bound both ways
 * to its name, station, remark and X, Y, Z. A shared mediator holds the current item and moves
 * values between the controls and that item. A map tool sets the current gauge's position from a
 * clicked point. OnLoad hands the dataset to the mediator and fits the X and Y ranges to the
 * spatial reference domain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.SpecificObjects;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Raingauge
{
  #region RaingaugeControl

  internal class He7RaingaugeControl : FogParameterControl, IFogParameterControlHelpCode
  {
    /// <summary>
    /// The list, the field bindings and the map receiver all share this field, and it holds the
    /// current item.
    /// </summary>
    private readonly FogParametersListToControlMediator<IHe7Raingauge> m_mediator;
    private MapCoordinateReciever m_coordinateReciever;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.Panel pnlListToolbar;
    private System.Windows.Forms.Button btnRename;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.ListBox lbItems;
    private System.Windows.Forms.GroupBox grbRaingaugeParameters;
    private System.Windows.Forms.GroupBox grbRaingaugePosition;
    private System.Windows.Forms.CheckBox chbSelectOnMap;
    private FOG.Common.FogNumericControl nmRaingaugeZPosition;
    private FOG.Common.FogNumericControl nmRaingaugeYPosition;
    private FOG.Common.FogNumericControl nmRaingaugeXPosition;
    private FOG.Common.FOGTextControl txtRaingaugeName;
    private FOG.Common.FOGTextControl txtRaingaugeStation;
    private System.Windows.Forms.Button btnCopy;
    private System.Windows.Forms.TextBox txbComment;

    public He7RaingaugeControl()
    {
      // The mediator is created before InitializeComponent. The list and field mediators are
      // attached afterwards because they take the controls that it creates.
      m_mediator = new FogParametersListToControlMediator<IHe7Raingauge>();
      InitializeComponent();
      m_mediator.ListMediator = new DatasetItemListMediator<IHe7Raingauge>
      {
        AddButton = btnAdd,
        DeleteButton = btnDelete,
        RenameButton = btnRename,
        CopyButton = btnCopy,
        ItemsList = lbItems,
        NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7Raingauge>()
        {
          NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME
        }
      };

      m_mediator.ListMediator.ItemRenamed += ListMediatorOnItemRenamed;

      m_mediator.ItemControlsMediator = new FogDataItemControlMediator<IHe7Raingauge>();

      // The name box is made read-only in InitializeComponent, so this binding mainly displays the
      // name.
      m_mediator.ItemControlsMediator.BindTextBoxToProperty(txtRaingaugeName,
        (textbox, item) => textbox.Text = item.Name, (textbox, item) => item.Name = textbox.Text);

      m_mediator.ItemControlsMediator.BindTextBoxToProperty(txbComment,
        (textbox, item) => textbox.Text = item.Remark, (textbox, item) => item.Remark = textbox.Text);

      m_mediator.ItemControlsMediator.BindTextBoxToProperty(txtRaingaugeStation,
        (textbox, item) => textbox.Text = item.Station, (textbox, item) => item.Station = textbox.Text);

      // The numeric value is cast to double?, and an empty control writes null, which the X setter
      // stores as 0.
      m_mediator.ItemControlsMediator.BindNumericControlToProperty(nmRaingaugeXPosition,
        (numericControl, item) => numericControl.Value = item.X, (numericControl, item) => item.X = (double?)numericControl.Value);

      m_mediator.ItemControlsMediator.BindNumericControlToProperty(nmRaingaugeYPosition,
        (numericControl, item) => numericControl.Value = item.Y, (numericControl, item) => item.Y = (double?)numericControl.Value);

      // Z keeps a null from an empty control, because it is a nullable row field.
      m_mediator.ItemControlsMediator.BindNumericControlToProperty(nmRaingaugeZPosition,
        (numericControl, item) => numericControl.Value = item.Z, (numericControl, item) => item.Z = (double?)numericControl.Value);

      //Setup the map selection button
      m_coordinateReciever = new MapCoordinateReciever(this) { ToolButton = chbSelectOnMap };
    }

    #region Properties

    /// <summary>
    /// This casts ParameterSet, so it only works once a rain gauge parameter set is assigned.
    /// </summary>
    private IFogUniqueIdRowProviderDataset<IHe7Raingauge> Dataset
    {
      get { return ((IHe7RaingaugeParameterSet)ParameterSet).Dataset; }
    }

    #endregion

    protected override void SelectDefaultItem()
    {
      // The default ID is passed on before selecting, so the mediator picks the item that the base
      // class asks for.
      m_mediator.DefaultItemId = DefaultItemId;
      m_mediator.SelectDefaultItem();
    }

    protected override void OnLoad(EventArgs e)
    {

      try
      {

        base.OnLoad(e);
        // The ID, the dataset and the length limit must all be set before Initialize fills the
        // list.
        m_mediator.DefaultItemId = DefaultItemId;
        m_mediator.Dataset = Dataset;
        m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
        m_mediator.Initialize();

        #region Ajust max min

        // The map receiver needs the application context before Initialize.
        m_coordinateReciever.Context = new FOG.Common.ApplicationContext(Dataset.Element.Structure.Application);
        m_coordinateReciever.Initialize();

        // The domain of the feature class spatial reference replaces the ±1e9 X and Y bounds set
        // in InitializeComponent, while Z keeps its ±10000 range.
        double xMin, xMax, yMin, yMax;
        ((IGeoDataset)Dataset.Element.ESRIFeatureClass).SpatialReference.GetDomain(out xMin, out xMax, out yMin, out yMax);
        nmRaingaugeXPosition.Min = xMin;
        nmRaingaugeXPosition.Max = xMax;
        nmRaingaugeYPosition.Min = yMin;
        nmRaingaugeYPosition.Max = yMax;

        #endregion
      }
      catch (Exception exception)
      {
        // Any load failure is shown to the user instead of being rethrown.
        CommonUtils.ShowUnknownErrorMessage(this, exception);
      }
    }

    protected override void Dispose(bool disposing)
    {
      // The receiver is released whatever the disposing flag is, before the designer components.
      m_coordinateReciever?.Dispose();
      m_coordinateReciever = null;

      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout from the resource file. The list allows extended multiple selection and
    /// sorts its entries.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.Label lblZPosition;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7RaingaugeControl));
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.btnRename = new System.Windows.Forms.Button();
      this.btnDelete = new System.Windows.Forms.Button();
      this.btnAdd = new System.Windows.Forms.Button();
      this.chbSelectOnMap = new System.Windows.Forms.CheckBox();
      this.btnCopy = new System.Windows.Forms.Button();
      this.pnlListToolbar = new System.Windows.Forms.Panel();
      this.lbItems = new System.Windows.Forms.ListBox();
      this.grbRaingaugeParameters = new System.Windows.Forms.GroupBox();
      this.grbRaingaugePosition = new System.Windows.Forms.GroupBox();
      this.nmRaingaugeZPosition = new FOG.Common.FogNumericControl(this.components);
      this.nmRaingaugeYPosition = new FOG.Common.FogNumericControl(this.components);
      this.nmRaingaugeXPosition = new FOG.Common.FogNumericControl(this.components);
      this.txtRaingaugeStation = new FOG.Common.FOGTextControl(this.components);
      this.txtRaingaugeName = new FOG.Common.FOGTextControl(this.components);
      this.txbComment = new System.Windows.Forms.TextBox();
      lblZPosition = new System.Windows.Forms.Label();
      System.Windows.Forms.Label lblYPosition = new System.Windows.Forms.Label();
      System.Windows.Forms.Label lblXPosition = new System.Windows.Forms.Label();
      System.Windows.Forms.Label lblRaingaugeName = new System.Windows.Forms.Label();
      System.Windows.Forms.Label lblRaingaugeStation = new System.Windows.Forms.Label();
      System.Windows.Forms.Label lblComment = new System.Windows.Forms.Label();
      this.pnlListToolbar.SuspendLayout();
      this.grbRaingaugeParameters.SuspendLayout();
      this.grbRaingaugePosition.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblZPosition
      // 
      resources.ApplyResources(lblZPosition, "lblZPosition");
      lblZPosition.Name = "lblZPosition";
      // 
      // lblYPosition
      // 
      resources.ApplyResources(lblYPosition, "lblYPosition");
      lblYPosition.Name = "lblYPosition";
      // 
      // lblXPosition
      // 
      resources.ApplyResources(lblXPosition, "lblXPosition");
      lblXPosition.Name = "lblXPosition";
      // 
      // lblRainguageName
      // 
      resources.ApplyResources(lblRaingaugeName, "lblRainguageName");
      lblRaingaugeName.Name = "lblRainguageName";
      // 
      // lblRaingaugeStation
      // 
      resources.ApplyResources(lblRaingaugeStation, "lblRaingaugeStation");
      lblRaingaugeStation.Name = "lblRaingaugeStation";
      // 
      // lblComment
      // 
      resources.ApplyResources(lblComment, "lblComment");
      lblComment.Name = "lblComment";
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.FromArgb(212, 208, 200);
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
      // chbSelectOnMap
      // 
      resources.ApplyResources(this.chbSelectOnMap, "chbSelectOnMap");
      this.chbSelectOnMap.ImageList = this.imageList;
      this.chbSelectOnMap.Name = "chbSelectOnMap";
      this.toolTip.SetToolTip(this.chbSelectOnMap, resources.GetString("chbSelectOnMap.ToolTip"));
      this.chbSelectOnMap.UseVisualStyleBackColor = true;
      // 
      // btnCopy
      // 
      resources.ApplyResources(this.btnCopy, "btnCopy");
      this.btnCopy.ImageList = this.imageList;
      this.btnCopy.Name = "btnCopy";
      this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
      this.btnCopy.UseVisualStyleBackColor = true;
      // 
      // pnlListToolbar
      // 
      resources.ApplyResources(this.pnlListToolbar, "pnlListToolbar");
      this.pnlListToolbar.Controls.Add(this.btnCopy);
      this.pnlListToolbar.Controls.Add(this.btnRename);
      this.pnlListToolbar.Controls.Add(this.btnDelete);
      this.pnlListToolbar.Controls.Add(this.btnAdd);
      this.pnlListToolbar.Name = "pnlListToolbar";
      // 
      // lbItems
      // 
      resources.ApplyResources(this.lbItems, "lbItems");
      this.lbItems.FormattingEnabled = true;
      this.lbItems.Name = "lbItems";
      this.lbItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.lbItems.Sorted = true;
      // 
      // grbRaingaugeParameters
      // 
      resources.ApplyResources(this.grbRaingaugeParameters, "grbRaingaugeParameters");
      this.grbRaingaugeParameters.Controls.Add(this.grbRaingaugePosition);
      this.grbRaingaugeParameters.Controls.Add(lblRaingaugeStation);
      this.grbRaingaugeParameters.Controls.Add(this.txtRaingaugeStation);
      this.grbRaingaugeParameters.Name = "grbRaingaugeParameters";
      this.grbRaingaugeParameters.TabStop = false;
      // 
      // grbRaingaugePosition
      // 
      this.grbRaingaugePosition.Controls.Add(this.chbSelectOnMap);
      this.grbRaingaugePosition.Controls.Add(this.nmRaingaugeZPosition);
      this.grbRaingaugePosition.Controls.Add(this.nmRaingaugeYPosition);
      this.grbRaingaugePosition.Controls.Add(this.nmRaingaugeXPosition);
      this.grbRaingaugePosition.Controls.Add(lblZPosition);
      this.grbRaingaugePosition.Controls.Add(lblYPosition);
      this.grbRaingaugePosition.Controls.Add(lblXPosition);
      resources.ApplyResources(this.grbRaingaugePosition, "grbRaingaugePosition");
      this.grbRaingaugePosition.Name = "grbRaingaugePosition";
      this.grbRaingaugePosition.TabStop = false;
      // 
      // nmRaingaugeZPosition
      // 
      resources.ApplyResources(this.nmRaingaugeZPosition, "nmRaingaugeZPosition");
      this.nmRaingaugeZPosition.Max = 10000D;
      this.nmRaingaugeZPosition.Min = -10000D;
      ((System.Windows.Forms.Control)this.nmRaingaugeZPosition).Name = "nmRaingaugeZPosition";
      this.nmRaingaugeZPosition.Precision = 4;
      this.nmRaingaugeZPosition.Value = null;
      // 
      // nmRaingaugeYPosition
      // 
      resources.ApplyResources(this.nmRaingaugeYPosition, "nmRaingaugeYPosition");
      this.nmRaingaugeYPosition.Max = 1000000000D;
      this.nmRaingaugeYPosition.Min = -1000000000D;
      ((System.Windows.Forms.Control)this.nmRaingaugeYPosition).Name = "nmRaingaugeYPosition";
      this.nmRaingaugeYPosition.Precision = 4;
      this.nmRaingaugeYPosition.Value = null;
      // 
      // nmRaingaugeXPosition
      // 
      resources.ApplyResources(this.nmRaingaugeXPosition, "nmRaingaugeXPosition");
      this.nmRaingaugeXPosition.Max = 1000000000D;
      this.nmRaingaugeXPosition.Min = -1000000000D;
      ((System.Windows.Forms.Control)this.nmRaingaugeXPosition).Name = "nmRaingaugeXPosition";
      this.nmRaingaugeXPosition.Precision = 4;
      this.nmRaingaugeXPosition.Value = null;
      // 
      // txtRaingaugeStation
      // 
      this.txtRaingaugeStation.Editable = true;
      resources.ApplyResources(this.txtRaingaugeStation, "txtRaingaugeStation");
      ((System.Windows.Forms.Control)this.txtRaingaugeStation).Name = "txtRaingaugeStation";
      this.txtRaingaugeStation.Value = "";
      // 
      // txtRaingaugeName
      // 
      resources.ApplyResources(this.txtRaingaugeName, "txtRaingaugeName");
      this.txtRaingaugeName.Editable = false;
      ((System.Windows.Forms.Control)this.txtRaingaugeName).Name = "txtRaingaugeName";
      ((System.Windows.Forms.TextBoxBase)this.txtRaingaugeName).ReadOnly = true;
      this.txtRaingaugeName.Value = "";
      // 
      // txbComment
      // 
      this.txbComment.AcceptsReturn = true;
      resources.ApplyResources(this.txbComment, "txbComment");
      this.txbComment.Name = "txbComment";
      // 
      // He7RaingaugeControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.txbComment);
      this.Controls.Add(lblComment);
      this.Controls.Add(this.grbRaingaugeParameters);
      this.Controls.Add(this.txtRaingaugeName);
      this.Controls.Add(this.pnlListToolbar);
      this.Controls.Add(lblRaingaugeName);
      this.Controls.Add(this.lbItems);
      this.Name = "He7RaingaugeControl";
      resources.ApplyResources(this, "$this");
      this.pnlListToolbar.ResumeLayout(false);
      this.grbRaingaugeParameters.ResumeLayout(false);
      this.grbRaingaugeParameters.PerformLayout();
      this.grbRaingaugePosition.ResumeLayout(false);
      this.grbRaingaugePosition.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #region MapCoordinateReciever clas

    /// <summary>
    /// Turns a clicked map point into the position of the current gauge.
    /// </summary>
    private class MapCoordinateReciever : FogMapCoordinateReciever
    {
      private readonly He7RaingaugeControl m_owner;

      public MapCoordinateReciever(He7RaingaugeControl owner)
      {
        m_owner = owner;
      }

      protected override void ProcessMapPoint(IPoint point)
      {
        // A copy is projected, so the point passed in stays unchanged while its coordinates move
        // to the feature class spatial reference.
        var screenPoint = GeometryUtils.Project(GeometryUtils.CreateCopy(point),
           m_owner.Dataset.Element.ESRISpatialReference);
        // Point in mup coordinates
        var selectedRaingauges = m_owner.m_mediator.CurrentItem;
        // A click with no current gauge is ignored.
        if (selectedRaingauges != null)
        {
          selectedRaingauges.X = screenPoint.X;
          selectedRaingauges.Y = screenPoint.Y;
          // The fields are refreshed because X and Y were set on the item directly, not through
          // the controls.
          m_owner.m_mediator.ItemControlsMediator.UpdateControlValues();
        }
      }
    }

    #endregion

    #region IFogParameterControlHelpCode Members

    /// <summary>
    /// Links this panel to the help topic for rain gauges.
    /// </summary>
    public FogHelpCodes HelpCode => FogHelpCodes.ParameterRegenschreiber;

    #endregion
  }

  #endregion
}
