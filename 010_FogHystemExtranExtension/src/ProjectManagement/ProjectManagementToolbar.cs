/*
 * Assembles the project management toolbar by adding items in order. Three menus come first. They
 * are followed by individual commands for error checking, simulation parameters, measurement data,
 * session handling, closing windows and zooming to full extent.
 */
using Fog.Extension.Base;
using Fog.HystemExtran.Extension.Base;
using Fog.HystemExtran.Extension.ImportExport;
using Fog.HystemExtran.Extension.Network.Design;
using Fog.HystemExtran.Extension.Parameters;
using Fog.HystemExtran.Extension.Properties;
using Fog.HystemExtran.Extension.Simulation;
using Fog.HystemExtran.Extension.Utilities;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ProjectManagement
{
    /// <summary>
    /// This FogApplicationToolbar contains all commands, that are related to project management
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.ProjectManagementToolbar")]
    [Guid("60f7e1ec-30ca-4624-872a-0a7c435866d9")]
    public sealed class ProjectManagementToolbar : FogApplicationToolbar {
        public ProjectManagementToolbar()
        {
            // AddItem takes both menu types and command types; the order of these calls is the
            // order in which items are added.
            AddItem(typeof(ProjectManagementMenue));
            AddItem(typeof(ImportExportMenue));
            AddItem(typeof(He7AssistantsMenue));
            AddItem(typeof(NetworkErrorCheckingCommand));
            AddItem(typeof(SimulationParametersCommand));
            // The measurement data command is placed directly on the toolbar, not in the
            // assistants menu added above.
            AddItem(typeof(He7MeasurementDataCommand));
            // Fully qualified so the type from Fog.HystemExtran.Extension.Base is used, even
            // though Fog.Extension.Base is imported as well.
            AddItem(typeof(Fog.HystemExtran.Extension.Base.EditSessionCommand));
            AddItem(typeof(SaveSessionCommand));
            AddItem(typeof(CloseAllWindowsCommand));
            AddItem(typeof(ZoomFullExtentCommand));
       }

        public override string Caption {
            // The resource caption is passed through MakeFullToolbarCaption instead of being
            // returned as is.
            get { return MakeFullToolbarCaption(Resources.PROJECT_MANAGEMENT_TOOLBAR); }
        }

        public override string Name {
            get { return "ProjectManagementToolbar"; }
        }
    }
}
