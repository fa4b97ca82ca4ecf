/*
 * Creates a new He7CatchmentAssignmentDataset for each catchment element passed in and returns it
 * as an IHe7AssignableDataset.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7CatchmentAssignmentDatasetFactory : IHe7CatchmentAssignmentDatasetFactory
    {
        public IHe7AssignableDataset CreateDataset(IFogElement catchmentElement)
        {
            return new He7CatchmentAssignmentDataset(catchmentElement);
        }
    }
}
