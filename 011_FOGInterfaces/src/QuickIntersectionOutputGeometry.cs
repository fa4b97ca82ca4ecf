namespace FOG.Interfaces
{
    /// <summary>
    /// Тип возвращаемый при пересечении функций пересечения.
    /// </summary>
    public enum QuickIntersectionOutputGeometry : short
    {
        /// <summary>
        /// Как у первичного класса. 
        /// </summary>
        SameAsInput = 0,
        /// <summary>
        /// Линия
        /// </summary>
        Lines = 1,
        /// <summary>
        /// Точки.
        /// </summary>
        Points = 2
    }
}
