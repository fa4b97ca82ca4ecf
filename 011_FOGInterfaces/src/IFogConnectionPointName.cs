namespace FOG.Interfaces
{
    /// <summary>
    /// Names one connection point by its ID and dataset.
    /// </summary>
    public interface IFogConnectionPointName : IFogDatasetRowName
    {
    }
}
