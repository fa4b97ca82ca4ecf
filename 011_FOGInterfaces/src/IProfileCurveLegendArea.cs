using System.Drawing;

namespace FOG.Interfaces
{
    /// <summary>
    /// The legend of the result curves drawn over a longitudinal profile.
    /// </summary>
    public interface IProfileCurveLegendArea : IProfileArea
    {
        /// <summary>
        /// Size the legend needs for its entries.
        /// </summary>
        Size GetRequiredSize(ISimpleDrawer simpleDrawer);
    }
}
