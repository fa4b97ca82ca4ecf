/*
 * Adds a toolbar command that brings up the process manager window held by
 * Fog2DProcessManagerFormProvider.Instance. A hidden window is shown with the application window
 * as its owner. A visible but minimized window is restored to normal size. A visible window that
 * is not minimized is left as it is. Exceptions are reported through the unknown-error message.
 */
namespace Fog.HystemExtran.Flooding2D.Extension.Tools
{
  using System;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;

  using FOG.Common;
  using FOG.Interfaces;
  using FOG.Project.HystemExtran7.FOG2DTools;
  using FOG.Project.HystemExtran7.FOG2DTools.ProcessManagement;
  using Fog.Extension.Impl;
  using Fog.HystemExtran.Extension.Properties;
  using ApplicationContext = FOG.Common.ApplicationContext;

  [ComVisible(true)]
  [Guid("64cee7f2-f82e-4905-befc-a3826723d3b3")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension._2DTools.ProgressManagerCommand")]
  public sealed class ProgressManagerCommand : FogMxCommand
  {
    public ProgressManagerCommand()
      : base()
    {
      this.BitmapName = "Fog.HystemExtran.Extension._2DTools.res.ProcessManager.bmp";
      this.ResetCaptionMessageTooltip();
      this.CommandName = "Fog_HystemExtran_Flooding2D_Extension_Tools_ProgressManagerCommand";
    }

    protected override bool IsDialogOpeningCommand => true;

    public override void ResetCaptionMessageTooltip()
    {
      this.SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.PROCESS_MANAGER_COMMAND);
    }

    protected override void OnClicked()
    {
      try
      {
        ProcessManagerForm form = Fog2DProcessManagerFormProvider.Instance.ProcessManagerWindow;

        ApplicationContext context = new ApplicationContext(this.CurrentProjectStructure.Application);

        if (!form.Visible)
        {
          // Show with an owner window ties the form to the application window, so it stays in
          // front of that window and minimizes along with it.
          Fog2DProcessManagerFormProvider.Instance.ProcessManagerWindow.Show(context.ApplicationWnd);
        }
        else
        {
          // Only the minimized case is handled; a visible window in the normal or maximized state
          // is not changed by this command.
          if (form.WindowState == FormWindowState.Minimized)
          {
            form.WindowState = FormWindowState.Normal;
          }
        }
      }
      catch (Exception exc)
      {
        this.Context.ShowUnknownErrorMessage(exc);
      }
    }
  }
}
