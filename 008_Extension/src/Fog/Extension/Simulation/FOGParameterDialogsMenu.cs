/*
 * Provides a drop-down menu, hosted in a WinForms ToolStrip, that lists the current project's
 * simulation parameter dialogs and starts the one the user picks. The constructor builds the strip
 * and its single drop-down button. IsEnabled sets the strip's Enabled state and, through
 * CheckIfToolStripCanBeEnabled, rebuilds the menu items whenever the project path differs from the
 * one stored in m_projectPath. Each menu item carries its IParameterDialog in Tag, which
 * OnItemClick reads after re-running IsEnabled.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Simulation
{
    #region Other data types.
    /// <summary>
    /// Reference to the computation toolbar
    /// </summary>
    class MouseComputationToolbarRef
    {
        /// <summary>
        /// Reference to the computation toolbar
        /// </summary>
        public const string PROG_ID = "FOG.Extension.Simulation.MouseComputationToolbar";
    }
    #endregion
	
    /// <summary>
	/// FOGParameterDialogsMenu.
	/// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E7983698-1E67-4b97-9265-18F45A63BD99")]
    [ComVisible(true)]
    [ProgId("FOG.Extension.Simulation.ParameterDialogsMenu")]
    public sealed class ParameterDialogsMenu : FogMxMenuControl
	{
        /// <summary>
        /// This group name is passed to GetParameterDialogItems, and only the dialogs returned for
        /// it appear in the menu.
        /// </summary>
        private const string SIMULATION_PARAMETERS_GROUP = "Simulation Parameters";

        /// <summary>
        /// Holds the project path the menu items were last built for. It stays null until the first
        /// build, which forces the first successful check to fill the menu.
        /// </summary>
        private string m_projectPath = null;
        
        #region Constructors (1) 
		
		/// <summary>
		///  Management of the parameter dialogs menu.
		/// </summary>
		public ParameterDialogsMenu()
		{
			ResetCategory();
			ResetCaptionMessageTooltip();
            m_commandName = "FOG_ParameterDialogs";
            // Any exception while creating the controls is swallowed, so the constructor itself
            // never throws from this block.
            try
            {
                m_toolStrip = new ToolStrip()
                {
                    Enabled = false,
                    RenderMode = ToolStripRenderMode.System,
                    GripStyle = ToolStripGripStyle.Hidden,
                    Location = new Point(0, 0),
                    Visible = true,
                    Stretch = true
                };

                m_dropDownButton = new ToolStripDropDownButton()
                {
                    DisplayStyle = ToolStripItemDisplayStyle.Text,
                    Text = Resources.PARAMETER_DIALOGS_MENU_TEXT
                };

                // The sizes derive from the measured text width. For a width of 100 pixels, the
                // button becomes 118 by 22 and the strip 120 by 25.
                int DropDownWidth = TextRenderer.MeasureText(m_dropDownButton.Text, SystemInformation.MenuFont).Width;

                m_dropDownButton.Size = new Size(DropDownWidth + 18, 22);
                m_toolStrip.Size = new Size(DropDownWidth + 20, 25);
                m_toolStrip.Items.Add(m_dropDownButton);
            }
            catch (Exception)
            {
            }
		}
		#endregion 

        #region Methods (3)
		
		/// <summary>
		/// Resets the tooltip message, the caption and the message.
		/// </summary>
		public override void ResetCaptionMessageTooltip()
		{
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.PARAMETER_DIALOGS_MENU);
		}

        /// <summary>
        /// Determines if the button should be enabled or not.
        /// </summary>
        /// <returns>True if the button should be enabled.</returns>
        protected override bool IsEnabled()
        {
            try
            {
                if (!base.IsEnabled())
                {
                    m_toolStrip.Enabled = false;
                    return false;
                }
                // The command stays enabled here even when the strip is disabled. The
                // non-short-circuit &= still runs CheckIfToolStripCanBeEnabled for Optimal
                // projects, so the item list is refreshed either way.
                bool enabled = true;
                enabled = CurrentProjectType != ProjectTypes.Optimal;
                enabled &= CheckIfToolStripCanBeEnabled();
                m_toolStrip.Enabled = enabled;
                return true;
            }
            catch (Exception)
            {
            }
            // This is reached only when the try block throws, for example when
            // GetParameterDialogItems returns null and Count fails.
            return false;
        }

        private bool CheckIfToolStripCanBeEnabled()
        {
            IFogProject currentProject = CurrentProject;
            if (currentProject == null)
                return false;

            IFogSimulation simulation = currentProject.Structure.Simulation;
            if (simulation == null)
                return false;

            IList<IParameterDialog> parameterDialogs = simulation.GetParameterDialogItems(SIMULATION_PARAMETERS_GROUP);
            if (parameterDialogs.Count == 0)
                return false;

            // The menu is rebuilt when no list exists yet or the project path has changed, so
            // switching to another project replaces the first project's items.
            if (m_projectPath == null || (m_projectPath != null && m_projectPath != CurrentProject.ProjectPath))
                UpdateProjectConnection(currentProject, parameterDialogs);
            return true;
        }

        private void UpdateProjectConnection(IFogProject currentProject, IEnumerable<IParameterDialog> parameterDialogs)
        {
            m_projectPath = currentProject.ProjectPath;
            // Clearing first keeps the items of an earlier project from piling up beside the new
            // ones.
            m_dropDownButton.DropDownItems.Clear();
            ToolStripMenuItem item;
            foreach (IParameterDialog parameterDialog in parameterDialogs)
            {
                item = new ToolStripMenuItem();
                item.Text = parameterDialog.Caption;
                item.Image = parameterDialog.Image;
                item.Click += OnItemClick;
                item.Tag = parameterDialog;
                m_dropDownButton.DropDownItems.Add(item);
            }
        }

        private void OnItemClick(object sender, EventArgs e)
        {
            try
            {
                // Re-checks the enabled state before starting the dialog, which may also rebuild
                // the items. Exceptions thrown by Start are swallowed.
                if (this.IsEnabled())
                {
                    IParameterDialog parameterDialog = (IParameterDialog)((ToolStripItem)sender).Tag;
                    parameterDialog.Start(CurrentProject);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
