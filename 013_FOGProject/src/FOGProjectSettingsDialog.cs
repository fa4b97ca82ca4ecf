/*
 * Shows an options dialog that lists settings pages in a tree and displays the selected page's
 * control in a placeholder panel. The constructor copies the settings and hooks tree selection;
 * OnLoad then builds the tree recursively and enlarges the dialog so the largest page control
 * fits. Selecting a node initializes its settings and swaps its control into the panel, falling
 * back to the first sub-setting when a node has no control of its own. OK and Cancel set
 * DialogResult and close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using FOG.Interfaces;
using FOG.Common.Controls;
using FOG.Common;

using FOG.Common.Properties;

using Fog.Application;

namespace FOG.Project {
    public class FOGProjectSettingsDialog : StandardApplicationDialog {

        /// <summary>
        /// Top-level settings from the constructor, read once by OnLoad to build the tree.
        /// </summary>
        private readonly System.Collections.Generic.List<IFogSettings> m_settings;
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TreeView trvSettings;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel pnlPlaceHolder;
        private System.Windows.Forms.Button btnHelp;


        public FOGProjectSettingsDialog(IEnumerable<IFogSettings> settings) {
            InitializeComponent();
            this.Text = string.Format(Common.Properties.Resources.OPTIONS_DIALOG_NAME_TEMPLATE, AbstractApplicationDescription.ApplicationName);
            m_settings = new List<IFogSettings>(settings);
            trvSettings.BeforeSelect += new TreeViewCancelEventHandler(trvSettings_BeforeSelect);
            this.DialogHelpCode = FogHelpCodes.OptionsDialog;
        }

        private void btnOK_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e) {
            ShowHelp();
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            trvSettings.BeginUpdate();
            // BeginUpdate/EndUpdate keep the tree from repainting after every node is added during
            // the recursive fill.
            this.PopulateTreeeView(trvSettings.Nodes, m_settings);
            trvSettings.EndUpdate();
        }

        protected override void Dispose(bool disposing) {
            if (!IsDisposed) {
                if (disposing && (components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void trvSettings_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
            var treeNodeTag = e.Node.Tag;
            // PopulateTreeeView puts an IFogSettings in every node's Tag, so this cast holds for
            // nodes it created.
            IFogSettings fogSettings = (IFogSettings)treeNodeTag;
            fogSettings.Initialize();
            Control fogSettingsControl;
            // Descends while the current settings has no control but has sub-settings,
            // initializing each first child: a control-less node whose first child has a control
            // shows that child's control.
            while ((fogSettingsControl = fogSettings.Control) == null && fogSettings.HasSubSettings && (fogSettings = fogSettings.SubSettings.First()) != null) {
                fogSettings.Initialize();
            }

            if (fogSettingsControl != null) {
                fogSettingsControl.Dock = DockStyle.Fill;
                // Returning when the same control is already shown avoids clearing and re-adding
                // it.
                if (pnlPlaceHolder.HasChildren && fogSettingsControl.Equals(pnlPlaceHolder.Controls[0]))
                    return;
            }

            pnlPlaceHolder.SuspendLayout();
            // When no control was found, the panel is simply left empty.
            pnlPlaceHolder.Controls.Clear();
            if (fogSettingsControl != null) {
                pnlPlaceHolder.Controls.Add(fogSettingsControl);
                fogSettingsControl.Location = new Point(0, 0);
            }
            pnlPlaceHolder.ResumeLayout(false);
            // ResumeLayout(false) followed by PerformLayout runs a single layout pass after the
            // swap.
            pnlPlaceHolder.PerformLayout();
        }

        /// <summary>
        /// Populates the tree view.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="children">The children.</param>
        private void PopulateTreeeView(System.Windows.Forms.TreeNodeCollection nodes, IEnumerable<IFogSettings> children) {
            if (children != null) {
                int height = pnlPlaceHolder.Size.Height;
                int width = pnlPlaceHolder.Size.Width;
                foreach (IFogSettings fogSetting in children) {
                    if (fogSetting == null)
                        continue;
                    // Keeps a setting only if it has sub-settings, or has a control and is not an
                    // IFogSettingsContainer; others get no node.
                    if (!(fogSetting.Control != null && !(fogSetting is IFogSettingsContainer) || fogSetting.HasSubSettings))
                        continue;
                    if (fogSetting.Control != null) {
                        // Track the largest page control so the panel can hold any page without
                        // resizing on selection.
                        height = System.Math.Max(height, fogSetting.Control.Height);
                        width = System.Math.Max(width, fogSetting.Control.Width);
                    }

                    System.Windows.Forms.TreeNode newNode = nodes.Add(fogSetting.DisplayName);
                    newNode.Tag = fogSetting;
                    if (fogSetting.HasSubSettings) {
                        this.PopulateTreeeView(newNode.Nodes, fogSetting.SubSettings);
                    }
                    // Container nodes start expanded so their children are visible.
                    if (fogSetting is IFogSettingsContainer)
                        newNode.Expand();
                }

                // Adds a 5-pixel margin: a panel of 300x200 with a largest control of 400x250
                // yields 405x255. Each recursion level applies its own result.
                height += 5;
                width += 5;

                this.AdaptSizeToControl(height, width);
            }
        }

        /// <summary>
        /// Only grows: the form grows by the same amount as the panel, so the panel's margins stay
        /// unchanged. With panel height 200 and heightMax 255, both the form and the panel gain 55.
        /// </summary>
        private void AdaptSizeToControl(int heightMax, int widthMax) {
            if (heightMax > this.pnlPlaceHolder.Height) {
                Height = Height + (heightMax - this.pnlPlaceHolder.Height);
                this.pnlPlaceHolder.Height = heightMax;
            }
            if (widthMax > pnlPlaceHolder.Width) {
                this.Width = this.Width + (widthMax - this.pnlPlaceHolder.Width);
                this.pnlPlaceHolder.Width = widthMax;
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOGProjectSettingsDialog));
            this.trvSettings = new System.Windows.Forms.TreeView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlPlaceHolder = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // trvSettings
            // 
            resources.ApplyResources(this.trvSettings, "trvSettings");
            this.trvSettings.HideSelection = false;
            this.trvSettings.Name = "trvSettings";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlPlaceHolder
            // 
            resources.ApplyResources(this.pnlPlaceHolder, "pnlPlaceHolder");
            this.pnlPlaceHolder.Name = "pnlPlaceHolder";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FOGProjectSettingsDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.trvSettings);
            this.Controls.Add(this.pnlPlaceHolder);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "FOGProjectSettingsDialog";
            this.ShowIcon = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.ResumeLayout(false);

        }


    }
}
