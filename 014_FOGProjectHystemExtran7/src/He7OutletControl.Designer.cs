namespace FOG.Project.HystemExtran7
{
    partial class He7OutletControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private FOG.Common.FogNumericControl nmConstantWaterLevel;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.CheckBox chbNoReturnFlow;
        private System.Windows.Forms.Button btnShowTimeSeries;
        private FOG.Common.FOGDomainControl cmbOutletType;
        private FOG.Common.FOGTableFieldControl cmbMeasurementData;
        private System.Windows.Forms.Button btnEditMeasurementData;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblConstantWaterLevel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7OutletControl));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.nmConstantWaterLevel = new FOG.Common.FogNumericControl(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.chbNoReturnFlow = new System.Windows.Forms.CheckBox();
            this.btnShowTimeSeries = new System.Windows.Forms.Button();
            this.cmbOutletType = new FOG.Common.FOGDomainControl(this.components);
            this.cmbMeasurementData = new FOG.Common.FOGTableFieldControl(this.components);
            this.btnEditMeasurementData = new System.Windows.Forms.Button();
            lblConstantWaterLevel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblConstantWaterLevelUnits = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblType = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblMeasurementData = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblConstantWaterLevel
            // 
            resources.ApplyResources(lblConstantWaterLevel, "lblConstantWaterLevel");
            lblConstantWaterLevel.Name = "lblConstantWaterLevel";
            // 
            // lblConstantWaterLevelUnits
            // 
            resources.ApplyResources(lblConstantWaterLevelUnits, "lblConstantWaterLevelUnits");
            lblConstantWaterLevelUnits.Name = "lblConstantWaterLevelUnits";
            // 
            // lblType
            // 
            resources.ApplyResources(lblType, "lblType");
            lblType.Name = "lblType";
            // 
            // lblMeasurementData
            // 
            resources.ApplyResources(lblMeasurementData, "lblMeasurementData");
            lblMeasurementData.Name = "lblMeasurementData";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            this.imageList1.Images.SetKeyName(1, "edit.png");
            this.imageList1.Images.SetKeyName(2, "delete.png");
            // 
            // nmConstantWaterLevel
            // 
            resources.ApplyResources(this.nmConstantWaterLevel, "nmConstantWaterLevel");
            this.nmConstantWaterLevel.Max = 1000000D;
            this.nmConstantWaterLevel.Min = -1000000D;
            this.nmConstantWaterLevel.Name = "nmConstantWaterLevel";
            this.nmConstantWaterLevel.Precision = -1;
            this.nmConstantWaterLevel.Value = null;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ImageList = this.imageList1;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // chbNoReturnFlow
            // 
            resources.ApplyResources(this.chbNoReturnFlow, "chbNoReturnFlow");
            this.chbNoReturnFlow.Name = "chbNoReturnFlow";
            this.chbNoReturnFlow.UseVisualStyleBackColor = true;
            // 
            // btnShowTimeSeries
            // 
            resources.ApplyResources(this.btnShowTimeSeries, "btnShowTimeSeries");
            this.btnShowTimeSeries.ImageList = this.imageList1;
            this.btnShowTimeSeries.Name = "btnShowTimeSeries";
            this.btnShowTimeSeries.UseVisualStyleBackColor = true;
            this.btnShowTimeSeries.Click += new System.EventHandler(this.btnShowTimeSeries_Click);
            // 
            // cmbOutletType
            // 
            resources.ApplyResources(this.cmbOutletType, "cmbOutletType");
            this.cmbOutletType.CanNullValue = false;
            this.cmbOutletType.Domain = null;
            this.cmbOutletType.DomainNamesFilter = null;
            this.cmbOutletType.DomainValuesFilter = null;
            this.cmbOutletType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOutletType.FormattingEnabled = true;
            this.cmbOutletType.MaxViewNames = 8;
            this.cmbOutletType.Name = "cmbOutletType";
            this.cmbOutletType.SelectedDomainIndex = -1;
            this.cmbOutletType.SelectedDomainName = null;
            this.cmbOutletType.SelectedDomainValue = null;
            // 
            // cmbMeasurementData
            // 
            resources.ApplyResources(this.cmbMeasurementData, "cmbMeasurementData");
            this.cmbMeasurementData.CanNullValue = true;
            this.cmbMeasurementData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMeasurementData.FormattingEnabled = true;
            this.cmbMeasurementData.Name = "cmbMeasurementData";
            this.cmbMeasurementData.UniqueValues = false;
            // 
            // btnEditMeasurementData
            // 
            resources.ApplyResources(this.btnEditMeasurementData, "btnEditMeasurementData");
            this.btnEditMeasurementData.Name = "btnEditMeasurementData";
            this.btnEditMeasurementData.UseVisualStyleBackColor = true;
            this.btnEditMeasurementData.Click += new System.EventHandler(this.btnEditMeasurementData_Click);
            // 
            // He7OutletControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.cmbMeasurementData);
            this.Controls.Add(this.btnEditMeasurementData);
            this.Controls.Add(lblMeasurementData);
            this.Controls.Add(lblType);
            this.Controls.Add(this.cmbOutletType);
            this.Controls.Add(lblConstantWaterLevelUnits);
            this.Controls.Add(this.btnShowTimeSeries);
            this.Controls.Add(this.chbNoReturnFlow);
            this.Controls.Add(this.nmConstantWaterLevel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(lblConstantWaterLevel);
            this.Name = "He7OutletControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
