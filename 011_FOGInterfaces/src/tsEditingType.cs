namespace FOG.Interfaces
{
    /// <summary>
    /// Отражает изменение формата времени.
    /// </summary>
    public enum tsEditingType : short
    {
        /// <summary>
        /// asNone is 0, the default.
        /// </summary>
        asNone = 0,
        asCoefficient = 1,
        asValue = 2
    }
}
