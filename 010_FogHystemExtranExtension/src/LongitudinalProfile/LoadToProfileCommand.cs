/*
 * COM-registered subclass of the shared load-to-profile command; apart from its GUID and ProgId it
 * differs only in the command name its constructor sets.
 */
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.LongitudinalProfile
{
  [ProgId("Fog.HystemExtran.Extension.LongitudinalProfile.LoadToProfileCommand")]
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("f727ea12-56f0-4075-9a44-b4138514cfa2")]
  [ComVisible(true)]
  public sealed class LoadToProfileCommand : Fog.Extension.LongitudinalProfile.LoadToProfileCommand
  {
    public LoadToProfileCommand() => CommandName = "Fog_HystemExtran_Extension_LongitudinalProfile_LoadToProfileCommand";
  }
}
