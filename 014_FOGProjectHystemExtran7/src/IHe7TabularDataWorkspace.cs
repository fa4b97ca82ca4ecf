/*
 * Redeclares the workspace indexer with new, so a lookup by TabularDataTypes code returns the
 * typed tabular data dataset.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7TabularDataWorkspace : IFogTableBasedSpecialWorkspace
    {
        new IHe7TabularDataDataset this[TabularDataTypes typeCode] { get; } 
    }
}
