/*
 * A Windows Forms editor panel for a sanitary catchment object that ties each control to a named
 * object property through control strategies. The constructor registers data, find and select
 * strategies, then hands the object to Init. ApplyValueToControl lets each incoming value through
 * to the base class, but first enables or clears the lock checkbox depending on the catchment ID.
 * The delete button clears the inlet link by writing null to the same property the inlet text box
 * shows.
 */
using System;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects.SanitaryCatchment
{
    internal class He7SanitaryCatchmentControl : He7RunoffObjectControl
    {
        private System.ComponentModel.IContainer components;
        private TextBox txtRemark;
        private Label lblInletId;
        private FOGTextControl txtInletId;
        private Button btnCatchmentIDFind;
        private FOGTextControl txtCatchmentId;
        private Button btnFindInletId;
        private CheckBox chbLocked;
        private Label lblCatchmentID;
        private CheckBox chbSelectInletId;
        private ImageList imageList;
        private Button btnDeleteConnection;
        protected Label lblGeometricArea;
        protected FogNumericControl nmTotalArea;
        private TabControl tabControl;
        private TabPage tpMain;
        private TabPage tpAdditionalText;
        private Label lbAdditionalText2;
        private Label lbAdditionalText1;
        private TextBox txtAdditionalText2;
        private TextBox txtAdditionalText1;
        private Label label4;
        private FOGTextControl txtKennzeichen;

        /// <summary>
        /// Builds only the designer layout and registers no property strategies, so on its own the
        /// control shows no object data.
        /// </summary>
        public He7SanitaryCatchmentControl()
        {
            this.InitializeComponent();
        }

        public He7SanitaryCatchmentControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : this()
        {
            ControlHelpCode = FogHelpCodes.InfoSanitaryCatchment;
            InitializeControlBindingToElement(objectGroupFactory, groupName);
            // Each data strategy pairs a property name and value type with one control; that
            // property's value is shown in that control.
            AddControlStrategy(new FogDataControlStrategy("SanitaryCatchmentID", FogObjectPropertyType.String, txtCatchmentId));
            AddControlStrategy(new FogDataControlStrategy("Remark", FogObjectPropertyType.String, txtRemark));
            AddControlStrategy(new FogDataControlStrategy("AdditionalText1", FogObjectPropertyType.String, txtAdditionalText1));
            AddControlStrategy(new FogDataControlStrategy("AdditionalText2", FogObjectPropertyType.String, txtAdditionalText2));
            AddControlStrategy(new FogDataControlStrategy("Kennzeichen", FogObjectPropertyType.String, txtKennzeichen));
            AddControlStrategy(new FogDataControlStrategy("InletID", FogObjectPropertyType.String, txtInletId));
            AddControlStrategy(new FogDataControlStrategy("LockedAssignment", FogObjectPropertyType.Boolean, chbLocked));
            AddControlStrategy(new FogFindControlStrategy("SanitaryCatchmentID", "SanitaryCatchment", btnCatchmentIDFind));
            // InletID is bound three ways, as the text box value, the find button and the select
            // checkbox, and both of the latter target "ConnectionPoint" objects.
            AddControlStrategy(new FogFindControlStrategy("InletID", "ConnectionPoint", btnFindInletId));
            AddControlStrategy(new FogSelectControlStrategy("InletID", "ConnectionPoint", chbSelectInletId));
            // TotalArea is bound as a Double to a numeric control that the designer makes
            // read-only with 4 decimals and a range of ±1,000,000, so it is shown but not typed.
            AddControlStrategy(new FogDataControlStrategy("TotalArea", FogObjectPropertyType.Double, nmTotalArea));
            // With no object, the catchment ID field and its find button are disabled; Init is
            // still called with the null object.
            if (fogObject == null)
            {
                txtCatchmentId.Enabled = btnCatchmentIDFind.Enabled = false;
            }
            Init(fogObject);
        }

        public override void ApplyValueToControl(string name, object value)
        {
            // The lock checkbox follows the catchment ID: for "" or null outside group editing it
            // is disabled and unchecked, and in every other case it is enabled with its check
            // state left as it is.
            if (name == "SanitaryCatchmentID")
            {
                if (string.IsNullOrEmpty((string)value) && !IsGroupEditing)
                {
                    chbLocked.Enabled = chbLocked.Checked = false;
                }
                else
                {
                    chbLocked.Enabled = true;
                }
            }
            // Runs after the checkbox update for every property, so SanitaryCatchmentID still
            // reaches its own text box.
            base.ApplyValueToControl(name, value);
        }

        private void btnDeleteConnection_Click(object sender, EventArgs e)
        {
            // Writing null to InletID clears the inlet link; this button is wired in
            // InitializeComponent and has no strategy of its own.
            SetValueExternally("InletID", null);
        }

        /// <summary>
        ///  Clean up any resources being used.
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

        #region Komponenten-Designer generierter Code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7SanitaryCatchmentControl));
			this.txtRemark = new System.Windows.Forms.TextBox();
			this.lblInletId = new System.Windows.Forms.Label();
			this.txtInletId = new FOG.Common.FOGTextControl(this.components);
			this.btnCatchmentIDFind = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.txtCatchmentId = new FOG.Common.FOGTextControl(this.components);
			this.btnFindInletId = new System.Windows.Forms.Button();
			this.chbLocked = new System.Windows.Forms.CheckBox();
			this.lblCatchmentID = new System.Windows.Forms.Label();
			this.chbSelectInletId = new System.Windows.Forms.CheckBox();
			this.btnDeleteConnection = new System.Windows.Forms.Button();
			this.lblGeometricArea = new System.Windows.Forms.Label();
			this.nmTotalArea = new FOG.Common.FogNumericControl(this.components);
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tpMain = new System.Windows.Forms.TabPage();
			this.tpAdditionalText = new System.Windows.Forms.TabPage();
			this.label4 = new System.Windows.Forms.Label();
			this.txtKennzeichen = new FOG.Common.FOGTextControl(this.components);
			this.lbAdditionalText2 = new System.Windows.Forms.Label();
			this.lbAdditionalText1 = new System.Windows.Forms.Label();
			this.txtAdditionalText2 = new System.Windows.Forms.TextBox();
			this.txtAdditionalText1 = new System.Windows.Forms.TextBox();
			Label lblComment = new Label();
			Label lblInletLocationClass = new Label();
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
			// lblInletLocationClass
			// 
			resources.ApplyResources(lblInletLocationClass, "label3");
			lblInletLocationClass.Name = "label3";
			// 
			// txtRemark
			// 
			this.txtRemark.AcceptsReturn = true;
			resources.ApplyResources(this.txtRemark, "txtRemark");
			this.txtRemark.Name = "txtRemark";
			// 
			// lblInletId
			// 
			resources.ApplyResources(this.lblInletId, "lblInletId");
			this.lblInletId.Name = "lblInletId";
			// 
			// txtInletId
			// 
			resources.ApplyResources(this.txtInletId, "txtInletId");
			this.txtInletId.Editable = true;
			this.txtInletId.Name = "txtInletId";
			this.txtInletId.Value = "";
			// 
			// btnCatchmentIDFind
			// 
			resources.ApplyResources(this.btnCatchmentIDFind, "btnCatchmentIDFind");
			this.btnCatchmentIDFind.ImageList = this.imageList;
			this.btnCatchmentIDFind.Name = "btnCatchmentIDFind";
			this.btnCatchmentIDFind.UseVisualStyleBackColor = true;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "find.png");
			this.imageList.Images.SetKeyName(1, "select.png");
			this.imageList.Images.SetKeyName(2, "delete.png");
			// 
			// txtCatchmentId
			// 
			resources.ApplyResources(this.txtCatchmentId, "txtCatchmentId");
			this.txtCatchmentId.Editable = true;
			this.txtCatchmentId.Name = "txtCatchmentId";
			this.txtCatchmentId.Value = "";
			// 
			// btnFindInletId
			// 
			resources.ApplyResources(this.btnFindInletId, "btnFindInletId");
			this.btnFindInletId.ImageList = this.imageList;
			this.btnFindInletId.Name = "btnFindInletId";
			this.btnFindInletId.UseVisualStyleBackColor = true;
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
			// chbSelectInletId
			// 
			resources.ApplyResources(this.chbSelectInletId, "chbSelectInletId");
			this.chbSelectInletId.ImageList = this.imageList;
			this.chbSelectInletId.Name = "chbSelectInletId";
			this.chbSelectInletId.UseVisualStyleBackColor = true;
			// 
			// btnDeleteConnection
			// 
			resources.ApplyResources(this.btnDeleteConnection, "btnDeleteConnection");
			this.btnDeleteConnection.ImageList = this.imageList;
			this.btnDeleteConnection.Name = "btnDeleteConnection";
			this.btnDeleteConnection.UseVisualStyleBackColor = true;
			this.btnDeleteConnection.Click += new System.EventHandler(this.btnDeleteConnection_Click);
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
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Controls.Add(this.tpMain);
			this.tabControl.Controls.Add(this.tpAdditionalText);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			// 
			// tpMain
			// 
			resources.ApplyResources(this.tpMain, "tpMain");
			this.tpMain.Controls.Add(this.lblInletId);
			this.tpMain.Controls.Add(lblInletLocationClass);
			this.tpMain.Controls.Add(this.chbSelectInletId);
			this.tpMain.Controls.Add(this.lblGeometricArea);
			this.tpMain.Controls.Add(this.chbLocked);
			this.tpMain.Controls.Add(this.nmTotalArea);
			this.tpMain.Controls.Add(this.btnFindInletId);
			this.tpMain.Controls.Add(this.btnDeleteConnection);
			this.tpMain.Controls.Add(this.txtInletId);
			this.tpMain.Name = "tpMain";
			this.tpMain.UseVisualStyleBackColor = true;
			// 
			// tpAdditionalText
			// 
			resources.ApplyResources(this.tpAdditionalText, "tpAdditionalText");
			this.tpAdditionalText.Controls.Add(this.label4);
			this.tpAdditionalText.Controls.Add(this.txtKennzeichen);
			this.tpAdditionalText.Controls.Add(this.lbAdditionalText2);
			this.tpAdditionalText.Controls.Add(this.lbAdditionalText1);
			this.tpAdditionalText.Controls.Add(this.txtAdditionalText2);
			this.tpAdditionalText.Controls.Add(this.txtAdditionalText1);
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
			resources.ApplyResources(this.txtKennzeichen, "txtKennzeichen");
			this.txtKennzeichen.Editable = true;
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
			// He7SanitaryCatchmentControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl);
			this.Controls.Add(lblComment);
			this.Controls.Add(this.txtRemark);
			this.Controls.Add(this.btnCatchmentIDFind);
			this.Controls.Add(this.txtCatchmentId);
			this.Controls.Add(this.lblCatchmentID);
			this.Name = "He7SanitaryCatchmentControl";
			this.tabControl.ResumeLayout(false);
			this.tpMain.ResumeLayout(false);
			this.tpMain.PerformLayout();
			this.tpAdditionalText.ResumeLayout(false);
			this.tpAdditionalText.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
    }
}
