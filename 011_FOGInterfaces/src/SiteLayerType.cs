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
        Sanitary = 2
    }

}
