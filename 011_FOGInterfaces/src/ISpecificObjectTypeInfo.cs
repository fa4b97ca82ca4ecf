namespace FOG.Interfaces
{
    /// <summary>
    /// A name and a short numeric ID for one specific object type.
    /// </summary>
    public interface ISpecificObjectTypeInfo
    {
        /// <summary>
        /// Имя объекта.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// A short ID, so its values must fit in 16 bits.
        /// </summary>
        short ID { get; }
    }
}
