using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.LongitudinalProfile
{
  /// <summary>
  /// Registers the shared profile options command under this extension's COM identity.
  /// </summary>
  [ProgId("Fog.HystemExtran.Extension.LongitudinalProfile.OptionProfileCommand")]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("b2ebf719-0fc4-4a67-a545-edc27b8bc4e5")]
  [ComVisible(true)]
  public sealed class OptionProfileCommand : Fog.Extension.LongitudinalProfile.OptionProfileCommand
  {
    /// <summary>
    /// The command name must differ from the one the base command registers.
    /// </summary>
    public OptionProfileCommand() => CommandName = "Fog_HystemExtran_Extension_LongitudinalProfile_OptionProfileCommand";
  }
}
