using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Logon
{
    /// <summary>
    /// Registers the shared log-off command under this extension's COM identity.
    /// </summary>
    [ComVisible(true)]
    [Guid("e484c81e-939b-4934-9704-9ca0b9ec668a")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Logon.LogoffCommand")]
    public sealed class LogoffCommand : Fog.Extension.Logon.LogoffCommand
    {
        public LogoffCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Logon_LogoffCommand";
        }
    }
}
