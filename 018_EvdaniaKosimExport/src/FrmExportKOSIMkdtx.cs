/*
 * Dialog that collects the kdtx target path, the result database path, the KOSIM version and the
 * load-category option for the export. On load the version combo is filled with all EKosimVersion
 * values and the last one is selected; each selection change updates VersionKosim and enables the
 * load-category checkbox only for KOSIM77. A chosen result database is checked with
 * ExtranErgebnisDatei.CheckFile and cleared if rejected. OK closes the dialog only when both paths
 * are filled, after which the caller reads the public properties.
 */
using System;
using System.Windows.Forms;
using Evdania.Basestructures;

namespace Evdania.Kosim.Export
{
    /// <summary>
    /// Dialog for Export to KOSIM "kdtx"
    /// </summary>
    public partial class FrmExportKOSIMkdtx : Form
    {

        #region ctor

        public FrmExportKOSIMkdtx(Form frmParent = null)
        {
            InitializeComponent();           
        }

        #endregion

        #region Private methods

        private void frmExportKOSIMkstx_Load(object sender, EventArgs e)
        {

            Init();
        }



        void Init()
        {
            // The last enum value is selected; this raises SelectedValueChanged, which sets
            // VersionKosim.
            int iMaxKosimv = Enum.GetValues(typeof(EKosimVersion)).Length; ;
            cmbKosimVersion.DataSource = Enum.GetValues(typeof(EKosimVersion));

            if (iMaxKosimv > 0)
                cmbKosimVersion.SelectedIndex = (iMaxKosimv - 1);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only paths keep the dialog open.
            if (string.IsNullOrEmpty(txtKstxDatei.Text.Trim()) || string.IsNullOrEmpty(txtErgebnisdatei.Text.Trim()))
            {
                MessageBox.Show(Evdania.Kosim.Export.Properties.Resources.DateiAngabeBenoetigt);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdSelectFile_Click(object sender, EventArgs e)
        {        
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = Evdania.Kosim.Export.Properties.Resources.DateiFilterKdtx;
                dlg.FilterIndex = 0;
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    FileNameKdtx = dlg.FileName;
                }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        private void cmbKosimVersion_SelectedValueChanged(object sender, EventArgs e)
        {
            EKosimVersion eKosimVersion;
            // Parsed from the displayed text; if parsing fails the out value is the enum's
            // default.
            System.Enum.TryParse<EKosimVersion>(cmbKosimVersion.Text, out eKosimVersion);
            if (VersionKosim != eKosimVersion)
            {
                VersionKosim = eKosimVersion;
            }

            chkExportBelastngskateg.Enabled = VersionKosim == EKosimVersion.KOSIM77;
        }

        private void cmdSelectIdbr_Click(object sender, EventArgs e)
        {
            using (System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog())
            {
                dlg.Filter = EvdaniaInfo.ResultDatabaseFilter;
                dlg.FilterIndex = 0;
                dlg.Multiselect = false;
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    FileNameIdbr = dlg.FileName;
                    ExtranErgebnisDatei ergebnisDatei = new ExtranErgebnisDatei(FileNameIdbr);
                    // A rejected file clears the path, so OK stays blocked until a valid database
                    // is chosen.
                    if (!ergebnisDatei.CheckFile())
                    {
                        FileNameIdbr = string.Empty;
                    }
                }
            }
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            Evdania.Gui.Controls.EvdaniaHelp.ShowHelp(Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.ExportKosim7Kdtx);
        }

        #region public methods

        public string FileNameKdtx
        {
            get { return txtKstxDatei.Text; }
            private set { txtKstxDatei.Text = value; }
        }

        public string FileNameIdbr
        {
            get { return txtErgebnisdatei.Text; }
            private set { txtErgebnisdatei.Text = value; }
        }

        public EKosimVersion VersionKosim { get; private set; }

        /// <summary>
        /// False for every version other than KOSIM77, whatever the checkbox shows.
        /// </summary>
        public bool ExportBelastungskategorien
        {
            get
            {
                if (VersionKosim != EKosimVersion.KOSIM77)
                    return false;
                return chkExportBelastngskateg.Checked;
            }
        }
        #endregion
    }
}
