using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// An <see cref="IHeCrossSectionAreaCalculator"/> calculates the cross-sectional area of a pipes or channels based on the cross-sectional parameters of the links.
    /// </summary>
    public interface IHeCrossSectionAreaCalculator
    {
        /// <summary>
        /// Returns the cross-sectional area for the pipe or channel represented by the row buffer.
        /// <para/>
        /// If no valid values are present on the cross-sectional parameters on the pipe or channel,
        /// <see langword="null"/> is returned.
        /// </summary>
        /// <param name="pipeBuffer">
        /// The pipe or channel row buffer for which to calculate the cross-sectional area.
        /// </param>
        /// <returns>
        /// The cross-sectional area for the pipe, or <see langword="null"/> if no cross-sectional area could be calculated.
        /// </returns>
        double? GetArea(IRowBuffer pipeBuffer);
    }
}
