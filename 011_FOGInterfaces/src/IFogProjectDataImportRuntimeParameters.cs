using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Parameters influencing inner processing of data transfer specified by user interactively (in standard FOG import GUI)
    /// </summary>
    public interface IFogProjectDataImportRuntimeParameters
    {
        /// <summary>
        /// How the data is transferred.
        /// </summary>
        ImportDataTransferMode TransferMode { get; set;}

        /// <summary>
        /// Import info for each table, keyed by name.
        /// </summary>
        Dictionary<string, IFogProjectTableImportInfo> Associations { get; set;}

        IFogImportOptions AdditionalOptions { get; set; }
    }
}
