/*
 * Extends the catchment model with creating a runoff source dataset from a site element and with
 * two read-only dataset factories.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7CatchmentModel : IFogCatchmentModel
    {
        IHe7AssignableDataset CreateRunoffSourceDataset(IFogElement siteElement);

        IHe7CatchmentAssignmentDatasetFactory CatchmentAssignmentDatasetFactory { get; }
        IHe7RunoffSourceAssignmentDatasetFactory RunoffSourceAssignmentDatasetFactory { get; }
    }
}
