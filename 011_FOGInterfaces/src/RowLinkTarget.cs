namespace FOG.Interfaces
{
    /// <summary>
    /// Тип объекта на который указывает строковый объект.
    /// </summary>
    public enum RowLinkTarget : short
    {
        /// <summary>
        /// Неизвестно.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Колодец.
        /// </summary>
        Manhole = 1,
        
        /// <summary>
        /// Труба.
        /// </summary>
        Pipe = 2,

        /// <summary>
        /// Пересекающая труба.
        /// </summary>
        CrossingPipe = 3,

        None = Unknown,

        Cell = 4,

        DistanceStation = 5,

        Interval = 6,

        Managholes = 7
    }
}
