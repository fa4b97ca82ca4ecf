namespace FOG.Interfaces
{
    /// <summary>
    /// Идентификатор строчного объекта, позволяющий найти его по OID, и получить необходимые "простые"
    /// атрибуты без загрзки строчного объекта.
    /// </summary>
    public interface ISimplifiedRowName
    {
        /// <summary>
        /// ObjectID.
        /// </summary>
        int Oid { get; }

        /// <summary>
        /// Уникальный идентификатор объекта, или пустая строка.
        /// </summary>
        string Id { get; }
    }
}
