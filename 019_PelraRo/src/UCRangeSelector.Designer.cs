namespace PelraRo
{
    partial class UCRangeSelector
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCRangeSelector));
            this.btnRight = new System.Windows.Forms.Button();
            this.rangeSlider = new C1.Win.C1Input.C1RangeSlider();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnLeft = new System.Windows.Forms.Button();
            this.schrittweite = new System.Windows.Forms.TrackBar();
            this.cmdSetFilter = new System.Windows.Forms.Button();
            this.txtVon = new C1.Win.C1Input.C1DateEdit();
            this.txtBis = new C1.Win.C1Input.C1DateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkFiltern = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.schrittweite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBis)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRight
            // 
            resources.ApplyResources(this.btnRight, "btnRight");
            this.btnRight.Name = "btnRight";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // rangeSlider
            // 
            resources.ApplyResources(this.rangeSlider, "rangeSlider");
            this.rangeSlider.LargeChange = 5D;
            this.rangeSlider.LowerValue = 0D;
            this.rangeSlider.Maximum = 100D;
            this.rangeSlider.Minimum = 0D;
            this.rangeSlider.Name = "rangeSlider";
            this.rangeSlider.UpperValue = 100D;
            this.rangeSlider.ValueChanged += new System.EventHandler(this.rangeSlider_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnLeft
            // 
            resources.ApplyResources(this.btnLeft, "btnLeft");
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // schrittweite
            // 
            resources.ApplyResources(this.schrittweite, "schrittweite");
            this.schrittweite.LargeChange = 1;
            this.schrittweite.Maximum = 4;
            this.schrittweite.Name = "schrittweite";
            this.schrittweite.TickStyle = System.Windows.Forms.TickStyle.None;
            this.schrittweite.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // cmdSetFilter
            // 
            resources.ApplyResources(this.cmdSetFilter, "cmdSetFilter");
            this.cmdSetFilter.Name = "cmdSetFilter";
            this.cmdSetFilter.UseVisualStyleBackColor = true;
            this.cmdSetFilter.Click += new System.EventHandler(this.cmdSetFilter_Click);
            // 
            // txtVon
            // 
            this.txtVon.AllowSpinLoop = false;
            resources.ApplyResources(this.txtVon, "txtVon");
            this.txtVon.Calendar.DayNameLength = 1;
            this.txtVon.ImagePadding = new System.Windows.Forms.Padding(0);
            this.txtVon.Name = "txtVon";
            // 
            // txtBis
            // 
            this.txtBis.AllowSpinLoop = false;
            resources.ApplyResources(this.txtBis, "txtBis");
            this.txtBis.Calendar.DayNameLength = 1;
            this.txtBis.ImagePadding = new System.Windows.Forms.Padding(0);
            this.txtBis.Name = "txtBis";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chkFiltern
            // 
            resources.ApplyResources(this.chkFiltern, "chkFiltern");
            this.chkFiltern.Name = "chkFiltern";
            this.chkFiltern.UseVisualStyleBackColor = true;
            this.chkFiltern.CheckedChanged += new System.EventHandler(this.chkFiltern_CheckedChanged);
            // 
            // UCRangeSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkFiltern);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmdSetFilter);
            this.Controls.Add(this.txtVon);
            this.Controls.Add(this.txtBis);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.rangeSlider);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.schrittweite);
            this.Name = "UCRangeSelector";
            ((System.ComponentModel.ISupportInitialize)(this.schrittweite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBis)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnRight;
        private C1.Win.C1Input.C1RangeSlider rangeSlider;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnLeft;
        private System.Windows.Forms.TrackBar schrittweite;
        private System.Windows.Forms.Button cmdSetFilter;
        private C1.Win.C1Input.C1DateEdit txtVon;
        private C1.Win.C1Input.C1DateEdit txtBis;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkFiltern;
    }
}
