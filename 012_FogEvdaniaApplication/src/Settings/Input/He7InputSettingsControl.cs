/*
 * A Windows Forms user control with three check boxes, for the two expert modes and for showing
 * extensions. Each public property reads or writes the Checked state of its box directly, so
 * nothing is stored apart from the controls. Texts and layout come from the resource file through
 * ApplyResources.
 */
namespace Fog.Evdania.Application.Settings.Input
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Fog.Evdania.Application.Properties;

    /// <summary>
    /// Control for editing hystem extran specific settings for input
    /// </summary>
    public class He7InputSettingsControl : UserControl
    {
        private IContainer components;
        private CheckBox chkHystemExpert;
        private CheckBox chkExtranExpert;
        private CheckBox chkExtensions;

        public He7InputSettingsControl()
        {
            // Creates the three boxes; the properties would throw a NullReferenceException before
            // this call.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets whether hystem mode is in expert mode.
        /// </summary>
        public bool HystemExpert
        {
            get { return this.chkHystemExpert.Checked; }
            set { this.chkHystemExpert.Checked = value; }
        }

        /// <summary>
        /// Gets or sets whether extran mode is in expert mode.
        /// </summary>
        public bool ExtranExpert
        {
            get { return this.chkExtranExpert.Checked; }
            set { this.chkExtranExpert.Checked = value; }
        }

        /// <summary>
        /// Gets or sets whether extensions are shown.
        /// </summary>
        public bool ShowExtensions
        {
            get { return this.chkExtensions.Checked; }
            set { this.chkExtensions.Checked = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // Components are only disposed on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the boxes are set up and resumed after they are added, so the
        /// control lays itself out only once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(He7InputSettingsControl));
            this.chkHystemExpert = new CheckBox();
            this.chkExtranExpert = new CheckBox();
            this.chkExtensions = new CheckBox();
            this.SuspendLayout();
            // 
            // chkHystemExpert
            // 
            resources.ApplyResources(this.chkHystemExpert, "chkHystemExpert");
            this.chkHystemExpert.Name = "chkHystemExpert";
            this.chkHystemExpert.UseVisualStyleBackColor = true;
            // 
            // chkExtranExpert
            // 
            resources.ApplyResources(this.chkExtranExpert, "chkExtranExpert");
            this.chkExtranExpert.Name = "chkExtranExpert";
            this.chkExtranExpert.UseVisualStyleBackColor = true;
            // 
            // chkExtensions
            // 
            resources.ApplyResources(this.chkExtensions, "chkExtensions");
            this.chkExtensions.Name = "chkExtensions";
            this.chkExtensions.UseVisualStyleBackColor = true;
            // 
            // He7InputSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkExtensions);
            this.Controls.Add(this.chkExtranExpert);
            this.Controls.Add(this.chkHystemExpert);
            this.Name = "He7InputSettingsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
