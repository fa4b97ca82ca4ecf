/*
 * Builds the staging geodatabase for a CAD import. It sizes the progress bar by counting rows in
 * every table the source workspace lists for the CAD file, then creates a TemporalCadGeodatabase
 * from the CAD path and wraps it in a content object. ProgressBar must be set before
 * ConstructGeodatabaseContent runs, because both steps use it.
 */
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Cad
{
    class CadContentConstructor
    {
        public IHeTemporalCadGeodatabaseContent ConstructGeodatabaseContent(string cadPath, IFogProjectDataImportDataSource cadWorkspace)
        {
            ProgressBar.Update(Resources.MESSAGE_CREATING_STAGING_GEODATABASE_PROGRESS, EstimateIterationsForStagingCreating(cadPath, cadWorkspace));
            var cadGeodatabase = new TemporalCadGeodatabase();
            cadGeodatabase.Create(cadPath, ProgressBar);
            return new HeTemporalCadGeodatabaseContent { CadGeodatabase = cadGeodatabase };
        }

        private int EstimateIterationsForStagingCreating(string cadPath, IFogProjectDataImportDataSource cadWorkspace)
        {
            ProgressBar.Message = FOG.Common.Properties.Resources.MESSAGE_PREPARING;

            // Tables are looked up by file name alone, not by the full path.
            var filename = Path.GetFileName(cadPath);


            var cadTables = cadWorkspace.GetDatasetsTables(filename);
            var estimateIterationsCount = 0;

            // A null table set leaves the estimate at zero instead of failing; e.g. two tables of
            // 40 and 60 rows give 100.
            if (cadTables != null)
                estimateIterationsCount += cadTables.Sum(item => GdbUtils.GetRowCount(item.Value));
            return estimateIterationsCount;
        }

        public IFogProgressBar ProgressBar { get; set; }
    }
}
