/*
 * Gives the library zoom-to-full-extent command its own COM registration and command name.
 * Everything else, including the click behaviour, comes unchanged from the base class.
 */
namespace Fog.HystemExtran.Extension.Utilities
{
  using System.Runtime.InteropServices;

  using Fog.Extension.Utilities;

  [ComVisible(true)]
  [Guid("d44cf8af-498f-4989-9507-36f70be0ca73")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.Utilities.ZoomFullExtentCommand")]
  public sealed class ZoomFullExtentCommand : global::Fog.Extension.Utilities.ZoomFullExtentCommand
  {
    #region Constructor
    public ZoomFullExtentCommand()
      : base()
    {
      this.CommandName = "Fog_HystemExtran_Extension_Utilities_ZoomFullExtentCommand";
    }
    #endregion
  }
}
