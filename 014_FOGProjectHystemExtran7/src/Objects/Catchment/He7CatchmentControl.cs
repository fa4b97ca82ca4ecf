/*
 * Edits one catchment record by binding each input control to a named property through data, find
 * and select strategies, which the inherited base class then drives. The code adds one rule of its
 * own: while the stormwater treatment ID matches exactly one StormwaterTreatment feature, the
 * connection point controls are disabled. In that state, outside group editing, StormInletID is
 * copied from that treatment's InletID. This check runs after initialization, after the treatment
 * link is cleared, and whenever the treatment text changes. A second rule enables the Locked
 * checkbox only while a catchment ID is present or several objects are edited together.
 */
using FOG.Project.Objects;
using System;
using System.Windows.Forms;
namespace FOG.Project.HystemExtran7.Objects.Catchment
{
    using Common;
    using Common.ArcGisSystem;
    using FOG.Project.HystemExtran7.Objects.RunoffSource;
    using Interfaces;
    internal class He7CatchmentControl : He7RunoffObjectControl
    {
        #region designer code

        /// <summary>
        /// Owns the image list and the FOG text and numeric controls created with it, so they are
        /// released together in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ImageList imageList;
        private TextBox txtRemark;
        private Label lblStormInletId;
        private FOGTextControl txtStormInletId;
        private Button btnCatchmentIDFind;
        private FOGTextControl txtCatchmentId;
        private Button btnFindStormInletId;
        private CheckBox chbNoRunoff;
        private CheckBox chbLocked;
        private Label lblCatchmentID;
        private CheckBox chbSelectStormInletId;
        private FogNumericControl nmSealingDegree;
        private Label label1;
        private Button btnDeleteConnection;
        private Label label2;
        private FogNumericControl nmAreaCoverageDegree;
        protected Label lblGeometricArea;
        protected FogNumericControl nmTotalArea;
        private Panel pnlStormwaterTreatmentId;
        protected TextBox txtStormwaterTreatment;
        protected Button btnFindStormwaterTreatmentId;
        protected CheckBox chkSelectStormwaterId;
        protected Button btnDeleteStormwaterTreatmentConnection;
        private Panel pnlConnectionPoint;
        private TabControl tabControl;
        private TabPage tpMain;
        private TabPage tpAdditionalText;
        private Label lbAdditionalText2;
        private Label lbAdditionalText1;
        private TextBox txtAdditionalText2;
        private TextBox txtAdditionalText1;
        private Label label4;
        private FOGTextControl txtKennzeichen;

        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the owned components; base disposal always runs
            // afterwards.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and positions come from the localized resources, so layout changes belong
        /// there. Only the two delete buttons and the stormwater treatment box get event handlers
        /// here; the find and select buttons act through strategies registered in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Label lblComment;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7CatchmentControl));
            this.imageList = new ImageList(this.components);
            this.txtRemark = new TextBox();
            this.lblStormInletId = new Label();
            this.txtStormInletId = new FOGTextControl(this.components);
            this.btnCatchmentIDFind = new Button();
            this.txtCatchmentId = new FOGTextControl(this.components);
            this.btnFindStormInletId = new Button();
            this.chbNoRunoff = new CheckBox();
            this.chbLocked = new CheckBox();
            this.lblCatchmentID = new Label();
            this.chbSelectStormInletId = new CheckBox();
            this.nmSealingDegree = new FogNumericControl(this.components);
            this.label1 = new Label();
            this.btnDeleteConnection = new Button();
            this.label2 = new Label();
            this.nmAreaCoverageDegree = new FogNumericControl(this.components);
            this.lblGeometricArea = new Label();
            this.nmTotalArea = new FogNumericControl(this.components);
            this.pnlStormwaterTreatmentId = new Panel();
            this.txtStormwaterTreatment = new TextBox();
            this.btnFindStormwaterTreatmentId = new Button();
            this.chkSelectStormwaterId = new CheckBox();
            this.btnDeleteStormwaterTreatmentConnection = new Button();
            this.pnlConnectionPoint = new Panel();
            this.tabControl = new TabControl();
            this.tpMain = new TabPage();
            this.tpAdditionalText = new TabPage();
            this.label4 = new Label();
            this.txtKennzeichen = new FOGTextControl(this.components);
            this.lbAdditionalText2 = new Label();
            this.lbAdditionalText1 = new Label();
            this.txtAdditionalText2 = new TextBox();
            this.txtAdditionalText1 = new TextBox();
            lblComment = new Label();
            Label lbl = new Label();
            Label lblAreaCoverageDegree = new Label();
            Label label3 = new Label();
            Label label5 = new Label();
            this.pnlStormwaterTreatmentId.SuspendLayout();
            this.pnlConnectionPoint.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpMain.SuspendLayout();
            this.tpAdditionalText.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblComment
            // 
            resources.ApplyResources(lblComment, "lblComment");
            lblComment.Name = "lblComment";
            // 
            // lbl
            // 
            resources.ApplyResources(lbl, "lbl");
            lbl.Name = "lbl";
            // 
            // lblAreaCoverageDegree
            // 
            resources.ApplyResources(lblAreaCoverageDegree, "lblAreaCoverageDegree");
            lblAreaCoverageDegree.Name = "lblAreaCoverageDegree";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "find.png");
            this.imageList.Images.SetKeyName(1, "select.png");
            this.imageList.Images.SetKeyName(2, "delete.png");
            // 
            // txtRemark
            // 
            this.txtRemark.AcceptsReturn = true;
            resources.ApplyResources(this.txtRemark, "txtRemark");
            this.txtRemark.Name = "txtRemark";
            // 
            // lblStormInletId
            // 
            resources.ApplyResources(this.lblStormInletId, "lblStormInletId");
            this.lblStormInletId.Name = "lblStormInletId";
            // 
            // txtStormInletId
            // 
            this.txtStormInletId.Editable = true;
            resources.ApplyResources(this.txtStormInletId, "txtStormInletId");
            this.txtStormInletId.Name = "txtStormInletId";
            this.txtStormInletId.Value = "";
            // 
            // btnCatchmentIDFind
            // 
            resources.ApplyResources(this.btnCatchmentIDFind, "btnCatchmentIDFind");
            this.btnCatchmentIDFind.ImageList = this.imageList;
            this.btnCatchmentIDFind.Name = "btnCatchmentIDFind";
            this.btnCatchmentIDFind.UseVisualStyleBackColor = true;
            // 
            // txtCatchmentId
            // 
            this.txtCatchmentId.Editable = true;
            resources.ApplyResources(this.txtCatchmentId, "txtCatchmentId");
            this.txtCatchmentId.Name = "txtCatchmentId";
            this.txtCatchmentId.Value = "";
            // 
            // btnFindStormInletId
            // 
            resources.ApplyResources(this.btnFindStormInletId, "btnFindStormInletId");
            this.btnFindStormInletId.ImageList = this.imageList;
            this.btnFindStormInletId.Name = "btnFindStormInletId";
            this.btnFindStormInletId.UseVisualStyleBackColor = true;
            // 
            // chbNoRunoff
            // 
            resources.ApplyResources(this.chbNoRunoff, "chbNoRunoff");
            this.chbNoRunoff.Name = "chbNoRunoff";
            this.chbNoRunoff.UseVisualStyleBackColor = true;
            // 
            // chbLocked
            // 
            resources.ApplyResources(this.chbLocked, "chbLocked");
            this.chbLocked.Name = "chbLocked";
            this.chbLocked.UseVisualStyleBackColor = true;
            // 
            // lblCatchmentID
            // 
            resources.ApplyResources(this.lblCatchmentID, "lblCatchmentID");
            this.lblCatchmentID.Name = "lblCatchmentID";
            // 
            // chbSelectStormInletId
            // 
            resources.ApplyResources(this.chbSelectStormInletId, "chbSelectStormInletId");
            this.chbSelectStormInletId.ImageList = this.imageList;
            this.chbSelectStormInletId.Name = "chbSelectStormInletId";
            this.chbSelectStormInletId.UseVisualStyleBackColor = true;
            // 
            // nmSealingDegree
            // 
            resources.ApplyResources(this.nmSealingDegree, "nmSealingDegree");
            this.nmSealingDegree.Max = 1000000D;
            this.nmSealingDegree.Min = -1000000D;
            this.nmSealingDegree.Name = "nmSealingDegree";
            this.nmSealingDegree.Precision = -1;
            this.nmSealingDegree.Value = null;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnDeleteConnection
            // 
            resources.ApplyResources(this.btnDeleteConnection, "btnDeleteConnection");
            this.btnDeleteConnection.ImageList = this.imageList;
            this.btnDeleteConnection.Name = "btnDeleteConnection";
            this.btnDeleteConnection.UseVisualStyleBackColor = true;
            this.btnDeleteConnection.Click += new EventHandler(this.btnDeleteConnection_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // nmAreaCoverageDegree
            // 
            resources.ApplyResources(this.nmAreaCoverageDegree, "nmAreaCoverageDegree");
            this.nmAreaCoverageDegree.Max = 1000000D;
            this.nmAreaCoverageDegree.Min = -1000000D;
            this.nmAreaCoverageDegree.Name = "nmAreaCoverageDegree";
            this.nmAreaCoverageDegree.Precision = -1;
            this.nmAreaCoverageDegree.ReadOnly = true;
            this.nmAreaCoverageDegree.Value = null;
            // 
            // lblGeometricArea
            // 
            resources.ApplyResources(this.lblGeometricArea, "lblGeometricArea");
            this.lblGeometricArea.Name = "lblGeometricArea";
            // 
            // nmTotalArea
            // 
            resources.ApplyResources(this.nmTotalArea, "nmTotalArea");
            this.nmTotalArea.Max = 1000000D;
            this.nmTotalArea.Min = -1000000D;
            this.nmTotalArea.Name = "nmTotalArea";
            this.nmTotalArea.Precision = 4;
            this.nmTotalArea.ReadOnly = true;
            this.nmTotalArea.Value = null;
            // 
            // pnlStormwaterTreatmentId
            // 
            this.pnlStormwaterTreatmentId.Controls.Add(this.txtStormwaterTreatment);
            this.pnlStormwaterTreatmentId.Controls.Add(this.btnFindStormwaterTreatmentId);
            this.pnlStormwaterTreatmentId.Controls.Add(label5);
            this.pnlStormwaterTreatmentId.Controls.Add(this.chkSelectStormwaterId);
            this.pnlStormwaterTreatmentId.Controls.Add(this.btnDeleteStormwaterTreatmentConnection);
            resources.ApplyResources(this.pnlStormwaterTreatmentId, "pnlStormwaterTreatmentId");
            this.pnlStormwaterTreatmentId.Name = "pnlStormwaterTreatmentId";
            // 
            // txtStormwaterTreatment
            // 
            resources.ApplyResources(this.txtStormwaterTreatment, "txtStormwaterTreatment");
            this.txtStormwaterTreatment.Name = "txtStormwaterTreatment";
            this.txtStormwaterTreatment.TextChanged += new EventHandler(this.txtStormwaterTreatment_TextChanged);
            this.txtStormwaterTreatment.Leave += new EventHandler(this.txtStormwaterTreatment_Leave);
            // 
            // btnFindStormwaterTreatmentId
            // 
            resources.ApplyResources(this.btnFindStormwaterTreatmentId, "btnFindStormwaterTreatmentId");
            this.btnFindStormwaterTreatmentId.ImageList = this.imageList;
            this.btnFindStormwaterTreatmentId.Name = "btnFindStormwaterTreatmentId";
            this.btnFindStormwaterTreatmentId.UseVisualStyleBackColor = true;
            // 
            // chkSelectStormwaterId
            // 
            resources.ApplyResources(this.chkSelectStormwaterId, "chkSelectStormwaterId");
            this.chkSelectStormwaterId.ImageList = this.imageList;
            this.chkSelectStormwaterId.Name = "chkSelectStormwaterId";
            this.chkSelectStormwaterId.UseVisualStyleBackColor = true;
            // 
            // btnDeleteStormwaterTreatmentConnection
            // 
            resources.ApplyResources(this.btnDeleteStormwaterTreatmentConnection, "btnDeleteStormwaterTreatmentConnection");
            this.btnDeleteStormwaterTreatmentConnection.ImageList = this.imageList;
            this.btnDeleteStormwaterTreatmentConnection.Name = "btnDeleteStormwaterTreatmentConnection";
            this.btnDeleteStormwaterTreatmentConnection.UseVisualStyleBackColor = true;
            this.btnDeleteStormwaterTreatmentConnection.Click += new EventHandler(this.btnDeleteStormwaterTreatmentConnection_Click);
            // 
            // pnlConnectionPoint
            // 
            this.pnlConnectionPoint.Controls.Add(this.lblStormInletId);
            this.pnlConnectionPoint.Controls.Add(this.chbSelectStormInletId);
            this.pnlConnectionPoint.Controls.Add(this.btnFindStormInletId);
            this.pnlConnectionPoint.Controls.Add(this.txtStormInletId);
            this.pnlConnectionPoint.Controls.Add(this.btnDeleteConnection);
            resources.ApplyResources(this.pnlConnectionPoint, "pnlConnectionPoint");
            this.pnlConnectionPoint.Name = "pnlConnectionPoint";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpMain);
            this.tabControl.Controls.Add(this.tpAdditionalText);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tpMain
            // 
            this.tpMain.Controls.Add(this.pnlConnectionPoint);
            this.tpMain.Controls.Add(this.chbLocked);
            this.tpMain.Controls.Add(this.pnlStormwaterTreatmentId);
            this.tpMain.Controls.Add(this.chbNoRunoff);
            this.tpMain.Controls.Add(label3);
            this.tpMain.Controls.Add(lbl);
            this.tpMain.Controls.Add(this.lblGeometricArea);
            this.tpMain.Controls.Add(this.nmSealingDegree);
            this.tpMain.Controls.Add(this.nmTotalArea);
            this.tpMain.Controls.Add(this.label1);
            this.tpMain.Controls.Add(this.label2);
            this.tpMain.Controls.Add(lblAreaCoverageDegree);
            this.tpMain.Controls.Add(this.nmAreaCoverageDegree);
            resources.ApplyResources(this.tpMain, "tpMain");
            this.tpMain.Name = "tpMain";
            this.tpMain.UseVisualStyleBackColor = true;
            // 
            // tpAdditionalText
            // 
            this.tpAdditionalText.Controls.Add(this.label4);
            this.tpAdditionalText.Controls.Add(this.txtKennzeichen);
            this.tpAdditionalText.Controls.Add(this.lbAdditionalText2);
            this.tpAdditionalText.Controls.Add(this.lbAdditionalText1);
            this.tpAdditionalText.Controls.Add(this.txtAdditionalText2);
            this.tpAdditionalText.Controls.Add(this.txtAdditionalText1);
            resources.ApplyResources(this.tpAdditionalText, "tpAdditionalText");
            this.tpAdditionalText.Name = "tpAdditionalText";
            this.tpAdditionalText.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtKennzeichen
            // 
            this.txtKennzeichen.Editable = true;
            resources.ApplyResources(this.txtKennzeichen, "txtKennzeichen");
            this.txtKennzeichen.Name = "txtKennzeichen";
            this.txtKennzeichen.Value = "";
            // 
            // lbAdditionalText2
            // 
            resources.ApplyResources(this.lbAdditionalText2, "lbAdditionalText2");
            this.lbAdditionalText2.Name = "lbAdditionalText2";
            // 
            // lbAdditionalText1
            // 
            resources.ApplyResources(this.lbAdditionalText1, "lbAdditionalText1");
            this.lbAdditionalText1.Name = "lbAdditionalText1";
            // 
            // txtAdditionalText2
            // 
            this.txtAdditionalText2.AcceptsReturn = true;
            resources.ApplyResources(this.txtAdditionalText2, "txtAdditionalText2");
            this.txtAdditionalText2.Name = "txtAdditionalText2";
            // 
            // txtAdditionalText1
            // 
            this.txtAdditionalText1.AcceptsReturn = true;
            resources.ApplyResources(this.txtAdditionalText1, "txtAdditionalText1");
            this.txtAdditionalText1.Name = "txtAdditionalText1";
            // 
            // He7CatchmentControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(lblComment);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.btnCatchmentIDFind);
            this.Controls.Add(this.txtCatchmentId);
            this.Controls.Add(this.lblCatchmentID);
            this.Name = "He7CatchmentControl";
            this.pnlStormwaterTreatmentId.ResumeLayout(false);
            this.pnlStormwaterTreatmentId.PerformLayout();
            this.pnlConnectionPoint.ResumeLayout(false);
            this.pnlConnectionPoint.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tpMain.ResumeLayout(false);
            this.tpMain.PerformLayout();
            this.tpAdditionalText.ResumeLayout(false);
            this.tpAdditionalText.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion designer code

        /// <summary>
        /// Builds only the layout; no property binding or object is attached.
        /// </summary>
        public He7CatchmentControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order is binding setup, then strategy registration, then Init, so every strategy
        /// exists by the time the object is loaded.
        /// </summary>
        public He7CatchmentControl(IFogObject fogObject,
            string groupName, IFogObjectGroupFactory objectGroupFactory) : this()
        {
            //Für HelpSystem, auch protected anwendbar!
            ControlHelpCode = FogHelpCodes.InfoCatchment;
            InitializeControlBindingToElement(objectGroupFactory, groupName);
            // Each data strategy pairs a property name and value type with the control that shows
            // it.
            AddControlStrategy(new FogDataControlStrategy("CatchmentID", FogObjectPropertyType.String, txtCatchmentId));
            AddControlStrategy(new FogDataControlStrategy("Remark", FogObjectPropertyType.String, txtRemark));

            AddControlStrategy(new FogDataControlStrategy("AdditionalText1", FogObjectPropertyType.String, txtAdditionalText1));
            AddControlStrategy(new FogDataControlStrategy("AdditionalText2", FogObjectPropertyType.String, txtAdditionalText2));
            AddControlStrategy(new FogDataControlStrategy("Kennzeichen", FogObjectPropertyType.String, txtKennzeichen));

            AddControlStrategy(new FogDataControlStrategy("StormInletID", FogObjectPropertyType.String, txtStormInletId));
            AddControlStrategy(new FogDataControlStrategy("StormwaterTreatmentID", FogObjectPropertyType.String, txtStormwaterTreatment));
            AddControlStrategy(new FogDataControlStrategy("NoRunoff", FogObjectPropertyType.Boolean, chbNoRunoff));
            AddControlStrategy(new FogDataControlStrategy("LockedAssignment", FogObjectPropertyType.Boolean, chbLocked));
            AddControlStrategy(new FogDataControlStrategy("SealingDegree", FogObjectPropertyType.Double, nmSealingDegree));
            AddControlStrategy(new FogDataControlStrategy("AreaCoverageDegree", FogObjectPropertyType.Double, nmAreaCoverageDegree));
            // Find strategies take the property, the element to search and the triggering button;
            // StormInletID and StormwaterTreatmentID also get a select strategy over the same
            // element.
            AddControlStrategy(new FogFindControlStrategy("CatchmentID", "Catchment", btnCatchmentIDFind));
            AddControlStrategy(new FogFindControlStrategy("StormInletID", "ConnectionPoint", btnFindStormInletId));
            AddControlStrategy(new FogSelectControlStrategy("StormInletID", "ConnectionPoint", chbSelectStormInletId));

            AddControlStrategy(new FogDataControlStrategy("TotalArea", FogObjectPropertyType.Double, nmTotalArea));
            AddControlStrategy(new FogFindControlStrategy("StormwaterTreatmentID", "StormwaterTreatment", btnFindStormwaterTreatmentId));
            AddControlStrategy(new FogSelectControlStrategy("StormwaterTreatmentID", "StormwaterTreatment", chkSelectStormwaterId));

            // With no object, the catchment ID cannot be typed or searched, though the strategies
            // are still registered.
            if (fogObject == null)
            {
                txtCatchmentId.Enabled = btnCatchmentIDFind.Enabled = false;
            }

            Init(fogObject);
        }

        public override void AfterInit()
        {
            // Sets the connection point controls from the loaded treatment ID before the base
            // class finishes initialization.
            UpdateConnectionPointAssignmentControlsEnabledState();
            base.AfterInit();
        }

        public override void ApplyValueToControl(string name, object value)
        {
            if (name == "CatchmentID")
            {
                // A null value passes the cast and counts as empty. For example, "" outside group
                // editing disables Locked and clears its check; "" in group editing leaves it
                // enabled.
                if (!string.IsNullOrEmpty((string)value) || IsGroupEditing)
                {
                    this.chbLocked.Enabled = true;
                }
                else
                {
                    this.chbLocked.Enabled = this.chbLocked.Checked = false;
                }
            }

            base.ApplyValueToControl(name, value);
        }

        public override object GetValue(string propertyName)
        {
            // Adds nothing; it only forwards to the base implementation.
            return base.GetValue(propertyName);
        }

        private void btnDeleteConnection_Click(object sender, EventArgs e)
        {
            // Clears the connection point assignment through the base so the bound text box
            // follows.
            base.SetValueExternally("StormInletID", null);
        }

        private void btnDeleteStormwaterTreatmentConnection_Click(object sender, EventArgs e)
        {
            base.SetValueExternally("StormwaterTreatmentID", null);
            // With the treatment ID cleared, the check finds no link and re-enables the connection
            // point controls.
            UpdateConnectionPointAssignmentControlsEnabledState();
        }

        private void UpdateConnectionPointAssignmentControlsEnabledState()
        {
            string stormwaterTreatmentId = this.txtStormwaterTreatment.Text;
            bool isLinkedWithStormwaterTreatment = false;
            if (!string.IsNullOrEmpty(stormwaterTreatmentId))
            {
                // Exactly one matching feature counts as a link; zero or duplicate matches leave
                // the connection point controls usable.
                isLinkedWithStormwaterTreatment = GetFeatureCount("StormwaterTreatment", stormwaterTreatmentId) == 1;
            }

            bool enableConnectionPointAssignment = !isLinkedWithStormwaterTreatment;
            this.chbSelectStormInletId.Enabled =
                txtStormInletId.Enabled =
                btnDeleteConnection.Enabled = enableConnectionPointAssignment;
            if (!enableConnectionPointAssignment)
            {
                // Disabling also unchecks select mode so no connection point can be picked while
                // locked out.
                this.chbSelectStormInletId.Checked = false;
            }

            // Group editing never inherits, because each object in the group may have a different
            // treatment.
            if (!IsGroupEditing && isLinkedWithStormwaterTreatment)
            {
                InheritAssignmentFromStormwaterTreatment();
            }
        }

        private void InheritAssignmentFromStormwaterTreatment()
        {
            string stormwaterTreatmentId = this.txtStormwaterTreatment.Text;
            IFogElement stormwaterTreatmentElem = this.Structure["StormwaterTreatment"];
            // Looks up the treatment row by its StormwaterTreatmentID field; only the first row
            // the cursor returns is read.
            string queryFilterString = FogQueryConstructor.FieldEquals(stormwaterTreatmentElem, "StormwaterTreatmentID", stormwaterTreatmentId);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, queryFilterString);
            var sewerNodeId = (string)null;
            // The using block disposes the search cursor before the counting query below runs.
            using (var cursor = FOGCursor.MakeSearchCursor(stormwaterTreatmentElem, queryFilter, true))
            {
                if (cursor.GetNext())
                {
                    var row = cursor.CurrentRow;
                    sewerNodeId = stormwaterTreatmentElem.GetRowValue<string>(row, "InletID");
                }
            }

            // The inherited inlet is kept only if it names exactly one ConnectionPoint. An empty
            // InletID, a missing node or a duplicated node all clear StormInletID instead.
            if (!string.IsNullOrEmpty(sewerNodeId) && GetFeatureCount("ConnectionPoint", sewerNodeId) == 1)
            {
                // Written straight to m_object, not through SetValueExternally as the delete
                // buttons do.
                m_object.SetValueNoValidation("StormInletID", sewerNodeId);
            }
            else
            {
                m_object.SetValueNoValidation("StormInletID", null);
            }
        }

        /// <summary>
        /// Returns how many features of the named element have the given value in that element's
        /// own ID field, so the caller can tell missing from unique from duplicated.
        /// </summary>
        private int GetFeatureCount(string elementName, string id)
        {
            IFogElement element = this.Structure[elementName];
            string queryFilterString = FogQueryConstructor.FieldEquals(element, element.Fields.IDFieldName, id);
            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, queryFilterString);
            return element.ESRIFeatureClass.FeatureCount(queryFilter);
        }

        /// <summary>
        /// This runs on text changes made while the box has no focus. Typed text is checked
        /// when the box loses focus.
        /// </summary>
        private void txtStormwaterTreatment_TextChanged(object sender, EventArgs e)
        {
            // Text set by binding or the select tool triggers the check at once. Typing is left to
            // the Leave handler, so a keystroke does not start the feature-count queries.
            if (!this.txtStormwaterTreatment.Focused)
            {
                UpdateConnectionPointAssignmentControlsEnabledState();
            }
        }

        private void txtStormwaterTreatment_Leave(object sender, EventArgs e)
        {
            // Runs the check once after manual typing ends, whether or not the text changed.
            UpdateConnectionPointAssignmentControlsEnabledState();
        }
    }
}
