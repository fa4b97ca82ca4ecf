namespace FOG.Interfaces
{
    /// <summary>
    /// Tells where the value of an object property comes from; the concrete kinds say more.
    /// </summary>
    public interface IPropertyValueSource
    {
    }
}
