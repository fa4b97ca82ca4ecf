/*
 * Registers the HystemExtran version of the shared create-connection-points command. Only the COM
 * identity and the command name are set here.
 */
using System;
using System.Runtime.InteropServices;

using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;

using FOG.Common;
using FOG.Interfaces;

namespace Fog.HystemExtran.Extension.Catchment
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0a523933-509e-43ee-9153-d0da462db603")]
    [ProgId("Fog.HystemExtran.Extension.Catchment.CreateConnectionPointsCommand")]
    public sealed class CreateConnectionPointsCommand : Fog.Extension.Catchment.CreateConnectionPointsCommand
    {
        public CreateConnectionPointsCommand()
        {
            base.CommandName = "Fog_HystemExtran_Extension_Catchment_CreateConnectionPointsCommand";
        }
    }
}
