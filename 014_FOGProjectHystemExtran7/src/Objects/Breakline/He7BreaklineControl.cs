/*
 * Provides the editing panel for a breakline object: a name text box with a find button, and a
 * segment class drop-down with an editor button. The full constructor binds the control to its
 * element group and registers data and find strategies that map object properties onto the child
 * controls. It also creates a parameter-set strategy that shares the segment class drop-down; that
 * strategy is initialized in OnLoad and disposed with the control. Passing a null object disables
 * the name box and its find button before Init runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.Objects.Breakline
{
    /// <summary>
    /// A control for a 2D breaklines object.
    /// </summary>
    public class He7BreaklineControl : FogObjectControl
    {
        /// <summary>
        /// Created only by the full constructor, yet OnLoad and Dispose both call into it, so they
        /// rely on that constructor having run.
        /// </summary>
        private FogParameterSetComboboxStrategy m_segmentClassComboboxStrategy;

        /// <summary>
        /// Initializes a new instance of the <see cref="He7BreaklineControl"/> class.
        /// </summary>
        public He7BreaklineControl()
        {
            InitializeComponent();
            ControlHelpCode = FogHelpCodes.InfoBreakline;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="He7BreaklineControl"/> class.
        /// </summary>
        /// <param name="fogObject">The FOG object.</param>
        /// <param name="groupName">The group name.</param>
        /// <param name="objectGroupFactory"></param>
        public He7BreaklineControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory) : this()
        {
            InitializeControlBindingToElement(objectGroupFactory, groupName);
            var segmentClass = new FogControlLookupSource("SegmentClass");
            // The segment class drop-down is bound as a field value whose choices come from the
            // SegmentClass lookup; the same combo box is later handed to the parameter-set
            // strategy.
            AddControlStrategy(new FogDataControlStrategy("SegmentClass", FogObjectPropertyType.Field, cmbSegmentclass) { Lookup = segmentClass });

            AddControlStrategy(new FogDataControlStrategy("Name", FogObjectPropertyType.String, txtName));
            AddControlStrategy(new FogFindControlStrategy("Name", "Breaklines", buttonNameFind));

            InitializeParameterComboboxStrategies(objectGroupFactory);

            if (fogObject == null)
            {
                // With no object there is no name to edit or look up, so both name controls are
                // switched off.
                txtName.Enabled = buttonNameFind.Enabled = false;
            }

            Init(fogObject);
        }

        private void InitializeParameterComboboxStrategies(IFogObjectGroupFactory objectGroupFactory)
        {
            m_segmentClassComboboxStrategy = new FogParameterSetComboboxStrategy()
            {
                EditorButton = btnEditSegmentclass,
                ContentCombobox = cmbSegmentclass,
                OwnerWindow = this,
                Structure = Structure,
                ParameterElementName = "SegmentClass"
            };
        }

        private void DisposeParameterComboboxStrategies()
        {
            m_segmentClassComboboxStrategy.Dispose();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The parameter-set strategy is initialized only at load time, after the base load
            // handling, not in the constructor.
            m_segmentClassComboboxStrategy.Initialize();
        }

        #region Nonclinical

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // The parameter-set strategy is released only on the disposing path, and only when
                // the designer container exists.
                DisposeParameterComboboxStrategies();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7BreaklineControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new FOG.Common.FOGTextControl(this.components);
            this.lblCatchmentID = new System.Windows.Forms.Label();
            this.cmbSegmentclass = new FOG.Common.FOGTableFieldControl(this.components);
            this.btnEditSegmentclass = new System.Windows.Forms.Button();
            this.buttonNameFind = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtName
            // 
            this.txtName.Editable = true;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.Value = "";
            // 
            // lblCatchmentID
            // 
            resources.ApplyResources(this.lblCatchmentID, "lblCatchmentID");
            this.lblCatchmentID.Name = "lblCatchmentID";
            // 
            // cmbSegmentclass
            // 
            resources.ApplyResources(this.cmbSegmentclass, "cmbSegmentclass");
            this.cmbSegmentclass.CanNullValue = true;
            this.cmbSegmentclass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSegmentclass.FormattingEnabled = true;
            this.cmbSegmentclass.Name = "cmbSegmentclass";
            this.cmbSegmentclass.UniqueValues = false;
            // 
            // btnEditSegmentclass
            // 
            resources.ApplyResources(this.btnEditSegmentclass, "btnEditSegmentclass");
            this.btnEditSegmentclass.Name = "btnEditSegmentclass";
            this.btnEditSegmentclass.UseVisualStyleBackColor = true;
            // 
            // buttonNameFind
            // 
            resources.ApplyResources(this.buttonNameFind, "buttonNameFind");
            this.buttonNameFind.ImageList = this.imageList1;
            this.buttonNameFind.Name = "buttonNameFind";
            this.buttonNameFind.UseVisualStyleBackColor = true;
            // 
            // He7BreaklineControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonNameFind);
            this.Controls.Add(this.btnEditSegmentclass);
            this.Controls.Add(this.cmbSegmentclass);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblCatchmentID);
            this.Name = "He7BreaklineControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label label1;
        private FOGTextControl txtName;
        private Label lblCatchmentID;
        protected FOGTableFieldControl cmbSegmentclass;
        private Button btnEditSegmentclass;
        private ImageList imageList1;
        private Button buttonNameFind;
        private IContainer components;
        #endregion
    }
}
