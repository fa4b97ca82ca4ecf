/*
 * String keys that name the profile curves and table rows. A setting and a values provider find
 * the same row through the same key, so changing a value here changes which data that setting
 * receives.
 */
namespace FOG.GraphControls
{
    /// <summary>
    /// Имена кривых и строк таблицы продольного профиля; по ним настройки и поставщики значений находят друг друга.
    /// </summary>
    public static class LongitudinalProfileConstants
    {
        public const string ManholeID = "ManholeID";
        public const string ManholeTop = "ManholeTop";
        public const string ManholeBottom = "ManholeBottom";
        public const string PipeID = "PipeID";
        public const string PipeDimension = "PipeDimension";
        public const string PipeLength = "PipeLength";
        public const string PipeSlope = "PipeSlope";
        public const string PipeRoughness = "PipeRoughness";
        public const string PipeLevels = "PipeLevels";
        public const string AccumulatedLengthAtManhole = "AccumulatedLengthAtManhole";

        /// <summary>
        /// Результаты расчета HystemExtran.
        /// </summary>
        public static class HE
        {
            /// <summary>
            /// Result keys carry the HE. prefix, which keeps them apart from the network keys above
            /// even where the rest of the name is the same.
            /// </summary>
            public const string MaxWaterLevel = "HE.MaxWaterLevel";
            public const string DryWaterLevel = "HE.DryWaterLevel";
            public const string MaxFlow = "HE.MaxFlow";
            public const string MaxVelocity = "HE.MaxVelocity";
            public const string DryWeatherFlow = "HE.DryWeatherFlow";
            public const string DryWeatherVelocity = "HE.DryWeatherVelocity";
            public const string HupDry = "HE.HupDry";
            public const string HdownDry = "HE.HdownDry";
            public const string HupMax = "HE.HupMax";
            public const string HdownMax = "HE.HdownMax";
            public const string HupMaxAboveBottom = "HE.HupMaxAboveBottom";
            public const string HdownMaxAboveBottom = "HE.HdownMaxAboveBottom";
            public const string HupMaxBelowSurface = "HE.HupMaxBelowSurface";
            public const string HdownMaxBelowSurface = "HE.HdownMaxBelowSurface";
            public const string QDesign = "HE.QDesign";
            public const string VDesign = "HE.VDesign";
            public const string AverageDepthBelowSurface = "HE.AverageDepthBelowSurface";
        }
    }
}
