/*
 * Defines a COM-visible command that opens the general options dialog modally. The command is
 * enabled only while an extension, a current user and options are all present.
 */
using System;
using Fog.Extension.Impl;

namespace FOG.Extension.ProjectManagement
{
  [System.Runtime.InteropServices.ComVisible(true)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.Guid("60733FC8-F684-44a9-9729-1D8087C5FFB7")]
  [System.Runtime.InteropServices.ProgId("FOG.Extension.ProjectManagement.SettingsCommand")]
  public sealed class SettingsCommand : FogMxCommand
  {
    #region constructor
    public SettingsCommand()
      : base()
    {
      // Names an embedded bitmap by its full manifest resource path.
      this.BitmapName = "FOG.Extension.ProjectManagement.res.SettingsCommand.bmp";
      ResetCategory();
      ResetCaptionMessageTooltip();
      m_commandName = "ProjectManagement_SettingsCommand";
    }
    #endregion

    public override void ResetCaptionMessageTooltip()
    {
      // Passes one caption string rather than an array, unlike the help commands.
      SetCaptionMessageTooltip(FOG.Interfaces.ProjectTypes.Unknown, Properties.Resources.SETTINGS_COMMAND_CAPTION);
    }
    protected override void OnClicked()
    {
      Extension.Options.ShowGeneralDialogAsModal();
    }

    protected override bool IsEnabled()
    {
      // The && evaluation order checks Extension for null first, before ConfigurationManager and
      // Options are dereferenced.
      return Extension != null && Extension.ConfigurationManager.CurrentUser != null && Extension.Options != null;
    }
  }
}
