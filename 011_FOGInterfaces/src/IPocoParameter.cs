namespace FOG.Interfaces
{
    /// <summary>
    /// Plain parameter object with an ID by which it is listed and renamed.
    /// </summary>
    public interface IPocoParameter : IPocoParameterBuffer, IDistinguishable, IRenamable
    {
    }
}
