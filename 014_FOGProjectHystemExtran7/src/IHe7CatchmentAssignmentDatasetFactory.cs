/*
 * Single factory method that creates an assignable dataset from a catchment element.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7CatchmentAssignmentDatasetFactory
    {
        IHe7AssignableDataset CreateDataset(IFogElement catchmentElement);
    }
}
