/*
 * Adds a check on a row buffer for a virtual location to the runoff source assignment dataset.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7VirtualRunoffSourceAssignmentDataset : IHe7RunoffSourceAssignmentDataset
    {
        bool HasVirtualLocation(IRowBuffer row);
    }
}
