namespace FOG.Interfaces
{
    /// <summary>
    /// Holds the name of the external table that fields are associated with.
    /// </summary>
    public interface ITableFieldAssociations
    {
        /// <summary>
        /// Имя внешней таблицы.
        /// </summary>
        string ExternalTableName { get; }
    }
}
