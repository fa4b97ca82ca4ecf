using FOG.Interfaces.Settings;

namespace FOG.Interfaces
{
    /// <summary>
    /// Interface of the profile legend area
    /// </summary>
    public interface IProfileLegendArea : IProfileArea, IHorizontalArea
    {
        /// <summary>
        /// Settings specific to the legend area.
        /// </summary>
        IProfileLegendAreaSetting Settings { get; }
    }
}
