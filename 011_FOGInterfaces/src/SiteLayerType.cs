namespace FOG.Interfaces
{
    /// <summary>
    /// Тип слоя.
    /// </summary>
    public enum SiteLayerType : int
    {
        /// <summary>
        /// Mixed is 0, so it is the default.
        /// </summary>
        Mixed = 0,
        Storm = 1,
        Sanitary = 2,
        // Point sources: told apart from storm layers wherever layers are sorted.
        Separate = 3,

        // Other names the callers use for the same values.
        None = Mixed,
        Rainfall = Storm,
        Foul = Sanitary
    }

}
