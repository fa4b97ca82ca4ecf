/*
 * Defines a COM-visible toolbar button command. Its constructor makes it a toolbar-type button and
 * associates it with the project management toolbar ProgID for ProjectTypes.Unknown. It then sets
 * the bitmap, category, caption and command name. The command is enabled whenever the extension
 * reports itself enabled.
 */
using System;
using Fog.Extension.Impl;
namespace FOG.Extension.ProjectManagement
{
	/// <summary>
	/// Summary description for ProjectManagementToolbarCommand.
	/// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ProgId("FOG.Extension.ProjectManagement.ProjectManagementToolbarCommand")]
  [System.Runtime.InteropServices.Guid("283CDA35-C85E-4ef0-9062-8001013978EC")]
  [System.Runtime.InteropServices.ComVisible(true)]
  public sealed class ProjectManagementToolbarCommand : FogMxCommand
	{
		#region constructor
		/// <summary>
		/// Initializes a new instance of ProjectManagementToolbarCommand class.
		/// </summary>
		public ProjectManagementToolbarCommand()
		{
			// The button type is set before the docked toolbar ProgIDs are assigned.
			this.ButtonType = FOG.Interfaces.FogButtonTypes.Toolbar;
			// The ProgID string must match the registered project management toolbar class name
			// exactly.
			this.SetDockedToolBarProgIDs(FOG.Interfaces.ProjectTypes.Unknown, new string[] { "FOG.Extension.ProjectManagement.ProjectManagementToolbar" });

			this.BitmapName = "FOG.Extension.ProjectManagement.res.ProjectManagementToolbarCommand.bmp";
			ResetCategory();
			ResetCaptionMessageTooltip();
			// The command name includes the full namespace path, with underscores in place of
			// dots.
			m_commandName = "FOG_Extension_ProjectManagement_ProjectManagementToolbarCommand";
		}
		#endregion

    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown,Properties.Resources.PROJECT_MANAGEMENT_TOOLBAR_COMMAND_CAPTION);
    }
    /// <override />
    protected override bool IsEnabled()
		{
			// Enablement follows the extension's own Enabled flag directly.
			return Extension.Enabled;
		}
	}
}
