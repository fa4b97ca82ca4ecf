using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Logon
{
    /// <summary>
    /// Registers the shared log-on command under this extension's COM identity.
    /// </summary>
    [ComVisible(true)]
    [Guid("99b6173f-fbf0-4af0-a3af-835d1905408d")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Logon.LogonCommand")]
    public sealed class LogonCommand : Fog.Extension.Logon.LogonCommand
    {
        public LogonCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Logon_LogonCommand";
        }
    }
}
