namespace FOG.Project.HystemExtran7.Objects.Soakaways
{
    partial class He7SoakawayControl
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
            if ( disposing && m_treatmentSource != null )
            {
                m_treatmentSource.TreatmentChanged -= OnTreatmentChanged;
                m_treatmentSource = null;
            }
            if ( disposing && (components != null) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblEvaporationFactor;
            System.Windows.Forms.Label lblEditTabularData;
            System.Windows.Forms.Label lblInitialWaterLevelUnit;
            System.Windows.Forms.Label lblOverflowAreaUnit;
            System.Windows.Forms.Label lblInitialWaterLevel;
            System.Windows.Forms.Label lblType;
            System.Windows.Forms.Label lblOverflowArea;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label lblDitchLength;
            System.Windows.Forms.Label lblDitchWidth;
            System.Windows.Forms.Label lblDitchHeight;
            System.Windows.Forms.Label lblDitchStorageCoefficient;
            System.Windows.Forms.Label lblManholeDiameter;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label9;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( He7SoakawayControl ) );
            this.nmEvaporationFactor = new FOG.Common.FogNumericControl(this.components);
            this.nmInitialWaterLevel = new FOG.Common.FogNumericControl(this.components);
            this.btnWaterCurveEdit = new System.Windows.Forms.Button();
            this.cmbType = new FOG.Common.FOGDomainControl(this.components);
            this.nmOverflowArea = new FOG.Common.FogNumericControl(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.numHydraulicConductivity = new FOG.Common.FogNumericControl(this.components);
            this.numDitchLength = new FOG.Common.FogNumericControl(this.components);
            this.numDitchWidth = new FOG.Common.FogNumericControl(this.components);
            this.numDitchHeight = new FOG.Common.FogNumericControl(this.components);
            this.numDitchStorageCoeff = new FOG.Common.FogNumericControl(this.components);
            this.numManholeDiameter = new FOG.Common.FogNumericControl(this.components);
            this.gbTreatment = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkRemobilization = new System.Windows.Forms.CheckBox();
            this.numRemobilizationThreshold = new FOG.Common.FogNumericControl(this.components);
            lblEvaporationFactor = new System.Windows.Forms.Label();
            lblEditTabularData = new System.Windows.Forms.Label();
            lblInitialWaterLevelUnit = new System.Windows.Forms.Label();
            lblOverflowAreaUnit = new System.Windows.Forms.Label();
            lblInitialWaterLevel = new System.Windows.Forms.Label();
            lblType = new System.Windows.Forms.Label();
            lblOverflowArea = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lblDitchLength = new System.Windows.Forms.Label();
            lblDitchWidth = new System.Windows.Forms.Label();
            lblDitchHeight = new System.Windows.Forms.Label();
            lblDitchStorageCoefficient = new System.Windows.Forms.Label();
            lblManholeDiameter = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            this.gbTreatment.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEvaporationFactor
            // 
            resources.ApplyResources(lblEvaporationFactor, "lblEvaporationFactor");
            lblEvaporationFactor.Name = "lblEvaporationFactor";
            // 
            // lblEditTabularData
            // 
            resources.ApplyResources(lblEditTabularData, "lblEditTabularData");
            lblEditTabularData.Name = "lblEditTabularData";
            // 
            // lblInitialWaterLevelUnit
            // 
            resources.ApplyResources(lblInitialWaterLevelUnit, "lblInitialWaterLevelUnit");
            lblInitialWaterLevelUnit.Name = "lblInitialWaterLevelUnit";
            // 
            // lblOverflowAreaUnit
            // 
            resources.ApplyResources(lblOverflowAreaUnit, "lblOverflowAreaUnit");
            lblOverflowAreaUnit.Name = "lblOverflowAreaUnit";
            // 
            // lblInitialWaterLevel
            // 
            resources.ApplyResources(lblInitialWaterLevel, "lblInitialWaterLevel");
            lblInitialWaterLevel.Name = "lblInitialWaterLevel";
            // 
            // lblType
            // 
            resources.ApplyResources(lblType, "lblType");
            lblType.Name = "lblType";
            // 
            // lblOverflowArea
            // 
            resources.ApplyResources(lblOverflowArea, "lblOverflowArea");
            lblOverflowArea.Name = "lblOverflowArea";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // lblDitchLength
            // 
            resources.ApplyResources(lblDitchLength, "lblDitchLength");
            lblDitchLength.Name = "lblDitchLength";
            // 
            // lblDitchWidth
            // 
            resources.ApplyResources(lblDitchWidth, "lblDitchWidth");
            lblDitchWidth.Name = "lblDitchWidth";
            // 
            // lblDitchHeight
            // 
            resources.ApplyResources(lblDitchHeight, "lblDitchHeight");
            lblDitchHeight.Name = "lblDitchHeight";
            // 
            // lblDitchStorageCoefficient
            // 
            resources.ApplyResources(lblDitchStorageCoefficient, "lblDitchStorageCoefficient");
            lblDitchStorageCoefficient.Name = "lblDitchStorageCoefficient";
            // 
            // lblManholeDiameter
            // 
            resources.ApplyResources(lblManholeDiameter, "lblManholeDiameter");
            lblManholeDiameter.Name = "lblManholeDiameter";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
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
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // nmEvaporationFactor
            // 
            resources.ApplyResources(this.nmEvaporationFactor, "nmEvaporationFactor");
            this.nmEvaporationFactor.Max = ((object)(1000000D));
            this.nmEvaporationFactor.Min = ((object)(-1000000D));
            this.nmEvaporationFactor.Name = "nmEvaporationFactor";
            this.nmEvaporationFactor.Precision = -1;
            this.nmEvaporationFactor.Value = null;
            // 
            // nmInitialWaterLevel
            // 
            resources.ApplyResources(this.nmInitialWaterLevel, "nmInitialWaterLevel");
            this.nmInitialWaterLevel.Max = ((object)(1000000D));
            this.nmInitialWaterLevel.Min = ((object)(-1000000D));
            this.nmInitialWaterLevel.Name = "nmInitialWaterLevel";
            this.nmInitialWaterLevel.Precision = -1;
            this.nmInitialWaterLevel.Value = null;
            // 
            // btnWaterCurveEdit
            // 
            resources.ApplyResources(this.btnWaterCurveEdit, "btnWaterCurveEdit");
            this.btnWaterCurveEdit.Name = "btnWaterCurveEdit";
            this.btnWaterCurveEdit.UseVisualStyleBackColor = true;
            this.btnWaterCurveEdit.Click += new System.EventHandler(this.btnWaterCurveEdit_Click);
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
            // 
            // nmOverflowArea
            // 
            resources.ApplyResources(this.nmOverflowArea, "nmOverflowArea");
            this.nmOverflowArea.Max = ((object)(1000000D));
            this.nmOverflowArea.Min = ((object)(-1000000D));
            this.nmOverflowArea.Name = "nmOverflowArea";
            this.nmOverflowArea.Precision = -1;
            this.nmOverflowArea.Value = null;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ImageList = this.imageList1;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            this.imageList1.Images.SetKeyName(1, "edit.png");
            this.imageList1.Images.SetKeyName(2, "delete.png");
            // 
            // numHydraulicConductivity
            // 
            resources.ApplyResources(this.numHydraulicConductivity, "numHydraulicConductivity");
            this.numHydraulicConductivity.Max = ((object)(1000000D));
            this.numHydraulicConductivity.Min = ((object)(-1000000D));
            this.numHydraulicConductivity.Name = "numHydraulicConductivity";
            this.numHydraulicConductivity.Precision = -1;
            this.numHydraulicConductivity.Value = null;
            // 
            // numDitchLength
            // 
            resources.ApplyResources(this.numDitchLength, "numDitchLength");
            this.numDitchLength.Max = ((object)(1000000D));
            this.numDitchLength.Min = ((object)(-1000000D));
            this.numDitchLength.Name = "numDitchLength";
            this.numDitchLength.Precision = -1;
            this.numDitchLength.Value = null;
            // 
            // numDitchWidth
            // 
            resources.ApplyResources(this.numDitchWidth, "numDitchWidth");
            this.numDitchWidth.Max = ((object)(1000000D));
            this.numDitchWidth.Min = ((object)(-1000000D));
            this.numDitchWidth.Name = "numDitchWidth";
            this.numDitchWidth.Precision = -1;
            this.numDitchWidth.Value = null;
            // 
            // numDitchHeight
            // 
            resources.ApplyResources(this.numDitchHeight, "numDitchHeight");
            this.numDitchHeight.Max = ((object)(1000000D));
            this.numDitchHeight.Min = ((object)(-1000000D));
            this.numDitchHeight.Name = "numDitchHeight";
            this.numDitchHeight.Precision = -1;
            this.numDitchHeight.Value = null;
            // 
            // numDitchStorageCoeff
            // 
            resources.ApplyResources(this.numDitchStorageCoeff, "numDitchStorageCoeff");
            this.numDitchStorageCoeff.Max = ((object)(1000000D));
            this.numDitchStorageCoeff.Min = ((object)(-1000000D));
            this.numDitchStorageCoeff.Name = "numDitchStorageCoeff";
            this.numDitchStorageCoeff.Precision = -1;
            this.numDitchStorageCoeff.Value = null;
            // 
            // numManholeDiameter
            // 
            resources.ApplyResources(this.numManholeDiameter, "numManholeDiameter");
            this.numManholeDiameter.DataType = FOG.Common.FogNumericControl.NumericType.Integer;
            this.numManholeDiameter.Max = ((object)(2147483647));
            this.numManholeDiameter.Min = ((object)(-2147483648));
            this.numManholeDiameter.Name = "numManholeDiameter";
            this.numManholeDiameter.Precision = -1;
            this.numManholeDiameter.Value = null;
            // 
            // gbTreatment
            // 
            resources.ApplyResources(this.gbTreatment, "gbTreatment");
            this.gbTreatment.Controls.Add(this.label6);
            this.gbTreatment.Controls.Add(label8);
            this.gbTreatment.Controls.Add(this.chkRemobilization);
            this.gbTreatment.Controls.Add(this.numRemobilizationThreshold);
            this.gbTreatment.Controls.Add(label9);
            this.gbTreatment.Name = "gbTreatment";
            this.gbTreatment.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // chkRemobilization
            // 
            resources.ApplyResources(this.chkRemobilization, "chkRemobilization");
            this.chkRemobilization.Name = "chkRemobilization";
            this.chkRemobilization.UseVisualStyleBackColor = true;
            // 
            // numRemobilizationThreshold
            // 
            resources.ApplyResources(this.numRemobilizationThreshold, "numRemobilizationThreshold");
            this.numRemobilizationThreshold.Max = ((object)(1000000D));
            this.numRemobilizationThreshold.Min = ((object)(-1000000D));
            this.numRemobilizationThreshold.Name = "numRemobilizationThreshold";
            this.numRemobilizationThreshold.Precision = -1;
            this.numRemobilizationThreshold.Value = null;
            // 
            // He7SoakawayControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbTreatment);
            this.Controls.Add(label7);
            this.Controls.Add(label5);
            this.Controls.Add(label4);
            this.Controls.Add(label3);
            this.Controls.Add(label2);
            this.Controls.Add(this.numManholeDiameter);
            this.Controls.Add(lblManholeDiameter);
            this.Controls.Add(this.numDitchStorageCoeff);
            this.Controls.Add(lblDitchStorageCoefficient);
            this.Controls.Add(this.numDitchHeight);
            this.Controls.Add(lblDitchHeight);
            this.Controls.Add(this.numDitchWidth);
            this.Controls.Add(lblDitchWidth);
            this.Controls.Add(this.numDitchLength);
            this.Controls.Add(lblDitchLength);
            this.Controls.Add(this.numHydraulicConductivity);
            this.Controls.Add(label1);
            this.Controls.Add(this.nmEvaporationFactor);
            this.Controls.Add(lblEvaporationFactor);
            this.Controls.Add(this.nmInitialWaterLevel);
            this.Controls.Add(lblEditTabularData);
            this.Controls.Add(this.btnWaterCurveEdit);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.nmOverflowArea);
            this.Controls.Add(lblInitialWaterLevelUnit);
            this.Controls.Add(lblOverflowAreaUnit);
            this.Controls.Add(lblInitialWaterLevel);
            this.Controls.Add(lblType);
            this.Controls.Add(lblOverflowArea);
            this.Controls.Add(this.btnDelete);
            this.Name = "He7SoakawayControl";
            this.gbTreatment.ResumeLayout(false);
            this.gbTreatment.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private FOG.Common.FogNumericControl nmEvaporationFactor;
        private FOG.Common.FogNumericControl nmInitialWaterLevel;
        private System.Windows.Forms.Button btnWaterCurveEdit;
        private FOG.Common.FOGDomainControl cmbType;
        private FOG.Common.FogNumericControl nmOverflowArea;
        private System.Windows.Forms.Button btnDelete;
        private FOG.Common.FogNumericControl numHydraulicConductivity;
        private System.Windows.Forms.ImageList imageList1;
        private FOG.Common.FogNumericControl numDitchLength;
        private FOG.Common.FogNumericControl numDitchWidth;
        private FOG.Common.FogNumericControl numDitchHeight;
        private FOG.Common.FogNumericControl numDitchStorageCoeff;
        private FOG.Common.FogNumericControl numManholeDiameter;
        private System.Windows.Forms.GroupBox gbTreatment;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkRemobilization;
        private FOG.Common.FogNumericControl numRemobilizationThreshold;
    }
}
