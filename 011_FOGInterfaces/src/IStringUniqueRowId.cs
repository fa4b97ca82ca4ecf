namespace FOG.Interfaces
{
    /// <summary>
    /// Интерфейс строкового уникального объекта.
    /// </summary>
    public interface IStringUniqueRowId : IFogUniqueRowId
    {
        /// <summary>
        /// Идентификатор.
        /// </summary>
        string Id { get; set; }
    }
}
