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
        asValue = 2,

        // Times kept as a day (the interval series of one day), which the time series tell apart.
        day = 3
    }
}
