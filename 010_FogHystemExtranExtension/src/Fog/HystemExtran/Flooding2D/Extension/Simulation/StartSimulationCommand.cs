/*
 * Adds a toolbar command that opens the project's parameter set manager, filtered to 2D simulation
 * parameters and shown against the application window. It follows the same steps as the model
 * generation command and differs only in the element name, the bitmap and the caption. Exceptions
 * are caught and shown through the unknown-error message.
 */
namespace Fog.HystemExtran.Flooding2D.Extension.Simulation
{
  using System;
  using System.Runtime.InteropServices;

  using FOG.Common;
  using FOG.Interfaces;
  using FOG.Project.Structure;
  using Fog.Extension.Impl;
  using Fog.HystemExtran.Extension.Properties;

  [ComVisible(true)]
  [Guid("8195777e-da69-490c-bf15-18920243ba9a")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension._2DSimulation.StartSimulationCommand")]
  public sealed class StartSimulationCommand : FogMxCommand
  {
    public StartSimulationCommand()
      : base()
    {
      this.BitmapName = "Fog.HystemExtran.Extension._2DSimulation.res.SimulationStartCommand.bmp";
      this.ResetCaptionMessageTooltip();
      this.CommandName = "Fog_HystemExtran_Flooding2D_Extension_Simulation_StartSimulationCommand";
    }

    protected override bool IsDialogOpeningCommand => true;

    public override void ResetCaptionMessageTooltip()
    {
      this.SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.START_SIMULATION_COMMAND);
    }

    protected override void OnClicked()
    {
      try
      {
        IFogStructure structure = this.CurrentProject.Structure;
        // The context wraps the structure's application and supplies the application window that
        // is passed to Show below.
        ApplicationContext context = new ApplicationContext(structure.Application);

        FogItemEditorFilter filter = new FogItemEditorFilter();
        filter.ElementName = "Simulation2DParameters";
        filter.Id = null;

        structure.ParameterSetManager.Show(context.ApplicationWnd, filter);
      }
      catch (Exception exc)
      {
        this.Context.ShowUnknownErrorMessage(exc);
      }
    }
  }
}
