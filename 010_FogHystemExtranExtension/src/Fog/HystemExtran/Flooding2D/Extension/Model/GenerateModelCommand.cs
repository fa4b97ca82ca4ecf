/*
 * Adds a toolbar command that opens the project's parameter set manager, filtered to model
 * generator parameters and shown against the application window. Any exception raised on that path
 * is reported through the shared unknown-error message instead of escaping the click handler.
 */
namespace Fog.HystemExtran.Flooding2D.Extension.Model
{
  using System;
  using System.Runtime.InteropServices;

  using FOG.Common;
  using FOG.Interfaces;
  using FOG.Project.Structure;
  using Fog.Extension.Impl;
  using Fog.HystemExtran.Extension.Properties;

  [ComVisible(true)]
  [Guid("47f768d2-a88c-443a-96e6-ec5e5ef7182f")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension._2DModel.GenerateModelCommand")]
  public sealed class GenerateModelCommand : FogMxCommand
  {
    public GenerateModelCommand()
      : base()
    {
      this.BitmapName = "Fog.HystemExtran.Extension._2DModel.res.GenerateModel.bmp";
      this.ResetCaptionMessageTooltip();
      this.CommandName = "Fog_HystemExtran_Flooding2D_Extension_Model_GenerateModelCommand";
    }

    protected override bool IsDialogOpeningCommand => true;

    public override void ResetCaptionMessageTooltip()
    {
      // The caption, message and tooltip all come from one resource string, registered under
      // ProjectTypes.Unknown.
      this.SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.GENERATE_MODEL_COMMAND);
    }

    protected override void OnClicked()
    {
      try
      {
        IFogStructure structure = this.CurrentProject.Structure;
        ApplicationContext context = new ApplicationContext(structure.Application);

        FogItemEditorFilter filter = new FogItemEditorFilter();
        // The filter carries a fixed element name and an explicit null Id, so it picks out no
        // single set by id.
        filter.ElementName = "ModelGeneratorParameters";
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
