namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DefaultRunoffParameters
{
    partial class He7DefaultRunoffParametersControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7DefaultRunoffParametersControl));
            cmbBuildingParameterSet = new Common.Controls.FogIdEnumerationComboBox();
            cmbRoadParameterSet = new Common.Controls.FogIdEnumerationComboBox();
            cmbGreenParameterSet = new Common.Controls.FogIdEnumerationComboBox();
            cmbWaterParameterSet = new Common.Controls.FogIdEnumerationComboBox();
            cmbVirtualAreaParameterSet = new Common.Controls.FogIdEnumerationComboBox();
            System.Windows.Forms.Label lblBuilding = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblRoadParameterSet = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblGreenParameterSet = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblWaterParameterSet = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblVirtualAreaParameterSet = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // lblBuilding
            // 
            resources.ApplyResources(lblBuilding, "lblBuilding");
            lblBuilding.Name = "lblBuilding";
            // 
            // lblRoadParameterSet
            // 
            resources.ApplyResources(lblRoadParameterSet, "lblRoadParameterSet");
            lblRoadParameterSet.Name = "lblRoadParameterSet";
            // 
            // lblGreenParameterSet
            // 
            resources.ApplyResources(lblGreenParameterSet, "lblGreenParameterSet");
            lblGreenParameterSet.Name = "lblGreenParameterSet";
            // 
            // lblWaterParameterSet
            // 
            resources.ApplyResources(lblWaterParameterSet, "lblWaterParameterSet");
            lblWaterParameterSet.Name = "lblWaterParameterSet";
            // 
            // lblVirtualAreaParameterSet
            // 
            resources.ApplyResources(lblVirtualAreaParameterSet, "lblVirtualAreaParameterSet");
            lblVirtualAreaParameterSet.Name = "lblVirtualAreaParameterSet";
            // 
            // cmbBuildingParameterSet
            // 
            resources.ApplyResources(cmbBuildingParameterSet, "cmbBuildingParameterSet");
            cmbBuildingParameterSet.CanNullValue = true;
            cmbBuildingParameterSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbBuildingParameterSet.FormattingEnabled = true;
            cmbBuildingParameterSet.Ids = null;
            cmbBuildingParameterSet.Name = "cmbBuildingParameterSet";
            cmbBuildingParameterSet.NullValue = "<null>";
            // 
            // cmbRoadParameterSet
            // 
            resources.ApplyResources(cmbRoadParameterSet, "cmbRoadParameterSet");
            cmbRoadParameterSet.CanNullValue = true;
            cmbRoadParameterSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbRoadParameterSet.FormattingEnabled = true;
            cmbRoadParameterSet.Ids = null;
            cmbRoadParameterSet.Name = "cmbRoadParameterSet";
            cmbRoadParameterSet.NullValue = "<null>";
            // 
            // cmbGreenParameterSet
            // 
            resources.ApplyResources(cmbGreenParameterSet, "cmbGreenParameterSet");
            cmbGreenParameterSet.CanNullValue = true;
            cmbGreenParameterSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbGreenParameterSet.FormattingEnabled = true;
            cmbGreenParameterSet.Ids = null;
            cmbGreenParameterSet.Name = "cmbGreenParameterSet";
            cmbGreenParameterSet.NullValue = "<null>";
            // 
            // cmbWaterParameterSet
            // 
            resources.ApplyResources(cmbWaterParameterSet, "cmbWaterParameterSet");
            cmbWaterParameterSet.CanNullValue = true;
            cmbWaterParameterSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbWaterParameterSet.FormattingEnabled = true;
            cmbWaterParameterSet.Ids = null;
            cmbWaterParameterSet.Name = "cmbWaterParameterSet";
            cmbWaterParameterSet.NullValue = "<null>";
            // 
            // cmbVirtualAreaParameterSet
            // 
            resources.ApplyResources(cmbVirtualAreaParameterSet, "cmbVirtualAreaParameterSet");
            cmbVirtualAreaParameterSet.CanNullValue = true;
            cmbVirtualAreaParameterSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbVirtualAreaParameterSet.FormattingEnabled = true;
            cmbVirtualAreaParameterSet.Ids = null;
            cmbVirtualAreaParameterSet.Name = "cmbVirtualAreaParameterSet";
            cmbVirtualAreaParameterSet.NullValue = "<null>";
            // 
            // He7DefaultRunoffParametersControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(cmbVirtualAreaParameterSet);
            Controls.Add(lblVirtualAreaParameterSet);
            Controls.Add(cmbWaterParameterSet);
            Controls.Add(lblWaterParameterSet);
            Controls.Add(cmbGreenParameterSet);
            Controls.Add(lblGreenParameterSet);
            Controls.Add(cmbRoadParameterSet);
            Controls.Add(lblRoadParameterSet);
            Controls.Add(cmbBuildingParameterSet);
            Controls.Add(lblBuilding);
            Name = "He7DefaultRunoffParametersControl";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Common.Controls.FogIdEnumerationComboBox cmbBuildingParameterSet;
        private Common.Controls.FogIdEnumerationComboBox cmbRoadParameterSet;
        private Common.Controls.FogIdEnumerationComboBox cmbGreenParameterSet;
        private Common.Controls.FogIdEnumerationComboBox cmbWaterParameterSet;
        private Common.Controls.FogIdEnumerationComboBox cmbVirtualAreaParameterSet;
    }
}
