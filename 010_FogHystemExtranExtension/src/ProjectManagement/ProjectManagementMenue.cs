/*
 * Builds the project management menu in the constructor. Logon commands, project commands, map and
 * settings commands, and license and example data commands each form a block separated by
 * BeginGroup. The import command is appended only when it reports itself available.
 */
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.ImportExport;
using Fog.HystemExtran.Extension.Logon;
using Fog.HystemExtran.Extension.Properties;
using Fog.HystemExtran.Extension.Utilities;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ProjectManagement
{
    /// <summary>
    /// This FogMenu contains all commands for project management
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ProjectManagement.ProjectManagementMenue")]
    [Guid("e6af6a98-4345-4bfd-bdea-b7cab3635878")]
    public class ProjectManagementMenue : FogMenu {
        public ProjectManagementMenue() {
            AddItem(typeof(LogonCommand));
            AddItem(typeof(LogoffCommand));
            // Each BeginGroup starts a separated group for the items added after it.
            BeginGroup();
            AddItem(typeof(NewProjectCommand));
            AddItem(typeof(OpenProjectCommand));
            AddItem(typeof(EditProjectCommand));
            AddItem(typeof(CutProjectCommand));
            BeginGroup();
            AddItem(typeof(OptimizeMapCommand));
            AddItem(typeof(SettingsCommand));
            BeginGroup();
            AddItem(typeof(LicenseCommand));
            AddItem(typeof(ResetExampleDataCommand));
            BeginGroup();
            // Availability is read only while the constructor runs; when false, the command is
            // simply left out of the menu.
            if(FogImportFromMapinfoAllazoCommand.IsAvailable) {
                AddItem(typeof(FogImportFromMapinfoAllazoCommand));
            }
        }

        public override string Caption {
            get { return Resources.PROJECT_MANAGEMENT_TOOLBAR; }
        }

        public override string Name {
            // Fixed identifier, independent of the caption taken from resources.
            get { return "ProjectManagmentMenue"; }
        }
    }
}
