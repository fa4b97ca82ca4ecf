/*
 * Registers the HystemExtran version of the shared catchment error checking command. Only the COM
 * identity and the command name are set here.
 */
using System.Runtime.InteropServices;

using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;

namespace Fog.HystemExtran.Extension.Catchment
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("818db7b1-9a58-4a44-9ea0-687221d8c3e1")]
    [ProgId("Fog.HystemExtran.Extension.Catchment.CatchmentErrorCheckingCommand")]
    public sealed class CatchmentErrorCheckingCommand : Fog.Extension.Catchment.CatchmentErrorCheckingCommand
    {
        public CatchmentErrorCheckingCommand()
        {
            base.CommandName = "Fog_HystemExtran_Extension_Catchment_CatchmentErrorCheckingCommand";
        }
    }
}
