/*
 * Wraps the library OptimizeMapCommand under its own COM identity, command name and caption. A
 * click calls the base OptimizeMap with the fixed arguments false, true, false. The class name
 * matches the base class name, so the base is referred to by its global::-qualified name.
 */
namespace Fog.HystemExtran.Extension.Utilities
{
  using System.Runtime.InteropServices;

  using FOG.Interfaces;
  using FOG.Project.Structure;
  using Fog.Extension.Utilities;
  using Fog.HystemExtran.Extension.Properties;

  [ComVisible(true)]
  [Guid("d448e0c8-c9b9-45ad-81b5-c8a8bc1b1a61")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.Utilities.OptimizeMapCommand")]
  public sealed class OptimizeMapCommand : global::Fog.Extension.Utilities.OptimizeMapCommand
  {
    public OptimizeMapCommand()
      : base()
    {
      this.CommandName = "Fog_HystemExtran_Extension_Utilities_OptimizeMapCommand";
    }

    #region Overrides of AbstractFogMxCommandItem

    public override void ResetCaptionMessageTooltip()
    {
      this.SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.RECALCULATE_SPATIAL_INDEX);
    }

    protected override void OnClicked()
    {
      this.OptimizeMap(false, true, false);
    }
    #endregion
  }
}
