/*
 * Adds a toolbar-type command that docks the longitudinal profile toolbar by ProgID. Its enabled
 * state follows only the extension's Enabled flag.
 */
using FOG.Common;
using FOG.Extension.Properties;
using FOG.GraphControls;
using FOG.Interfaces;
using Project = FOG.Extension.Properties.Resources;
using System.Runtime.InteropServices;
using Fog.Extension.Impl;

namespace FOG.Extension.LongitudinalProfile
{
	/// <summary>
	/// Summary description for LongitudinalProfileToolbarCommand.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("FOG.Extension.LongitudinalProfile.LongitudinalProfileToolbarCommand")]
	[Guid("B706C22B-2AAD-4250-AF09-CEECBE8AAE36")]
	[ComVisible(true)]
	public class LongitudinalProfileToolbarCommand : FogMxCommand
	{
		public LongitudinalProfileToolbarCommand()
		{
			// As a toolbar button it shows or hides the docked toolbar and has no click action of
			// its own.
			ButtonType = FogButtonTypes.Toolbar;
			// The ProgID is a literal here, so it must match the ProgId declared on the toolbar
			// class.
			SetDockedToolBarProgIDs(ProjectTypes.Unknown, new[] { "FOG.Extension.LongitudinalProfile.LongitudinalToolbar" });
            // The class is not sealed, so GetType().Name yields a subclass's own name and that
            // subclass would need a bitmap with a matching name.
            BitmapName = $"FOG.Extension.LongitudinalProfile.res.{GetType().Name}.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOG_Extension_LongitudinalProfile_LongitudinalProfileToolbarCommand";
		}

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { Resources.LP_TOOLBAR_COMMAND_CAPTION });
        }

        protected override bool IsEnabled()
		{
			// Skips base.IsEnabled(), so the button is available whenever the extension is
			// enabled, whatever base checks say.
			return Extension.Enabled;
		}
	}
}
