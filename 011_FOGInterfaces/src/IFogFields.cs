namespace FOG.Interfaces
{
    /// <summary>
    /// The fields of one element, looked up by their FOG name or by their index in the table.
    /// </summary>
    public interface IFogFields : IDbSetFields<IFogField>
    {
    }
}
