/*
 * Builds the longitudinal profile menu from four command types added in a fixed order. One
 * BeginGroup call comes before the layout insertion command and another before the option and
 * section configuration pair.
 */
using Fog.Extension.Impl;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.LongitudinalProfile
{
  [ComVisible(true)]
  [Guid("5b535025-9708-4b45-8e31-b196c3ae2607")]
  [ProgId("Fog.HystemExtran.Extension.LongitudinalProfile.LongitudinalMenue")]
  [ClassInterface(ClassInterfaceType.None)]
  public class LongitudinalMenue : FogMenu
  {
    public LongitudinalMenue()
    {
      AddItem(typeof (LoadProfileManagerCommand));
      BeginGroup();
      AddItem(typeof (InsertProfileToLayoutViewCommand));
      BeginGroup();
      AddItem(typeof (OptionProfileCommand));
      AddItem(typeof (LongitudinalSectionConfigurationCommand));
    }

    public override string Caption => Fog.HystemExtran.Extension.Properties.Resources.LONGITUDINAL_PROFILE_TOOLBAR;

    /// <summary>
    /// Fixed identifier string, unlike the caption, which is read from the extension's resources.
    /// </summary>
    public override string Name => "LongitudinalMenue";
  }
}
