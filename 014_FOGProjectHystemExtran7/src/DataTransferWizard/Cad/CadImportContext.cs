/*
 * Bundles the options, source workspace, source tables, transfer mode and cache that the CAD
 * import passes around as one object.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.DataTransfer;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Cad
{
    class CadImportContext
    {
        public IFogImportOptions ImportOptions { get; set; }
        public IFogProjectDataImportDataSource SourceWorkspace { get; set; }
        public IDictionary<string, IFogProjectTableImportInfo> SourceTables { get; set; }
        /// <summary>
        /// A live view over SourceTables, so reading it while SourceTables is null throws.
        /// </summary>
        public IEnumerable<IFogProjectTableImportInfo> ImportInfos { get{ return SourceTables.Values;} }
        public ImportDataTransferMode TransferMode { get; set; }
        public SmartImporterCache Cache { get; set; }
    }
}
