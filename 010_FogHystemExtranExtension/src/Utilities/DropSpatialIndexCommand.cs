/*
 * Reuses the library OptimizeMapCommand under its own COM identity and command name. A click only
 * calls the base DropSpatialIndex method, and the caption comes from the common resources. Unlike
 * the other commands here, this class is not sealed.
 */
namespace Fog.HystemExtran.Extension.Utilities
{
  using System.Runtime.InteropServices;

  using FOG.Common.Properties;
  using FOG.Interfaces;
  using Fog.Extension.Utilities;

  [ComVisible(true)]
  [Guid("FBB4BC2B-0D72-41A2-B9AF-C642791E145B")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.Utilities.DropSpatialIndexCommand")]
  public class DropSpatialIndexCommand : global::Fog.Extension.Utilities.OptimizeMapCommand
  {
    public DropSpatialIndexCommand()
      : base()
    {
      this.CommandName = "Fog_HystemExtran_Extension_Utilities_DropSpatialIndexCommand";
    }

    #region Overrides of AbstractFogMxCommandItem

    public override void ResetCaptionMessageTooltip()
    {
      this.SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.DELETE_SPATIAL_INDEX);
    }

    protected override void OnClicked()
    {
      this.DropSpatialIndex();
    }
    #endregion
  }
}
