/*
 * Exposes the base extension's network design commands and tools under this extension's own COM
 * identities, each as a sealed subclass with its own Guid and ProgId. Every constructor assigns a
 * CommandName that mirrors the ProgId with dots turned into underscores, which keeps the names
 * distinct per class. Beyond that, the error-checking and missing-manhole commands report that
 * they open a dialog. The error-checking command also sets its caption, message and tooltip from a
 * resource string.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.esriSystem;
using Fog.Extension.Impl;
using Fog.Extension.Network;
using Fog.HystemExtran.Extension.Properties;
using FOG;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project;

namespace Fog.HystemExtran.Extension.Network.Design
{
    // ###### NetworkErrorCheckingCommand ######
    // ->FogNETWork

    [ComVisible(true)]
    [Guid("5447c05a-0088-4bc5-a036-6a3bbd649ba5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Design.NetworkErrorCheckingCommand")]
    public sealed class NetworkErrorCheckingCommand : Fog.Extension.Network.Design.NetworkErrorCheckingCommand
    {
        public NetworkErrorCheckingCommand()
        {
            // Follows the pattern used by every constructor in this file: the ProgId with each dot
            // replaced by an underscore.
            CommandName = "Fog_HystemExtran_Extension_Network_Design_NetworkErrorCheckingCommand";
        }

        /// <summary>
        /// Overridden to return a constant true; how a dialog-opening command is treated is decided
        /// by the base command.
        /// </summary>
        protected override bool IsDialogOpeningCommand
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Caption, message and tooltip all come from the single ERROR_CHECKING_COMMAND resource,
        /// paired with ProjectTypes.Unknown.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.ERROR_CHECKING_COMMAND);
        }
    }


    // ###### NewPipeNetworkTool #######

    // ->FogNetwork

    [ComVisible(true)]
    [Guid("a1047644-216c-40bf-8bba-9818dad0974a")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Design.NewPipeNetworkTool")]
    public sealed class NewPipeNetworkTool : Fog.Extension.Network.Design.NewPipeNetworkTool
    {
        /// <summary>
        /// Only the command name differs from the base tool; all other behaviour is inherited
        /// unchanged.
        /// </summary>
        public NewPipeNetworkTool()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Design_NewPipeNetworkTool";
        }
    }

    // ###### NewManholesTool #######

    // ->FogNetwork

    [ComVisible(true)]
    [Guid("eec71814-de32-45cd-a561-811fe4324e1f")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Design.NewManholesTool")]
    public sealed class NewManholesTool : Fog.Extension.Network.Design.NewManholesTool
    {
        /// <summary>
        /// Same pattern as the other constructors, written on a single line.
        /// </summary>
        public NewManholesTool() { CommandName = "Fog_HystemExtran_Extension_Network_Design_NewManholesTool"; }
    }

    // ###### NewManholesAtDistanceTool #######

    // ->FogNetwork

    [ComVisible(true)]
    [Guid("1fc8aad3-67e0-4456-8791-72638ec1fb8b")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Design.NewManholesAtDistanceTool")]
    public sealed class NewManholesAtDistanceTool : Fog.Extension.Network.Design.NewManholesAtDistanceTool
    {
        /// <summary>
        /// Sets only the name; the behaviour comes from the base tool.
        /// </summary>
        public NewManholesAtDistanceTool()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Design_NewManholesAtDistanceTool";
        }
    }

    // ###### MoveFeaturesTool #######

    // ->FogNetwork

    [ComVisible(true)]
    [Guid("e8e58db2-d1cf-44d4-b535-f7b7e4e65c57")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Design.MoveFeaturesTool")]
    public sealed class MoveFeaturesTool : Fog.Extension.Network.Design.MoveFeaturesTool
    {
        /// <summary>
        /// Sets only the name; the behaviour comes from the base tool.
        /// </summary>
        public MoveFeaturesTool()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Design_MoveFeaturesTool";
        }
    }
    // ###### DeletePipeNetworkCommand #######
    // ->FogNETWork

    [ComVisible(true)]
    [Guid("cea95eb9-9e50-49f3-9ac6-150be674acc8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Design.DeletePipeNetworkCommand")]
    public sealed class DeletePipeNetworkCommand : Fog.Extension.Network.Design.DeletePipeNetworkCommand
    {
        /// <summary>
        /// Sets only the name; the behaviour comes from the base command.
        /// </summary>
        public DeletePipeNetworkCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Design_DeletePipeNetworkCommand";
        }
    }

    // ###### CreateMissingManholesCommand #######
    // ->FogNETWork

    [ComVisible(true)]
    [Guid("32530a14-5163-48df-92ae-e4890c7e67d7")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Network.Design.CreateMissingManholesCommand")]
    public sealed class CreateMissingManholesCommand : Fog.Extension.Network.Design.CreateMissingManholesCommand
    {
        public CreateMissingManholesCommand()
        {
            CommandName = "Fog_HystemExtran_Extension_Network_Design_CreateMissingManholesCommand";
        }

        /// <summary>
        /// Like NetworkErrorCheckingCommand, this command is marked as dialog-opening with a
        /// constant true.
        /// </summary>
        protected override bool IsDialogOpeningCommand
        {
            get
            {
                return true;
            }
        }
    }
}
