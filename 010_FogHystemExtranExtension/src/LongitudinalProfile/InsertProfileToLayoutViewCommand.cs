/*
 * COM-registered subclass of the shared insert-profile-to-layout-view command: it keeps every
 * inherited behaviour and only sets the command name this extension registers it under.
 */
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.LongitudinalProfile
{
  [Guid("9918b77d-7d7d-4e1a-90e7-6879bca3498f")]
  [ClassInterface(ClassInterfaceType.None)]
  [ProgId("Fog.HystemExtran.Extension.LongitudinalProfile.InsertProfileToLayoutViewCommand")]
  [ComVisible(true)]
  public sealed class InsertProfileToLayoutViewCommand : Fog.Extension.LongitudinalProfile.InsertProfileToLayoutViewCommand
  {
    public InsertProfileToLayoutViewCommand() => CommandName = "Fog_HystemExtran_Extension_LongitudinalProfile_InsertProfileToLayoutViewCommand";
  }
}
