/*
 * Builds a panel with a single-line field for DataMember "Name" and a multiline field with both
 * scrollbars for "Kommentar", both using DataClass "ElementDO", plus a label; their positions and
 * texts come from the resource file.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Evdania.Gui.Forms;

namespace PelraRo
{
	public class UCNameKommentarR : EvdaniaControlContainer
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Has IndexDataControl 1, while ucKommentar has 3.
		/// </summary>
		private EvdaniaUserControl ucName;
		private EvdaniaUserControl ucKommentar;

		public UCNameKommentarR()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs whether disposing is true or false, after the owned components are released.
			base.Dispose( disposing );
		}
		#region Vom Windows Form Designer generierter Code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCNameKommentarR));
			this.ucKommentar = new EvdaniaUserControl();
			this.ucName = new EvdaniaUserControl();
			System.Windows.Forms.Label lblKommentar = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblKommentar
			// 
			lblKommentar.AccessibleDescription = null;
			lblKommentar.AccessibleName = null;
			resources.ApplyResources(lblKommentar, "lblKommentar");
			lblKommentar.Font = null;
			lblKommentar.Name = "lblKommentar";
			lblKommentar.Tag = "DoSetEnable";
			// 
			// ucKommentar
			// 
			this.ucKommentar.AccessibleDescription = null;
			this.ucKommentar.AccessibleName = null;
			resources.ApplyResources(this.ucKommentar, "ucKommentar");
			this.ucKommentar.BackgroundImage = null;
			this.ucKommentar.DataClass = "ElementDO";
			this.ucKommentar.DataMember = "Kommentar";
			this.ucKommentar.DisplayName = null;
			this.ucKommentar.FillComboWithChild = false;
			this.ucKommentar.Font = null;
			this.ucKommentar.GesamteBreite = true;
			this.ucKommentar.IndexDataControl = 3;
			this.ucKommentar.IstDateinameExport = false;
			this.ucKommentar.IstDateinameImport = false;
			this.ucKommentar.KeineEinheit = true;
			this.ucKommentar.Multiline = true;
			this.ucKommentar.Name = "ucKommentar";
			this.ucKommentar.RefCombo_EntityInListCondition = null;
			this.ucKommentar.ReferenzAlsCombobox = false;
			this.ucKommentar.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.Both;
			// 
			// ucName
			// 
			this.ucName.AccessibleDescription = null;
			this.ucName.AccessibleName = null;
			resources.ApplyResources(this.ucName, "ucName");
			this.ucName.BackgroundImage = null;
			this.ucName.DataClass = "ElementDO";
			this.ucName.DataMember = "Name";
			this.ucName.DisplayName = null;
			this.ucName.FillComboWithChild = false;
			this.ucName.Font = null;
			this.ucName.GesamteBreite = false;
			this.ucName.IndexDataControl = 1;
			this.ucName.IstDateinameExport = false;
			this.ucName.IstDateinameImport = false;
			this.ucName.KeineEinheit = true;
			this.ucName.Multiline = false;
			this.ucName.Name = "ucName";
			this.ucName.RefCombo_EntityInListCondition = null;
			this.ucName.ReferenzAlsCombobox = false;
			this.ucName.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// UCNameKommentarR
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(lblKommentar);
			this.Controls.Add(this.ucKommentar);
			this.Controls.Add(this.ucName);
			this.Font = null;
			this.Name = "UCNameKommentar";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
