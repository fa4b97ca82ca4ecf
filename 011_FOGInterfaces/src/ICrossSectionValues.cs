namespace FOG.Interfaces
{
    /// <summary>
    /// The value table (points) of a cross section.
    /// </summary>
    public interface ICrossSectionValues : ITableValues
    {
    }
}
