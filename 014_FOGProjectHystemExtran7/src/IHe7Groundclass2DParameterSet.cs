/*
 * Parameter set exposing the unique-id dataset of 2D ground classes.
 */
namespace FOG.Project.HystemExtran7
{
    using FOG.Interfaces;

    internal interface IHe7Groundclass2DParameterSet : IFogParameterSet
    {
        IFogUniqueIdRowProviderDataset<IHe7Groundclass2D> Dataset { get; }
    }
}
