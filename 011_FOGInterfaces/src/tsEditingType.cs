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

        // Other names the callers use for the same values; the rest are values of their own.
        tseViewOnly = asNone,
        tseAnyEditing = 3,
        day = 4,
        tsEditingTypeStepPattern = 5,
        TDTSeditTable = 6
    }
}
