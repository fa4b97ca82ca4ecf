using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogProjectDataImporter
    {
        /// <summary>
        /// Just validates the mdb-workspace before data import process, thows exception if underlaying Personal-GDB workspace isn't suitable for project import.
        /// </summary>
        /// <param name="parameters"></param>
        IFogDatabasePreImportValidationResult PreValidateImport(IFogProjectDataImportParameters parameters, IFogProgressBar progressBar);

        /// <summary>
        /// Imports the data and returns the extent of what was imported.
        /// </summary>
        IEnvelope ImportData(IFogProjectDataImportParameters parameters, IFogProgressBar progressBar);

        void ShowDataTransferDialog();

        /// <summary>
        /// Copies the terrain raster into the project's raster folder.
        /// </summary>
        void ImportTerrainDataset(ESRI.ArcGIS.Geodatabase.IRasterDataset sourceDataset, IFogProgressBar progressBar);

        /// <summary>
        /// Warnings from the last import.
        /// </summary>
        IList<string> Warnings { get;}
    }
}
