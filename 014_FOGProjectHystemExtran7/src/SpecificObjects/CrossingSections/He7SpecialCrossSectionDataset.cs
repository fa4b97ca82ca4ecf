/*
 * Dataset for special cross sections. It registers a type that cannot be edited or get new items,
 * can be standardized, offers only the HW format, and converts only into original cross sections.
 * Conversion copies the closed flag and the table points and marks the target as HW. Pipe area
 * updates are limited to pipes whose special cross section check holds and whose special cross
 * section id is among the updated ids.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal sealed class He7SpecialCrossSectionDataset : He7CrossSectionDataset<IHe7SpecialCrossSection>
    {
        public He7SpecialCrossSectionDataset(IFogStructure structure, He7CrossSectionWorkspace workspace)
            : base(structure, workspace)
        {
            CrossSectionType = new He7CrossSectionType(CrossSectionClassType.Special,
                                                         Properties.Resources.SPECIAL_CROSS_SECTION_CLASS);
            // Original is the only target class listed for conversion.
            CrossSectionType.TypesToConvertInto.Add(CrossSectionClassType.Original);
            CrossSectionType.IsEditable = false;
            CrossSectionType.CanCreateNewItems = false;
            CrossSectionType.CanStandardize = true;
            CrossSectionType.AddDataFormat(new He7HwCrossSectionFormat(HystemExtran7.Properties.Resources.COORDINATE_TYPE_HW));
        }

        /// <summary>
        /// Each new item wraps the given row in a special cross section.
        /// </summary>
        protected override IHe7CrossSection CreateNewItem(IFogRow newCrossSectionFogRow)
        {
            return new He7SpecialCrossSection(newCrossSectionFogRow);
        }

        protected override string ElementName
        {
            get { return He7StructureConstants.SpecialCrossSections.ELEMENT_NAME; }
        }

        protected override void ConvertCrossSectionSpecificData(IHe7SpecialCrossSection sourceCrossSection,
                                                                IHe7CrossSection targetCrossSection, 
                                                                He7ConvertCrossSectionArguments arguments)
        {
            // Any other target type gets no special-specific data copied.
            if (targetCrossSection is IHe7OriginalCrossSection)
            {
                ConvertOriginalCrossSectionSpecificData(sourceCrossSection, (IHe7OriginalCrossSection)targetCrossSection);
            }
        }

        private void ConvertOriginalCrossSectionSpecificData(IHe7SpecialCrossSection sourceCrossSection,
                                                                IHe7OriginalCrossSection targetCrossSection)
        {
            // HW is set before the points are copied, matching the only format this type
            // registers.
            targetCrossSection.Format = CrossSectionFormat.HW;

            targetCrossSection.Closed = sourceCrossSection.Closed;
            // Points are appended in source order after any points the target already holds.
            foreach (IFogSpecialTablePoint tablePoint in sourceCrossSection.TableValues)
            {
                targetCrossSection.TableValues.AddValue(tablePoint);
            }
        }

        /// <summary>
        /// The two parts are joined into one where clause. Example: for ids a and b it reads
        /// (&lt;special check&gt;) AND (&lt;special id field&gt; IN (&lt;list of a and b&gt;)).
        /// </summary>
        protected override IQueryFilter CreateFilterForPipeAreaUpdating(IFogElement pipeElement,
                                                                           IEnumerable<string> updatedCrossSectionIds)
        {
            string updatedIdsList = FOGCursor.CreateCommaSeparatedList(updatedCrossSectionIds, true);

            string isSpecialCrossSectionQuery = He7CrossSectionName.GetIsSpecialCrossSectionQuery(pipeElement);

            // The pipe field is looked up by its ESRI column name, so the IN clause uses the
            // stored column.
            string specificCrossSectionQuery = string.Format("{0} IN ({1})",
                pipeElement.Fields.FindESRIName(He7StructureConstants.Pipes.SPECIAL_CROSS_SECTION_ID),
                updatedIdsList);

            // Each part is wrapped in parentheses, so any OR inside a part cannot escape the AND.
            return GdbUtils.CreateQueryFilter(string.Empty, string.Format("({0}) AND ({1})",
                                                                       isSpecialCrossSectionQuery,
                                                                       specificCrossSectionQuery));
        }
    }
}
