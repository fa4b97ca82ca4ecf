/*
 * Redeclares the workspace indexer with new, so a lookup by TimeSeriesTypes code returns the typed
 * time series dataset.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7TimeSeriesWorkspace : IFogTableBasedSpecialWorkspace
    {
        new IHe7TimeSeriesDataset this[TimeSeriesTypes typeCode] { get;} 
    }
}
