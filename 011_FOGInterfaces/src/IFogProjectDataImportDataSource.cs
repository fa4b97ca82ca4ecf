/*
 * Import data source: a workspace type and a named dataset's tables keyed by string.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    public interface IFogProjectDataImportDataSource
    {
        ImportWorkspaceType WorkspaceType { get;}

        IDictionary<string, ITable> GetDatasetsTables(string datasetName);
    }
}
