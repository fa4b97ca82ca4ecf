/*
 * Builds a WinForms editor for a 2D building object. The constructor binds a segment-class combo
 * box and a name text box to object fields through control strategies, and adds a find button that
 * searches by name. A separate parameter-set strategy ties the segment-class combo to its editor
 * button and is initialized on load. That strategy is disposed with the control.
 */
namespace Fog.Project.HE7Flooding2D.Objects.Building2D
{
    using FOG.Common;
    using FOG.Common.Properties;
    using FOG.Interfaces;
    using FOG.Project;
    using FOG.Project.Objects;
    using FOG.Project.SpecificObjects.Parameters;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class He7Building2DControl : FogObjectControl
    {
        /// <summary>
        /// The parameterless constructor only builds the designer layout and sets the help code;
        /// the three-argument constructor chains to it before adding bindings.
        /// </summary>
        public He7Building2DControl()
        {
            this.InitializeComponent();
            this.ControlHelpCode = FogHelpCodes.InfoBuildings2D;
        }

        public He7Building2DControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
          : this()
        {
            // Binding setup runs first so that the strategies added below and the parameter
            // strategy built next see a configured control.
            this.InitializeControlBindingToElement(objectGroupFactory, groupName);
            FogControlLookupSource lookupSource = new FogControlLookupSource("SegmentClass2D");
            // The segment-class combo draws its choices from the "SegmentClass2D" lookup source
            // and stores a string value.
            this.AddControlStrategy(new FogDataControlStrategy("SegmentClass", FogObjectPropertyType.String, this.cmbSegmentclass)
            {
                Lookup = lookupSource
            });
            this.AddControlStrategy(new FogDataControlStrategy("Name", FogObjectPropertyType.String, this.txtName));
            this.AddControlStrategy(new FogFindControlStrategy("Name", "Buildings", this.btnNameFind));

            this.InitializeParameterComboboxStrategies(objectGroupFactory);
            // With no object, the name box and its find button are disabled; the segment-class
            // combo is disabled whatever fogObject is.
            if (fogObject == null)
                this.txtName.Enabled = this.btnNameFind.Enabled = false;
            this.cmbSegmentclass.Enabled = false;
            this.Init(fogObject);
        }

        private void InitializeParameterComboboxStrategies(IFogObjectGroupFactory objectGroupFactory)
        {
            // The strategy copies this.Structure when it is built, so this call must stay after
            // the binding setup in the constructor.
            _segmentClassComboboxStrategy = new FogParameterSetComboboxStrategy
            {
                EditorButton = this.btnEditSegmentclass,
                ContentCombobox = this.cmbSegmentclass,
                OwnerWindow = this,
                Structure = this.Structure,
                ParameterElementName = "SegmentClass"
            };

        }

        private void DisposeParameterComboboxStrategies()
        {
            _segmentClassComboboxStrategy.Dispose();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The parameter strategy is initialized at load time, after the base load, not during
            // construction.
            _segmentClassComboboxStrategy.Initialize();
        }

        protected override void Dispose(bool disposing)
        {
            // The parameter strategy is disposed only inside this check, together with the
            // designer components.
            if (disposing && components != null)
            {
                components.Dispose();
                this.DisposeParameterComboboxStrategies();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(He7Building2DControl));
            this.btnEditSegmentclass = new Button();
            this.cmbSegmentclass = new FOGTableFieldControl(this.components);
            this.label1 = new Label();
            this.txtName = new FOGTextControl(this.components);
            this.lblCatchmentID = new Label();
            this.imageList1 = new ImageList(this.components);
            this.btnNameFind = new Button();
            this.SuspendLayout();
            componentResourceManager.ApplyResources(this.btnEditSegmentclass, "btnEditSegmentclass");
            this.btnEditSegmentclass.Name = "btnEditSegmentclass";
            this.btnEditSegmentclass.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this.cmbSegmentclass, "cmbSegmentclass");
            this.cmbSegmentclass.CanNullValue = true;
            this.cmbSegmentclass.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSegmentclass.FormattingEnabled = true;
            this.cmbSegmentclass.Name = "cmbSegmentclass";
            this.cmbSegmentclass.UniqueValues = false;
            componentResourceManager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.txtName.Editable = true;
            componentResourceManager.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.Value = "";
            componentResourceManager.ApplyResources(this.lblCatchmentID, "lblCatchmentID");
            this.lblCatchmentID.Name = "lblCatchmentID";
            this.imageList1.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            componentResourceManager.ApplyResources(this.btnNameFind, "btnNameFind");
            this.btnNameFind.ImageList = this.imageList1;
            this.btnNameFind.Name = "btnNameFind";
            this.btnNameFind.UseVisualStyleBackColor = true;
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnNameFind);
            this.Controls.Add(this.btnEditSegmentclass);
            this.Controls.Add(this.cmbSegmentclass);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblCatchmentID);
            this.Name = nameof(He7Building2DControl);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private FogParameterSetComboboxStrategy _segmentClassComboboxStrategy;
        private IContainer components;
        private Button btnEditSegmentclass;
        protected FOGTableFieldControl cmbSegmentclass;
        private Label label1;
        private FOGTextControl txtName;
        private Label lblCatchmentID;
        private ImageList imageList1;
        private Button btnNameFind;
    }
}
