using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Customization.LongitudinalProfile
{
    /// <summary>
    /// Properties page of this extension's profile element in the page layout.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("a3257742-bc91-4271-bffd-dd374f171e4a"), ProgId("Fog.HystemExtran.Extension.Customization.LongitudinalProfile.ProfileElementPropertyPage")]
    public sealed class ProfileElementPropertyPage : Fog.Extension.Customization.LongitudinalProfile.ProfileElementPropertyPage
    {
    }
}
