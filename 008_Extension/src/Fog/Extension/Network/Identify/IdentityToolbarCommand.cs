using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Identify
{
  /// <summary>
  /// Button that docks or shows the identify toolbar. The ProgId spells "Identity", and
  /// registration depends on it as it stands.
  /// </summary>
  [Guid("8BB0A76D-F490-4453-8AAB-E7ABDBB64B5F")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("FOG.Extension.Network.IdentityToolbarCommand")]
  [ComVisible(true)]
  public sealed class IdentityToolbarCommand : FogMxCommand
  {
    public IdentityToolbarCommand(): base()
    {
      this.ButtonType = FogButtonTypes.Toolbar;
      // Ties the button to IdentifyToolbar.PROG_ID in every project type.
      this.SetDockedToolBarProgIDs(FOG.Interfaces.ProjectTypes.Unknown, new String[] { IdentifyToolbar.PROG_ID });
      this.BitmapName = "FOG.Extension.Base.res.InfoToolbarCommand.bmp";
      ResetCategory();
      // Values for caption, tooltip, and message are retrieved from the resource file.
      ResetCaptionMessageTooltip();
      m_commandName = "FOG_Extension_Network_SelectionCommand_IdentityToolbarCommand";
    }

    public override void ResetCaptionMessageTooltip()
    {
      // Values for caption, tooltip, and message are retrieved from the resource file.
      SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, new String[] { FOG.Extension.Properties.Resources.INFO_TOOLBAR_BUTTON_CAPTION });
    }
  }
}
