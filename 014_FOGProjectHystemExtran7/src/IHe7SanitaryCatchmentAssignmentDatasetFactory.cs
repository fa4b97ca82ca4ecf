/*
 * Creates an assignable dataset from a sanitary catchment element. It returns the base
 * IHe7AssignableDataset rather than a runoff source dataset.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SanitaryCatchmentAssignmentDatasetFactory
    {
        IHe7AssignableDataset CreateDataset(IFogElement sanitaryCatchmentElement);
    }
}
