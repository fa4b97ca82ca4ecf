namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    /// <summary>
    /// The calculation method.
    /// </summary>
    public enum ERainseriesCalculationMethod : int
    {
        /// <summary>
        /// The simple fog 82 calculation method.
        /// </summary>
        SimpleFog82 = 0,

        /// <summary>
        /// The simple calculation method.
        /// </summary>
        Simple = 1,

        /// <summary>
        /// The full intersection calculation method.
        /// </summary>
        FullIntersection = 2,
    };

    /// <summary>
    /// Enumeates available scenarios.
    /// </summary>
    public enum EScenario : short
    {
        /// <summary>
        /// Static scenario for unverschlammt-selten.
        /// </summary>
        UnverschlaemmtSelten,

        /// <summary>
        /// Static scenario for unverschlammt-aussergewoehnlich.
        /// </summary>
        UnverschlaemmtAussergewoehnlich,

        /// <summary>
        /// Static scenario for verschlammt-selten.
        /// </summary>
        VerschlaemmtSelten,

        /// <summary>
        /// Static scenario for verschlammt-aussergewoehnlich.
        /// </summary>
        VerschlaemmtAussergewoehnlich,

        /// <summary>
        /// Static scenario for verschlammt-extrem.
        /// </summary>
        VerschlaemmtExtrem,

        // Other names the callers use for the same scenarios.
        ExtendedUVselected = UnverschlaemmtSelten,
        ExtendedUVrest = UnverschlaemmtAussergewoehnlich,
        ExtendedVselected = VerschlaemmtSelten,
        ExtendedVrest = VerschlaemmtAussergewoehnlich,
        ExtendedVextended = VerschlaemmtExtrem,
        EreignisSeltenNichtVerschlammt = UnverschlaemmtSelten,
        EreignisAussergewoehnlichNichtVerschlammt = UnverschlaemmtAussergewoehnlich,
        EreignisSeltenVerschlammt = VerschlaemmtSelten,
        EreignisAussergewoehnlichVerschlammt = VerschlaemmtAussergewoehnlich,
        VolumenbildungVersagen = VerschlaemmtExtrem,
    }
}
