/*
 * Defines a COM-visible command that opens the license dialog. It is marked always active and
 * always reports itself enabled, and it skips the base demo-mode check when demo use is forbidden.
 * Errors are caught at two levels: failures from the dialog become warning messages, and anything
 * escaping that is written to the trace output.
 */
using System;
using System.Diagnostics;

using FOG.Interfaces;
using Fog.Extension.Impl;

namespace FOG.Extension.ProjectManagement
{
  /// <summary>
  /// Command that shows the license dialog.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.Guid("D62E0516-7ADF-473b-8233-55866994EC3F")]
  [System.Runtime.InteropServices.ComVisible(true)]
  [System.Runtime.InteropServices.ProgId("FOG.Extension.ProjectManagement.LicenseCommand")]
  public class LicenseCommand : FogBaseMxCommandItem
  {
    public LicenseCommand()
    {
      // Names an embedded bitmap by its full manifest resource path.
      this.BitmapName = "FOG.Extension.ProjectManagement.res.LicenseCommand.bmp";
      ResetCategory();
      ResetCaptionMessageTooltip();
      m_commandName = "ProjectManagement_LicenseCommand";
      // Set after the caption and name so that the command is flagged to stay active.
      AlwaysActive = true;
    }
    /// <override />
    public override void ResetCaptionMessageTooltip()
    {
      SetCaptionMessageTooltip(Interfaces.ProjectTypes.Unknown, new string[] { FOG.Extension.Properties.Resources.LICENSE_COMMAND });
    }
    /// <summary>
    /// Returns early on Forbidden, so that value never reaches the base validation; every other
    /// value is passed to the base.
    /// </summary>
    protected override void ValidateDemoMode(FOG.Interfaces.DemoModeUsage demoMode)
    {
      if (demoMode == FOG.Interfaces.DemoModeUsage.Forbidden)
        return;
      base.ValidateDemoMode(demoMode);
    }

    /// <override />
    public override sealed void OnClick()
    {
      // OnClick is sealed so that this outer catch always wraps OnClicked, including any exception
      // thrown by the warning display itself.
      try
      {
        OnClicked();
      }
      catch(Exception e)
      {
        Trace.WriteLine(e.ToString());
      }
    }
    /// <override />
    protected override void OnClicked()
    {
      try
      {
        Extension.License.ShowLicenseDialog();
      }
      catch(Exception e)
      {
        // Only the exception message is shown to the user; the stack trace is not.
        Context.ShowWarningMessage(e.Message);
      }
    }
    /// <override />
    protected override bool IsEnabled()
    {
      return true;
    }
  }
}
