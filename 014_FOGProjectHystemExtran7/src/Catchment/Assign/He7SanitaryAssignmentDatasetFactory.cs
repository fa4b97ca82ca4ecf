/*
 * Wraps any element it is given in a sanitary catchment assignment dataset, without checking the
 * element's name or type.
 */
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7SanitaryAssignmentDatasetFactory : IHe7SanitaryCatchmentAssignmentDatasetFactory
    {
        public IHe7AssignableDataset CreateDataset(IFogElement sanitaryCatchmentElement)
        {
            return new He7SanitaryCatchmentAssignmentDataset(sanitaryCatchmentElement);
        }
    }
}
