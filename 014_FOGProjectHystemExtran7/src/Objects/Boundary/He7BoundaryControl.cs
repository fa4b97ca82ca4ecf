/*
 * Provides the editing control for a boundary object. It wires the BoundaryID text box, a find
 * button that searches the Boundaries group, and a SegmentClass combo box backed by a lookup. The
 * parameter-set strategy for the SegmentClass combo and its edit button is created in the
 * constructor. It is only initialized in OnLoad, once the control is loading, and it is disposed
 * together with the designer components. With no object, the ID editing is disabled before Init
 * binds the control.
 */
#region File_Header
#endregion

using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.HystemExtran7.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace FOG.Project.HystemExtran7.Objects.Boundary
{
    /// <summary>
    /// UI for Boundary object.
    /// </summary>
    internal sealed class He7BoundaryControl : FogObjectControl
    {
        #region Fields

        /// <summary>
        /// Owns the combo box and editor-button behavior for SegmentClass parameter sets. It is
        /// created per instance and disposed in Dispose.
        /// </summary>
        private FogParameterSetComboboxStrategy m_segmentClassComboboxStrategy;
        #endregion

        #region Constructor

        /// <summary>
        /// The parameterless constructor builds the designer controls and sets the help code. The
        /// binding constructor chains to it first, so the controls exist before the strategies
        /// reference them.
        /// </summary>
        public He7BoundaryControl()
        {
            InitializeComponent();
            ControlHelpCode = FogHelpCodes.InfoModelBoundary;
        }

        /// <summary>
        /// Strategies are registered before Init, so Init can load the object's values into the
        /// bound controls.
        /// </summary>
        public He7BoundaryControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory) : this()
        {
            InitializeControlBindingToElement(objectGroupFactory, groupName);
            AddControlStrategy(new FogDataControlStrategy("BoundaryID", FogObjectPropertyType.String, txtBoundaryId));
            AddControlStrategy(new FogFindControlStrategy("BoundaryID", "Boundaries", btnBoundaryIDFind));
            FogControlLookupSource segmentClassLookupSource = new FogControlLookupSource("SegmentClass");
            AddControlStrategy(new FogDataControlStrategy("SegmentClass", FogObjectPropertyType.Field, cmbSegmentclass) { Lookup = segmentClassLookupSource });
            
            // The strategy needs Structure, so this runs after InitializeControlBindingToElement.
            InitializeParameterComboboxStrategies(objectGroupFactory);
            
            // A null object means there is no boundary to edit, so the ID text box and the find
            // button are both disabled.
            if (fogObject == null)
            {
                txtBoundaryId.Enabled = btnBoundaryIDFind.Enabled = false;
            }
            Init(fogObject);
        }

        void InitializeParameterComboboxStrategies(IFogObjectGroupFactory objectGroupFactory)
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
        void DisposeParameterComboboxStrategies()
        {
            m_segmentClassComboboxStrategy.Dispose();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad, so the combo box is initialized only once the control is
            // actually loading rather than while it is being constructed.
            m_segmentClassComboboxStrategy.Initialize();
        }

        #endregion

        #region IDisposable implementation
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The strategy is disposed only inside the components check, together with the
                // designer container.
                if (components != null)
                {
                    components.Dispose();
                    DisposeParameterComboboxStrategies();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Methods for Generated Part
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7BoundaryControl));
            this.btnBoundaryIDFind = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtBoundaryId = new FOG.Common.FOGTextControl(this.components);
            this.lblCatchmentID = new System.Windows.Forms.Label();
            this.btnEditSegmentclass = new System.Windows.Forms.Button();
            this.cmbSegmentclass = new FOG.Common.FOGTableFieldControl(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // btnBoundaryIDFind
            resources.ApplyResources(this.btnBoundaryIDFind, "btnBoundaryIDFind");
            this.btnBoundaryIDFind.ImageList = this.imageList1;
            this.btnBoundaryIDFind.Name = "btnBoundaryIDFind";
            this.btnBoundaryIDFind.UseVisualStyleBackColor = true;
            // imageList1
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            // txtBoundaryId
            resources.ApplyResources(this.txtBoundaryId, "txtBoundaryId");
            this.txtBoundaryId.Editable = true;
            this.txtBoundaryId.Name = "txtBoundaryId";
            this.txtBoundaryId.Value = "";
            // lblCatchmentID
            resources.ApplyResources(this.lblCatchmentID, "lblCatchmentID");
            this.lblCatchmentID.Name = "lblCatchmentID";
            // btnEditSegmentclass
            resources.ApplyResources(this.btnEditSegmentclass, "btnEditSegmentclass");
            this.btnEditSegmentclass.Name = "btnEditSegmentclass";
            this.btnEditSegmentclass.UseVisualStyleBackColor = true;
            // cmbSegmentclass
            resources.ApplyResources(this.cmbSegmentclass, "cmbSegmentclass");
            this.cmbSegmentclass.CanNullValue = true;
            this.cmbSegmentclass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSegmentclass.FormattingEnabled = true;
            this.cmbSegmentclass.Name = "cmbSegmentclass";
            this.cmbSegmentclass.UniqueValues = false;
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // He7BoundaryControl
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnEditSegmentclass);
            this.Controls.Add(this.cmbSegmentclass);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnBoundaryIDFind);
            this.Controls.Add(this.txtBoundaryId);
            this.Controls.Add(this.lblCatchmentID);
            this.Name = "He7BoundaryControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A designer container that owns the image list and the FOG controls. It is disposed in
        /// Dispose.
        /// </summary>
        private IContainer components;

        private Button btnBoundaryIDFind;
        private FOGTextControl txtBoundaryId;
        private Label lblCatchmentID;
        private ImageList imageList1;
        #endregion
        /// <summary>
        /// The edit button and the combo box below are handed to the SegmentClass parameter-set
        /// strategy.
        /// </summary>
        private System.Windows.Forms.Button btnEditSegmentclass;
        private FOGTableFieldControl cmbSegmentclass;
        private System.Windows.Forms.Label label1;
    }

}
