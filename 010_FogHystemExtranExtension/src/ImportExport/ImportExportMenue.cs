/*
 * Builds the import/export menu: the data transfer command comes first, then a separate group with
 * the file import, file export and group export commands. Items appear in the order they are
 * added.
 */
using Fog.Extension.Impl;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ImportExport
{
    /// <summary>
    /// This FogMenu contains the commands that transfer data into and out of the project.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("Fog.HystemExtran.Extension.ImportExport.ImportExportMenue")]
    [Guid("e6125340-2056-4865-95be-30e2806a6981")]
    public class ImportExportMenue : FogMenu
    {
        public ImportExportMenue()
        {
            AddItem(typeof(DataTransferCommand));
            // Starts a new group here, so the three file commands are set apart from the data
            // transfer command.
            BeginGroup();
            AddItem(typeof(FogImportFromFileCommand));
            AddItem(typeof(FogExportToFileCommand));
            AddItem(typeof(FOGExportGroupToFileCommand));
        }

        public override string Caption
        {
            get { return FOG.Extension.Properties.Resources.IMPORT_EXPORT_TOOLBAR_CAPTION; }
        }

        public override string Name
        {
            get { return "ImportExportMenue"; }
        }
    }
}
