namespace FOG.Interfaces
{
    /// <summary>
    /// The value table of a special object, with points of one kind.
    /// </summary>
    public interface IFogSpecialTableValues<T> : ITableValues<T> where T : IFogSpecialTablePoint
    {
    }
}
