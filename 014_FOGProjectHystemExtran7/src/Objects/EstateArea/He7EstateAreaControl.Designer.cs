namespace FOG.Project.HystemExtran7.Objects.EstateArea
{
    partial class He7EstateAreaControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                DisposeParameterComboboxStrategies();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7EstateAreaControl));
            System.Windows.Forms.Label lblTravelTimeChannel;
            System.Windows.Forms.Label lblLogTime;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label lblNumberOfStorages;
            System.Windows.Forms.Label lblRunoffConcentration;
            System.Windows.Forms.Label lblRaingauge;
            System.Windows.Forms.Label lblRunoffParameters;
            System.Windows.Forms.Label lblNameOfTheArea;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label lbSlopeClass;
            System.Windows.Forms.Label lblInletIdInternal;
            System.Windows.Forms.Label lblComment;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label7;
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlRunoffParameters = new System.Windows.Forms.Panel();
            this.btnEditRaingauge = new System.Windows.Forms.Button();
            this.cmbRaingauge = new FOG.Common.FOGTableFieldControl(this.components);
            this.pnlTravelTimesConcentration = new System.Windows.Forms.Panel();
            this.nmTravelTimeSurface = new FOG.Common.FogNumericControl(this.components);
            this.nmTravelTimeChannel = new FOG.Common.FogNumericControl(this.components);
            this.lblTravelTimeSurface = new System.Windows.Forms.Label();
            this.pnlLagTimeConcentration = new System.Windows.Forms.Panel();
            this.nmLagTime = new FOG.Common.FogNumericControl(this.components);
            this.pnlDirectConcentration = new System.Windows.Forms.Panel();
            this.nmStorageCoefficient = new FOG.Common.FogNumericControl(this.components);
            this.nmStoragesCount = new FOG.Common.FogNumericControl(this.components);
            this.cmbRunoffConcentration = new FOG.Common.FOGDomainControl(this.components);
            this.cmbRunoffParameters = new FOG.Common.FOGTableFieldControl(this.components);
            this.nmTotalArea = new FOG.Common.FogNumericControl(this.components);
            this.lblTotalAreaUnits = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtId = new System.Windows.Forms.TextBox();
            this.chbNoRunoff = new System.Windows.Forms.CheckBox();
            this.btnFindArea = new System.Windows.Forms.Button();
            this.cmbType = new FOG.Common.FOGDomainControl(this.components);
            this.btnEditRunoffParameters = new System.Windows.Forms.Button();
            this.cmbSlopeClass = new FOG.Common.FOGDomainControl(this.components);
            this.gbInternalAssignment = new System.Windows.Forms.GroupBox();
            this.btnFindStormConnection = new System.Windows.Forms.Button();
            this.txtStormInletIdInternal = new System.Windows.Forms.TextBox();
            this.txtRemark = new System.Windows.Forms.TextBox();
            lblTravelTimeChannel = new System.Windows.Forms.Label();
            lblLogTime = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            lblNumberOfStorages = new System.Windows.Forms.Label();
            lblRunoffConcentration = new System.Windows.Forms.Label();
            lblRaingauge = new System.Windows.Forms.Label();
            lblRunoffParameters = new System.Windows.Forms.Label();
            lblNameOfTheArea = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            lbSlopeClass = new System.Windows.Forms.Label();
            lblInletIdInternal = new System.Windows.Forms.Label();
            lblComment = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            this.pnlRunoffParameters.SuspendLayout();
            this.pnlTravelTimesConcentration.SuspendLayout();
            this.pnlLagTimeConcentration.SuspendLayout();
            this.pnlDirectConcentration.SuspendLayout();
            this.gbInternalAssignment.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTravelTimeChannel
            // 
            resources.ApplyResources(lblTravelTimeChannel, "lblTravelTimeChannel");
            lblTravelTimeChannel.Name = "lblTravelTimeChannel";
            // 
            // lblLogTime
            // 
            resources.ApplyResources(lblLogTime, "lblLogTime");
            lblLogTime.Name = "lblLogTime";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // lblNumberOfStorages
            // 
            resources.ApplyResources(lblNumberOfStorages, "lblNumberOfStorages");
            lblNumberOfStorages.Name = "lblNumberOfStorages";
            // 
            // lblRunoffConcentration
            // 
            resources.ApplyResources(lblRunoffConcentration, "lblRunoffConcentration");
            lblRunoffConcentration.Name = "lblRunoffConcentration";
            // 
            // lblRaingauge
            // 
            resources.ApplyResources(lblRaingauge, "lblRaingauge");
            lblRaingauge.Name = "lblRaingauge";
            // 
            // lblRunoffParameters
            // 
            resources.ApplyResources(lblRunoffParameters, "lblRunoffParameters");
            lblRunoffParameters.Name = "lblRunoffParameters";
            // 
            // lblNameOfTheArea
            // 
            resources.ApplyResources(lblNameOfTheArea, "lblNameOfTheArea");
            lblNameOfTheArea.Name = "lblNameOfTheArea";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // lbSlopeClass
            // 
            resources.ApplyResources(lbSlopeClass, "lbSlopeClass");
            lbSlopeClass.Name = "lbSlopeClass";
            // 
            // lblInletIdInternal
            // 
            resources.ApplyResources(lblInletIdInternal, "lblInletIdInternal");
            lblInletIdInternal.Name = "lblInletIdInternal";
            // 
            // lblComment
            // 
            resources.ApplyResources(lblComment, "lblComment");
            lblComment.Name = "lblComment";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            this.imageList1.Images.SetKeyName(1, "select.png");
            // 
            // pnlRunoffParameters
            // 
            resources.ApplyResources(this.pnlRunoffParameters, "pnlRunoffParameters");
            this.pnlRunoffParameters.Controls.Add(this.btnEditRaingauge);
            this.pnlRunoffParameters.Controls.Add(this.cmbRaingauge);
            this.pnlRunoffParameters.Controls.Add(this.pnlTravelTimesConcentration);
            this.pnlRunoffParameters.Controls.Add(this.pnlLagTimeConcentration);
            this.pnlRunoffParameters.Controls.Add(this.pnlDirectConcentration);
            this.pnlRunoffParameters.Controls.Add(this.cmbRunoffConcentration);
            this.pnlRunoffParameters.Controls.Add(lblRunoffConcentration);
            this.pnlRunoffParameters.Controls.Add(lblRaingauge);
            this.pnlRunoffParameters.Name = "pnlRunoffParameters";
            // 
            // btnEditRaingauge
            // 
            resources.ApplyResources(this.btnEditRaingauge, "btnEditRaingauge");
            this.btnEditRaingauge.Name = "btnEditRaingauge";
            this.btnEditRaingauge.UseVisualStyleBackColor = true;
            // 
            // cmbRaingauge
            // 
            this.cmbRaingauge.CanNullValue = true;
            this.cmbRaingauge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRaingauge.FormattingEnabled = true;
            resources.ApplyResources(this.cmbRaingauge, "cmbRaingauge");
            this.cmbRaingauge.Name = "cmbRaingauge";
            this.cmbRaingauge.UniqueValues = false;
            // 
            // pnlTravelTimesConcentration
            // 
            this.pnlTravelTimesConcentration.Controls.Add(label7);
            this.pnlTravelTimesConcentration.Controls.Add(label6);
            this.pnlTravelTimesConcentration.Controls.Add(this.nmTravelTimeSurface);
            this.pnlTravelTimesConcentration.Controls.Add(this.nmTravelTimeChannel);
            this.pnlTravelTimesConcentration.Controls.Add(this.lblTravelTimeSurface);
            this.pnlTravelTimesConcentration.Controls.Add(lblTravelTimeChannel);
            resources.ApplyResources(this.pnlTravelTimesConcentration, "pnlTravelTimesConcentration");
            this.pnlTravelTimesConcentration.Name = "pnlTravelTimesConcentration";
            // 
            // nmTravelTimeSurface
            // 
            resources.ApplyResources(this.nmTravelTimeSurface, "nmTravelTimeSurface");
            this.nmTravelTimeSurface.Max = ((object)(1000000D));
            this.nmTravelTimeSurface.Min = ((object)(-1000000D));
            this.nmTravelTimeSurface.Name = "nmTravelTimeSurface";
            this.nmTravelTimeSurface.Precision = -1;
            this.nmTravelTimeSurface.Value = null;
            // 
            // nmTravelTimeChannel
            // 
            resources.ApplyResources(this.nmTravelTimeChannel, "nmTravelTimeChannel");
            this.nmTravelTimeChannel.Max = ((object)(1000000D));
            this.nmTravelTimeChannel.Min = ((object)(-1000000D));
            this.nmTravelTimeChannel.Name = "nmTravelTimeChannel";
            this.nmTravelTimeChannel.Precision = -1;
            this.nmTravelTimeChannel.Value = null;
            // 
            // lblTravelTimeSurface
            // 
            resources.ApplyResources(this.lblTravelTimeSurface, "lblTravelTimeSurface");
            this.lblTravelTimeSurface.Name = "lblTravelTimeSurface";
            // 
            // pnlLagTimeConcentration
            // 
            this.pnlLagTimeConcentration.Controls.Add(label5);
            this.pnlLagTimeConcentration.Controls.Add(this.nmLagTime);
            this.pnlLagTimeConcentration.Controls.Add(lblLogTime);
            resources.ApplyResources(this.pnlLagTimeConcentration, "pnlLagTimeConcentration");
            this.pnlLagTimeConcentration.Name = "pnlLagTimeConcentration";
            // 
            // nmLagTime
            // 
            resources.ApplyResources(this.nmLagTime, "nmLagTime");
            this.nmLagTime.Max = ((object)(1000000D));
            this.nmLagTime.Min = ((object)(-1000000D));
            this.nmLagTime.Name = "nmLagTime";
            this.nmLagTime.Precision = -1;
            this.nmLagTime.Value = null;
            // 
            // pnlDirectConcentration
            // 
            this.pnlDirectConcentration.Controls.Add(label4);
            this.pnlDirectConcentration.Controls.Add(this.nmStorageCoefficient);
            this.pnlDirectConcentration.Controls.Add(this.nmStoragesCount);
            this.pnlDirectConcentration.Controls.Add(label2);
            this.pnlDirectConcentration.Controls.Add(lblNumberOfStorages);
            resources.ApplyResources(this.pnlDirectConcentration, "pnlDirectConcentration");
            this.pnlDirectConcentration.Name = "pnlDirectConcentration";
            // 
            // nmStorageCoefficient
            // 
            resources.ApplyResources(this.nmStorageCoefficient, "nmStorageCoefficient");
            this.nmStorageCoefficient.Max = ((object)(1000000D));
            this.nmStorageCoefficient.Min = ((object)(-1000000D));
            this.nmStorageCoefficient.Name = "nmStorageCoefficient";
            this.nmStorageCoefficient.Precision = -1;
            this.nmStorageCoefficient.Value = null;
            // 
            // nmStoragesCount
            // 
            this.nmStoragesCount.DataType = FOG.Common.FogNumericControl.NumericType.Int;
            resources.ApplyResources(this.nmStoragesCount, "nmStoragesCount");
            this.nmStoragesCount.Max = ((object)(2147483647));
            this.nmStoragesCount.Min = ((object)(-2147483648));
            this.nmStoragesCount.Name = "nmStoragesCount";
            this.nmStoragesCount.Precision = -1;
            this.nmStoragesCount.Value = null;
            // 
            // cmbRunoffConcentration
            // 
            this.cmbRunoffConcentration.CanNullValue = false;
            this.cmbRunoffConcentration.Domain = null;
            this.cmbRunoffConcentration.DomainNamesFilter = null;
            this.cmbRunoffConcentration.DomainValuesFilter = null;
            this.cmbRunoffConcentration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRunoffConcentration.FormattingEnabled = true;
            resources.ApplyResources(this.cmbRunoffConcentration, "cmbRunoffConcentration");
            this.cmbRunoffConcentration.MaxViewNames = 8;
            this.cmbRunoffConcentration.Name = "cmbRunoffConcentration";
            this.cmbRunoffConcentration.SelectedDomainIndex = -1;
            this.cmbRunoffConcentration.SelectedDomainName = null;
            this.cmbRunoffConcentration.SelectedDomainValue = null;
            this.cmbRunoffConcentration.SelectedIndexChanged += new System.EventHandler(this.cmbRunoffConcentration_SelectedIndexChanged);
            // 
            // cmbRunoffParameters
            // 
            this.cmbRunoffParameters.CanNullValue = true;
            this.cmbRunoffParameters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRunoffParameters.FormattingEnabled = true;
            resources.ApplyResources(this.cmbRunoffParameters, "cmbRunoffParameters");
            this.cmbRunoffParameters.Name = "cmbRunoffParameters";
            this.cmbRunoffParameters.UniqueValues = false;
            // 
            // nmTotalArea
            // 
            resources.ApplyResources(this.nmTotalArea, "nmTotalArea");
            this.nmTotalArea.Max = ((object)(1000000D));
            this.nmTotalArea.Min = ((object)(-1000000D));
            this.nmTotalArea.Name = "nmTotalArea";
            this.nmTotalArea.Precision = -1;
            this.nmTotalArea.ReadOnly = true;
            this.nmTotalArea.Value = null;
            // 
            // lblTotalAreaUnits
            // 
            resources.ApplyResources(this.lblTotalAreaUnits, "lblTotalAreaUnits");
            this.lblTotalAreaUnits.Name = "lblTotalAreaUnits";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtId
            // 
            resources.ApplyResources(this.txtId, "txtId");
            this.txtId.Name = "txtId";
            // 
            // chbNoRunoff
            // 
            resources.ApplyResources(this.chbNoRunoff, "chbNoRunoff");
            this.chbNoRunoff.Name = "chbNoRunoff";
            this.chbNoRunoff.UseVisualStyleBackColor = true;
            // 
            // btnFindArea
            // 
            resources.ApplyResources(this.btnFindArea, "btnFindArea");
            this.btnFindArea.ImageList = this.imageList1;
            this.btnFindArea.Name = "btnFindArea";
            this.btnFindArea.UseVisualStyleBackColor = true;
            // 
            // cmbType
            // 
            this.cmbType.CanNullValue = false;
            this.cmbType.Domain = null;
            this.cmbType.DomainNamesFilter = null;
            this.cmbType.DomainValuesFilter = null;
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.MaxViewNames = 8;
            this.cmbType.Name = "cmbType";
            this.cmbType.SelectedDomainIndex = -1;
            this.cmbType.SelectedDomainName = null;
            this.cmbType.SelectedDomainValue = null;
            // 
            // btnEditRunoffParameters
            // 
            resources.ApplyResources(this.btnEditRunoffParameters, "btnEditRunoffParameters");
            this.btnEditRunoffParameters.Name = "btnEditRunoffParameters";
            this.btnEditRunoffParameters.UseVisualStyleBackColor = true;
            // 
            // cmbSlopeClass
            // 
            resources.ApplyResources(this.cmbSlopeClass, "cmbSlopeClass");
            this.cmbSlopeClass.CanNullValue = false;
            this.cmbSlopeClass.Domain = null;
            this.cmbSlopeClass.DomainNamesFilter = null;
            this.cmbSlopeClass.DomainValuesFilter = null;
            this.cmbSlopeClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSlopeClass.FormattingEnabled = true;
            this.cmbSlopeClass.MaxViewNames = 8;
            this.cmbSlopeClass.Name = "cmbSlopeClass";
            this.cmbSlopeClass.SelectedDomainIndex = -1;
            this.cmbSlopeClass.SelectedDomainName = null;
            this.cmbSlopeClass.SelectedDomainValue = null;
            // 
            // gbInternalAssignment
            // 
            resources.ApplyResources(this.gbInternalAssignment, "gbInternalAssignment");
            this.gbInternalAssignment.Controls.Add(this.btnFindStormConnection);
            this.gbInternalAssignment.Controls.Add(this.txtStormInletIdInternal);
            this.gbInternalAssignment.Controls.Add(lblInletIdInternal);
            this.gbInternalAssignment.Name = "gbInternalAssignment";
            this.gbInternalAssignment.TabStop = false;
            // 
            // btnFindStormConnection
            // 
            resources.ApplyResources(this.btnFindStormConnection, "btnFindStormConnection");
            this.btnFindStormConnection.ImageList = this.imageList1;
            this.btnFindStormConnection.Name = "btnFindStormConnection";
            this.btnFindStormConnection.UseVisualStyleBackColor = true;
            // 
            // txtStormInletIdInternal
            // 
            resources.ApplyResources(this.txtStormInletIdInternal, "txtStormInletIdInternal");
            this.txtStormInletIdInternal.Name = "txtStormInletIdInternal";
            this.txtStormInletIdInternal.ReadOnly = true;
            // 
            // txtRemark
            // 
            this.txtRemark.AcceptsReturn = true;
            resources.ApplyResources(this.txtRemark, "txtRemark");
            this.txtRemark.Name = "txtRemark";
            // 
            // He7EstateAreaControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(lblComment);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.gbInternalAssignment);
            this.Controls.Add(this.cmbSlopeClass);
            this.Controls.Add(lbSlopeClass);
            this.Controls.Add(this.btnEditRunoffParameters);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(label3);
            this.Controls.Add(this.pnlRunoffParameters);
            this.Controls.Add(this.cmbRunoffParameters);
            this.Controls.Add(this.nmTotalArea);
            this.Controls.Add(this.lblTotalAreaUnits);
            this.Controls.Add(lblRunoffParameters);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtId);
            this.Controls.Add(this.chbNoRunoff);
            this.Controls.Add(lblNameOfTheArea);
            this.Controls.Add(this.btnFindArea);
            this.Name = "He7EstateAreaControl";
            resources.ApplyResources(this, "$this");
            this.pnlRunoffParameters.ResumeLayout(false);
            this.pnlRunoffParameters.PerformLayout();
            this.pnlTravelTimesConcentration.ResumeLayout(false);
            this.pnlTravelTimesConcentration.PerformLayout();
            this.pnlLagTimeConcentration.ResumeLayout(false);
            this.pnlLagTimeConcentration.PerformLayout();
            this.pnlDirectConcentration.ResumeLayout(false);
            this.pnlDirectConcentration.PerformLayout();
            this.gbInternalAssignment.ResumeLayout(false);
            this.gbInternalAssignment.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel pnlRunoffParameters;
        protected FOG.Common.FOGTableFieldControl cmbRaingauge;
        private System.Windows.Forms.Panel pnlTravelTimesConcentration;
        protected FOG.Common.FogNumericControl nmTravelTimeSurface;
        protected FOG.Common.FogNumericControl nmTravelTimeChannel;
        protected System.Windows.Forms.Label lblTravelTimeSurface;
        private System.Windows.Forms.Panel pnlLagTimeConcentration;
        protected FOG.Common.FogNumericControl nmLagTime;
        private System.Windows.Forms.Panel pnlDirectConcentration;
        protected FOG.Common.FogNumericControl nmStorageCoefficient;
        protected FOG.Common.FogNumericControl nmStoragesCount;
        protected FOG.Common.FOGDomainControl cmbRunoffConcentration;
        protected FOG.Common.FOGTableFieldControl cmbRunoffParameters;
        protected FOG.Common.FogNumericControl nmTotalArea;
        protected System.Windows.Forms.Label lblTotalAreaUnits;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.TextBox txtId;
        protected System.Windows.Forms.CheckBox chbNoRunoff;
        protected System.Windows.Forms.Button btnFindArea;
        protected FOG.Common.FOGDomainControl cmbType;
        private System.Windows.Forms.Button btnEditRunoffParameters;
        private System.Windows.Forms.Button btnEditRaingauge;
        protected FOG.Common.FOGDomainControl cmbSlopeClass;
        private System.Windows.Forms.GroupBox gbInternalAssignment;
        protected System.Windows.Forms.TextBox txtStormInletIdInternal;
        private System.Windows.Forms.TextBox txtRemark;
        protected System.Windows.Forms.Button btnFindStormConnection;


    }
}
