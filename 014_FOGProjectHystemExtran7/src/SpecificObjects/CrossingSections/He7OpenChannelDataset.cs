/*
 * Dataset for open water channels, a kind that cannot be edited or created, is limited to the open
 * status, and uses one drawable XY format. Its only conversion target is Original: the conversion
 * sets the target to XY, copies the Closed flag and copies every table point unchanged. Area
 * updates after a save select pipes that are marked as open channels and whose special-section ID
 * field is among the updated names.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Properties;
using FOG.Interfaces;
using HeResources = FOG.Project.HystemExtran7.Properties.Resources;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal sealed class He7OpenChannelDataset : He7CrossSectionDataset<IHe7OpenChannel>
    {
        public He7OpenChannelDataset(IFogStructure structure, He7CrossSectionWorkspace workspace)
            : base(structure, workspace)
        {
            CrossSectionType = new He7CrossSectionType(
                CrossSectionClassType.OpenWaterChannel, Resources.OPEN_WATER_CHANNEL_CLASS);
            // Only Original is offered as a conversion target, matching the single branch in
            // ConvertCrossSectionSpecificData.
            CrossSectionType.TypesToConvertInto.Add(CrossSectionClassType.Original);
            CrossSectionType.IsEditable = false;
            CrossSectionType.CanCreateNewItems = false;
            CrossSectionType.AllowedCrossSectionOpenStatuses = CrossSectionOpenStatuses.Open;
            CrossSectionType.CanStandardize = false;
            CrossSectionType.AddDataFormat(
                new He7XyCrossSectionFormat(HeResources.COORDINATE_TYPE_XY)
                {
                    AllowDrawing = true
                });
        }

        protected override IHe7CrossSection CreateNewItem(IFogRow newCrossSectionFogRow)
        {
            // Wraps a freshly created row as an open channel item.
            return new He7OpenChannel(newCrossSectionFogRow);
        }

        protected override string ElementName
        {
            get
            {
                return He7StructureConstants.OpenWaterChannels.ELEMENT_NAME;
            }
        }

        protected override void ConvertCrossSectionSpecificData(
            IHe7OpenChannel sourceCrossSection, IHe7CrossSection targetCrossSection,
            He7ConvertCrossSectionArguments arguments)
        {
            // Any other target gets no points, leaving its table empty.
            if (targetCrossSection is IHe7OriginalCrossSection)
            {
                ConvertOriginalCrossSectionSpecificData(sourceCrossSection,
                    (IHe7OriginalCrossSection) targetCrossSection);
            }
        }

        private void ConvertOriginalCrossSectionSpecificData(
            IHe7OpenChannel sourceCrossSection, IHe7OriginalCrossSection targetCrossSection)
        {
            // Points are copied as they are. Because the format is set to XY, the original dataset
            // then validates them with the XY outline rules.
            targetCrossSection.Format = CrossSectionFormat.XY;
            targetCrossSection.Closed = sourceCrossSection.Closed;
            foreach (IFogSpecialTablePoint tabularPoint in sourceCrossSection.TableValues)
            {
                targetCrossSection.TableValues.AddValue(tabularPoint);
            }
        }

        protected override IQueryFilter CreateFilterForPipeAreaUpdating(IFogElement pipeElement,
            IEnumerable<string> updatedCrossSectionIds)
        {
            string openChannelCondition = He7CrossSectionName.GetIsOpenChannelQuery(pipeElement);
            string idCondition = FogQueryConstructor.IdFieldInList(pipeElement,
                    He7StructureConstants.Pipes.SPECIAL_CROSS_SECTION_ID, updatedCrossSectionIds);
            // Both conditions must hold, so a pipe whose ID field matches a name but is not marked
            // as an open channel is not updated.
            return GdbUtils.CreateQueryFilter(string.Empty,
                FogQueryConstructor.And(new[] { openChannelCondition, idCondition }));
        }
    }
}
