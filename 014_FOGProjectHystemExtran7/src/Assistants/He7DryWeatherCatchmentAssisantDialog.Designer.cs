namespace FOG.Project.HystemExtran7.Assistants
{
    partial class He7DryWeatherCatchmentAssisantDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblM;
        private System.Windows.Forms.Label lblZuschlagsfaktor;
        private System.Windows.Forms.Label lblHa;
        private System.Windows.Forms.Label lblProjektgebiet;
        private System.Windows.Forms.RadioButton rbEntwässerungstiefe;
        private System.Windows.Forms.Label lblEntwässerungstiefe;
        private System.Windows.Forms.RadioButton rbLaengenproportional;
        private System.Windows.Forms.RadioButton rbArithmetisch;
        private System.Windows.Forms.Button btnErstellen;
        private System.Windows.Forms.TextBox txtAnzahl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblBeschreibung;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnHelp;
        private Common.FogNumericControl numProjectArea;
        private Common.FogNumericControl numDrainageDepth;
        private Common.FogNumericControl numFactor;
        private System.Windows.Forms.RadioButton rbFlächensumme;
        private GroupFiltering.Controls.He7GroupFilterControl cbGruppe;

        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7DryWeatherCatchmentAssisantDialog));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rbEntwässerungstiefe = new System.Windows.Forms.RadioButton();
            this.rbLaengenproportional = new System.Windows.Forms.RadioButton();
            this.rbArithmetisch = new System.Windows.Forms.RadioButton();
            this.rbFlächensumme = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numProjectArea = new FOG.Common.FogNumericControl(this.components);
            this.numDrainageDepth = new FOG.Common.FogNumericControl(this.components);
            this.numFactor = new FOG.Common.FogNumericControl(this.components);
            this.lblM = new System.Windows.Forms.Label();
            this.lblZuschlagsfaktor = new System.Windows.Forms.Label();
            this.lblHa = new System.Windows.Forms.Label();
            this.lblProjektgebiet = new System.Windows.Forms.Label();
            this.lblEntwässerungstiefe = new System.Windows.Forms.Label();
            this.btnErstellen = new System.Windows.Forms.Button();
            this.txtAnzahl = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblBeschreibung = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.cbGruppe = new FOG.Project.HystemExtran7.GroupFiltering.Controls.He7GroupFilterControl();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbEntwässerungstiefe
            // 
            resources.ApplyResources(this.rbEntwässerungstiefe, "rbEntwässerungstiefe");
            this.rbEntwässerungstiefe.Name = "rbEntwässerungstiefe";
            this.rbEntwässerungstiefe.TabStop = true;
            this.toolTip1.SetToolTip(this.rbEntwässerungstiefe, resources.GetString("rbEntwässerungstiefe.ToolTip"));
            this.rbEntwässerungstiefe.UseVisualStyleBackColor = true;
            this.rbEntwässerungstiefe.CheckedChanged += new System.EventHandler(this.rbFlächensumme_CheckedChanged);
            // 
            // rbLaengenproportional
            // 
            resources.ApplyResources(this.rbLaengenproportional, "rbLaengenproportional");
            this.rbLaengenproportional.Name = "rbLaengenproportional";
            this.rbLaengenproportional.TabStop = true;
            this.toolTip1.SetToolTip(this.rbLaengenproportional, resources.GetString("rbLaengenproportional.ToolTip"));
            this.rbLaengenproportional.UseVisualStyleBackColor = true;
            this.rbLaengenproportional.CheckedChanged += new System.EventHandler(this.rbFlächensumme_CheckedChanged);
            // 
            // rbArithmetisch
            // 
            resources.ApplyResources(this.rbArithmetisch, "rbArithmetisch");
            this.rbArithmetisch.Name = "rbArithmetisch";
            this.rbArithmetisch.TabStop = true;
            this.toolTip1.SetToolTip(this.rbArithmetisch, resources.GetString("rbArithmetisch.ToolTip"));
            this.rbArithmetisch.UseVisualStyleBackColor = true;
            this.rbArithmetisch.CheckedChanged += new System.EventHandler(this.rbFlächensumme_CheckedChanged);
            // 
            // rbFlächensumme
            // 
            resources.ApplyResources(this.rbFlächensumme, "rbFlächensumme");
            this.rbFlächensumme.Checked = true;
            this.rbFlächensumme.Name = "rbFlächensumme";
            this.rbFlächensumme.TabStop = true;
            this.toolTip1.SetToolTip(this.rbFlächensumme, resources.GetString("rbFlächensumme.ToolTip"));
            this.rbFlächensumme.UseVisualStyleBackColor = true;
            this.rbFlächensumme.CheckedChanged += new System.EventHandler(this.rbFlächensumme_CheckedChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.numProjectArea);
            this.groupBox1.Controls.Add(this.numDrainageDepth);
            this.groupBox1.Controls.Add(this.numFactor);
            this.groupBox1.Controls.Add(this.rbFlächensumme);
            this.groupBox1.Controls.Add(this.lblM);
            this.groupBox1.Controls.Add(this.lblZuschlagsfaktor);
            this.groupBox1.Controls.Add(this.lblHa);
            this.groupBox1.Controls.Add(this.lblProjektgebiet);
            this.groupBox1.Controls.Add(this.rbEntwässerungstiefe);
            this.groupBox1.Controls.Add(this.lblEntwässerungstiefe);
            this.groupBox1.Controls.Add(this.rbLaengenproportional);
            this.groupBox1.Controls.Add(this.rbArithmetisch);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // numProjectArea
            // 
            resources.ApplyResources(this.numProjectArea, "numProjectArea");
            this.numProjectArea.Max = ((object)(100000D));
            this.numProjectArea.Min = ((object)(-100000D));
            this.numProjectArea.Name = "numProjectArea";
            this.numProjectArea.Precision = -1;
            this.toolTip1.SetToolTip(this.numProjectArea, resources.GetString("numProjectArea.ToolTip"));
            this.numProjectArea.Value = null;
            // 
            // numDrainageDepth
            // 
            resources.ApplyResources(this.numDrainageDepth, "numDrainageDepth");
            this.numDrainageDepth.Max = ((object)(100000D));
            this.numDrainageDepth.Min = ((object)(-100000D));
            this.numDrainageDepth.Name = "numDrainageDepth";
            this.numDrainageDepth.Precision = -1;
            this.toolTip1.SetToolTip(this.numDrainageDepth, resources.GetString("numDrainageDepth.ToolTip"));
            this.numDrainageDepth.Value = null;
            // 
            // numFactor
            // 
            resources.ApplyResources(this.numFactor, "numFactor");
            this.numFactor.Max = ((object)(100000D));
            this.numFactor.Min = ((object)(-100000D));
            this.numFactor.Name = "numFactor";
            this.numFactor.Precision = -1;
            this.toolTip1.SetToolTip(this.numFactor, resources.GetString("numFactor.ToolTip"));
            this.numFactor.Value = null;
            // 
            // lblM
            // 
            resources.ApplyResources(this.lblM, "lblM");
            this.lblM.Name = "lblM";
            this.toolTip1.SetToolTip(this.lblM, resources.GetString("lblM.ToolTip"));
            // 
            // lblZuschlagsfaktor
            // 
            resources.ApplyResources(this.lblZuschlagsfaktor, "lblZuschlagsfaktor");
            this.lblZuschlagsfaktor.Name = "lblZuschlagsfaktor";
            this.toolTip1.SetToolTip(this.lblZuschlagsfaktor, resources.GetString("lblZuschlagsfaktor.ToolTip"));
            // 
            // lblHa
            // 
            resources.ApplyResources(this.lblHa, "lblHa");
            this.lblHa.Name = "lblHa";
            this.toolTip1.SetToolTip(this.lblHa, resources.GetString("lblHa.ToolTip"));
            // 
            // lblProjektgebiet
            // 
            resources.ApplyResources(this.lblProjektgebiet, "lblProjektgebiet");
            this.lblProjektgebiet.Name = "lblProjektgebiet";
            this.toolTip1.SetToolTip(this.lblProjektgebiet, resources.GetString("lblProjektgebiet.ToolTip"));
            // 
            // lblEntwässerungstiefe
            // 
            resources.ApplyResources(this.lblEntwässerungstiefe, "lblEntwässerungstiefe");
            this.lblEntwässerungstiefe.Name = "lblEntwässerungstiefe";
            this.toolTip1.SetToolTip(this.lblEntwässerungstiefe, resources.GetString("lblEntwässerungstiefe.ToolTip"));
            // 
            // btnErstellen
            // 
            resources.ApplyResources(this.btnErstellen, "btnErstellen");
            this.btnErstellen.Name = "btnErstellen";
            this.toolTip1.SetToolTip(this.btnErstellen, resources.GetString("btnErstellen.ToolTip"));
            this.btnErstellen.UseVisualStyleBackColor = true;
            this.btnErstellen.Click += new System.EventHandler(this.btnErstellen_Click);
            // 
            // txtAnzahl
            // 
            resources.ApplyResources(this.txtAnzahl, "txtAnzahl");
            this.txtAnzahl.Name = "txtAnzahl";
            this.toolTip1.SetToolTip(this.txtAnzahl, resources.GetString("txtAnzahl.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // lblBeschreibung
            // 
            resources.ApplyResources(this.lblBeschreibung, "lblBeschreibung");
            this.lblBeschreibung.Name = "lblBeschreibung";
            this.toolTip1.SetToolTip(this.lblBeschreibung, resources.GetString("lblBeschreibung.ToolTip"));
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.toolTip1.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.toolTip1.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // cbGruppe
            // 
            resources.ApplyResources(this.cbGruppe, "cbGruppe");
            this.cbGruppe.GroupFilterCollection = null;
            this.cbGruppe.Name = "cbGruppe";
            this.cbGruppe.SupportsSelection = false;
            this.toolTip1.SetToolTip(this.cbGruppe, resources.GetString("cbGruppe.ToolTip"));
            // 
            // He7DryWeatherCatchmentAssisantDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbGruppe);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnErstellen);
            this.Controls.Add(this.txtAnzahl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblBeschreibung);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnHelp);
            this.Name = "He7DryWeatherCatchmentAssisantDialog";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
