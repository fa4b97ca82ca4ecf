namespace FOG.Interfaces
{
    /// <summary>
    /// Chooses which values are used to fill in the missing ones.
    /// </summary>
    public enum InterpolationMode
    {
        BetweenFirstAndLastValue = 0,
        NotExistingFromExisting = 1,
        NotMeasuredFromMeasured = 2,

        // Other names the callers use for the same modes.
        LineFirstToLast = BetweenFirstAndLastValue,
        ForAll = BetweenFirstAndLastValue,
        ForNullOnly = NotExistingFromExisting,
        Anse = NotExistingFromExisting,
        ForNull = NotMeasuredFromMeasured,
        NotMeasuredValuesFromMeasuredValues = NotMeasuredFromMeasured,
    }
}
