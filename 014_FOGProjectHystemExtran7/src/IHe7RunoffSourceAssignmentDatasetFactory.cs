/*
 * Creates a runoff source assignment dataset for a given element.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RunoffSourceAssignmentDatasetFactory
    {
        IHe7RunoffSourceAssignmentDataset CreateDataset(IFogElement element);      
    }
}
