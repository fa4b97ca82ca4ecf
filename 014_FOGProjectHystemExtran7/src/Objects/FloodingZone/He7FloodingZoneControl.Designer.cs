namespace FOG.Project.HystemExtran7.Objects.FloodingZone
{
    partial class He7FloodingZoneControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( He7FloodingZoneControl ) );
            this.btnShowResults = new System.Windows.Forms.Button();
            this.btnFloodingZoneIDFind = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList( this.components );
            this.txtFloodingZoneID = new FOG.Common.FOGTextControl( this.components );
            this.lblFloodingZone = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbResult = new FOG.Project.HystemExtran7.CommonControls.Fog2DItemSelectionContol();
            this.SuspendLayout();
            // 
            // btnShowResults
            // 
            resources.ApplyResources( this.btnShowResults, "btnShowResults" );
            this.btnShowResults.Name = "btnShowResults";
            this.btnShowResults.UseVisualStyleBackColor = true;
            this.btnShowResults.Click += new System.EventHandler( this.btnShowResults_Click );
            // 
            // btnFloodingZoneIDFind
            // 
            resources.ApplyResources( this.btnFloodingZoneIDFind, "btnFloodingZoneIDFind" );
            this.btnFloodingZoneIDFind.ImageList = this.imageList1;
            this.btnFloodingZoneIDFind.Name = "btnFloodingZoneIDFind";
            this.btnFloodingZoneIDFind.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList1.ImageStream" ) ) );
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName( 0, "find.png" );
            // 
            // txtFloodingZoneID
            // 
            resources.ApplyResources( this.txtFloodingZoneID, "txtFloodingZoneID" );
            this.txtFloodingZoneID.Editable = true;
            this.txtFloodingZoneID.Name = "txtFloodingZoneID";
            this.txtFloodingZoneID.Value = "";
            // 
            // lblFloodingZone
            // 
            resources.ApplyResources( this.lblFloodingZone, "lblFloodingZone" );
            this.lblFloodingZone.Name = "lblFloodingZone";
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // cmbResult
            // 
            resources.ApplyResources( this.cmbResult, "cmbResult" );
            this.cmbResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResult.FormattingEnabled = true;
            this.cmbResult.Ids = null;
            this.cmbResult.Name = "cmbResult";
            this.cmbResult.NullValue = "<null>";
            this.cmbResult.Type = FOG.Project.HystemExtran7.CommonControls.ItemType.ResultItem;
            // 
            // He7FloodingZoneControl
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.cmbResult );
            this.Controls.Add( this.btnShowResults );
            this.Controls.Add( this.btnFloodingZoneIDFind );
            this.Controls.Add( this.txtFloodingZoneID );
            this.Controls.Add( this.lblFloodingZone );
            this.Name = "He7FloodingZoneControl";
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnShowResults;
        private System.Windows.Forms.Button btnFloodingZoneIDFind;
        private FOG.Common.FOGTextControl txtFloodingZoneID;
        private System.Windows.Forms.Label lblFloodingZone;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label1;
        private FOG.Project.HystemExtran7.CommonControls.Fog2DItemSelectionContol cmbResult;
    }
}
