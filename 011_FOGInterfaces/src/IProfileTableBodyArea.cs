namespace FOG.Interfaces
{
    /// <summary>
    /// The table under a longitudinal profile that holds the attribute values.
    /// </summary>
    public interface IProfileTableBodyArea : IProfileTableArea
    {
    }
}
