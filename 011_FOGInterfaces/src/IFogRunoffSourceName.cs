namespace FOG.Interfaces
{
    /// <summary>
    /// Names one runoff source (an area or a point flow) by its ID and dataset.
    /// </summary>
    public interface IFogRunoffSourceName : IFogDatasetRowName
    {
    }
}
