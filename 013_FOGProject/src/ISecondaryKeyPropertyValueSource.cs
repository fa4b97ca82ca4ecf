namespace FOG.Project
{
    /// <summary>
    /// The property's own field keeps the id of the object of another group whose property gives
    /// the value.
    /// </summary>
    public interface ISecondaryKeyPropertyValueSource : ILocalFieldValueSource, IExternalPropertyValueSource
    {
    }
}
