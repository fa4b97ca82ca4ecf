using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// Class to compute cross section areas using strings in the Extran GDB.
    /// </summary>
    public class He7CrossSectionCalculator : IHeCrossSectionAreaCalculator
    {
        /// <summary>
        /// HystemFOG structure
        /// </summary>
        private readonly IFogStructure m_structure;

        /// <summary>
        /// Pipe element in Fog
        /// </summary>
        private readonly IFogElement m_pipeElement;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="project">The project to use.</param>
        public He7CrossSectionCalculator(IFogProject project)
            : this(project != null ? project.Structure : null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="structure">HystemFOG structure</param>
        public He7CrossSectionCalculator(IFogStructure structure)
        {
            m_structure = structure;
            // The Pipe element is looked up once here; a null structure, which the project
            // constructor passes on for a null project, fails at this line.
            m_pipeElement = m_structure["Pipe"];
        }

        /// <see cref="IHeCrossSectionAreaCalculator.GetArea"/>
        /// <exception cref="System.InvalidOperationException">pipe has no crosssection type</exception>
        public double? GetArea(IRowBuffer pipeBuffer)
        {
            var areaComputer = new He7CrossSectionName
            {
                SectionTypeAsObject = m_pipeElement.GetNullableRowValue<int>(pipeBuffer, "CrossSectionType"),
                CustomSectionId = m_pipeElement.GetRowValue<string>(pipeBuffer, "SpecialCrossSectionId")
            };

            // Standard sections are checked before trapezoids, and a type of None throws only
            // after both of these checks have failed.
            if (areaComputer.IsCrossSectionStandard)
            {
                return GetStandardCrossSectionArea(areaComputer, pipeBuffer);
            }
            if (areaComputer.IsTrapezoid)
            {
                return GetTrapezoidArea(pipeBuffer);
            }
            if (areaComputer.SectionType == He7StandardCrossSections.Unspecified)
            {
                int pipeIdIndex = m_pipeElement.Fields.FindESRIIndex("PipeID");
                // The message names the pipe by its PipeID so the bad row can be found.
                throw new System.InvalidOperationException(string.Format(Resources.CROSS_SECTION_TYPE_OF_PIPE_NOT_SPECIFIED, pipeBuffer.Value[pipeIdIndex]));
            }
            // Any remaining type is treated as a custom section, and the structure is used to
            // resolve it.
            return GetCustomCrossSectionArea(pipeBuffer, areaComputer);
        }

        /// <summary>
        /// Get the area of a trapezoid cross section.
        /// </summary>
        /// <param name="pipeBuffer">The buffer from which to take the geometric data.</param>
        /// <returns>Area [m²] of the cross section.</returns>
        private double GetTrapezoidArea(IRowBuffer pipeBuffer)
        {
            var width = GetWidth(pipeBuffer);
            var height = GetHeight(pipeBuffer);
            // A missing slope counts as 0, which makes the side vertical.
            var slopeLeft = m_pipeElement.GetNullableRowValue<double>(pipeBuffer, "CrossSectionSlopeLeft") ?? 0;
            var slopeRight = m_pipeElement.GetNullableRowValue<double>(pipeBuffer, "CrossSectionSlopeRight") ?? 0;
            // Trapezoid area is (bottom width + top width) / 2 * height, with top width = width +
            // height * (slopeLeft + slopeRight); for example, width 2, height 1 and slopes 1 and 1
            // give (4 + 2) * 1 / 2 = 3.
            return (2 * width + height * (slopeLeft + slopeRight)) * height / 2;
        }

        /// <summary>
        /// Get the area of a standard cross section.
        /// </summary>
        /// <param name="crossSection">The cross section for which to compute the area.</param>
        /// <param name="pipeBuffer">The buffer from which to take the geometric data.</param>
        /// <returns>Area [m²] of the cross section.</returns>
        private double GetStandardCrossSectionArea(He7CrossSectionName crossSection, IRowBuffer pipeBuffer)
        {
            var width = GetWidth(pipeBuffer);
            var height = GetHeight(pipeBuffer);
            return GetStandardCrossSectionArea(crossSection, width, height);
        }

        /// <summary>
        /// Get the area of a standard cross section.
        /// </summary>
        /// <param name="crossSection">The cross section for which to compute the area.</param>
        /// <param name="width">The cross section width.</param>
        /// <param name="height">The cross section height.</param>
        /// <returns>Area [m²] of the cross section.</returns>
        private static double GetStandardCrossSectionArea(He7CrossSectionName crossSection, double width, double height)
        {
            return crossSection.GetStandardCrossSectionArea(width, height);
        }

        /// <summary>
        /// Get the area of a custom cross section.
        /// </summary>
        /// <param name="pipeBuffer">The buffer from which to take the geometric data.</param>
        /// <param name="crossSection"></param>
        /// <returns>Area [m²] of the cross section.</returns>
        private double GetCustomCrossSectionArea(IRowBuffer pipeBuffer, He7CrossSectionName crossSection)
        {
            var width = GetWidth(pipeBuffer);
            var height = GetHeight(pipeBuffer);
            return GetCustomCrossSectionArea(crossSection, width, height);
        }

        /// <summary>
        /// Get the area of a custom cross section.
        /// </summary>
        /// <param name="crossSection">The cross section for which to compute the area.</param>
        /// <param name="width">The cross section width.</param>
        /// <param name="height">The cross section height.</param>
        /// <returns></returns>
        private double GetCustomCrossSectionArea(He7CrossSectionName crossSection, double width, double height)
        {
            return crossSection.GetCustomCrossSectionArea(m_structure, width, height);
        }

        /// <summary>
        /// Get the height from a pipe buffer.
        /// </summary>
        /// <param name="pipeBuffer">The buffer from which to take the geometric data.</param>
        /// <returns>Height [m] of the cross section.</returns>
        private double GetHeight(IRowBuffer pipeBuffer)
        {
            // Height is read from the Diameter field; a null value becomes 0, which gives an area
            // of 0 rather than an error.
            return m_pipeElement.GetNullableRowValue<double>(pipeBuffer, "Diameter") ?? 0;
        }

        /// <summary>
        /// Get the width from a pipe buffer.
        /// </summary>
        /// <param name="pipeBuffer">The buffer from which to take the geometric data.</param>
        /// <returns>Width [m] of the cross section.</returns>
        private double GetWidth(IRowBuffer pipeBuffer)
        {
            // A null width becomes 0, just like a null height.
            return m_pipeElement.GetNullableRowValue<double>(pipeBuffer, "Width") ?? 0;
        }
    }
}
