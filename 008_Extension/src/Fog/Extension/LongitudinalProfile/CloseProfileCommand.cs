/*
 * Adds a command that closes the longitudinal profile window through the extension's
 * ProfileManager. IsEnabled allows the button only while the profile editor's dockable window
 * exists and is visible. OnClicked turns any failure into an error box.
 */
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using Project = FOG.Extension.Properties.Resources;
using AppRes = FOG.Common.Properties.Resources;
using ESRI.ArcGIS.ArcMapUI;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fog.Extension.Impl;

namespace FOG.Extension.LongitudinalProfile
{
	/// <summary>
	/// Summary description for CloseProfileCommand.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("FOG.Extension.LongitudinalProfile.CloseProfileCommand")]
	[Guid("3E92F5D9-BABF-4601-951C-34D701C93484")]
	[ComVisible(true)]
	public sealed class CloseProfileCommand : FogMxCommand
	{
		public CloseProfileCommand()
		{
			// A simple push button, so a click runs OnClicked.
			ButtonType = FogButtonTypes.Simple;
			BitmapName = "FOG.Extension.LongitudinalProfile.res.CloseProfile.bmp";
			ResetCategory();
			ResetCaptionMessageTooltip();
			m_commandName = "LongitudinalProfile_CloseProfileCommand";
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { Resources.CLOSE_PROFILE_COMMAND });
		}

		protected override void OnClicked()
		{
			try
			{
				// ProfileManager does the closing itself; this command only triggers it.
				Extension.ProfileManager.CloseProfileWindow();
			}
			catch (Exception)
			{
                // Every exception type gets the same fixed error text and caption, and the
                // exception's own details are not shown.
                Context.ShowMessage(AppRes.ERROR_CANT_CLOSE_LP_WINDOW, AppRes.ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
				
			}
		}

		protected override bool IsEnabled()
		{
			// Enabled only while the profile editor dockable window exists and is visible;
			// ProfileManager is checked for null before it is used in OnClicked.
			return (base.IsEnabled() && Extension.ProfileManager != null && CurrentProject.Structure.LongitudinalSections.EditorDockableWindow != null &&
				CurrentProject.Structure.LongitudinalSections.EditorDockableWindow.IsVisible());
		}
	}
}
