using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections;
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Defines an exporter for the era open channels. This class cannot be inherited.
    /// </summary>
    internal sealed class He7OpenChannelExporter : He7CrossSectionExporter<OffenesSonderprofilDO>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7OpenChannelExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7OpenChannelExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["OpenWaterChannel"];
        }

        /// <summary>
        /// Instantiates the cross section.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>
        /// He7CrossSection.
        /// </returns>
        protected override He7CrossSection InstantiateCrossSection(IRowBuffer row)
        {
            return new He7OpenChannel(row, ExportedElement);
        }

        /// <summary>
        /// Assigns the specified open channel with the values from the specified row.
        /// </summary>
        /// <param name="entity">The open channel to which the values will be assigned.</param>
        /// <param name="crossSection"></param>
        protected override void Assign(OffenesSonderprofilDO entity, He7CrossSection crossSection)
        {
            base.Assign(entity, crossSection);

            // The cast holds because InstantiateCrossSection always creates a He7OpenChannel.
            var openChannel = (He7OpenChannel)crossSection;
            entity.Normiert = false;
            // A missing total width is exported as 1 and rounded to four decimals, for example
            // 12.345678 becomes 12.3457.
            entity.Profilbreite = Math.Round(openChannel.GetTotalWidth() ?? 1, 4);
            // Bank transitions are rounded to five decimals; missing values stay null rather than
            // being turned into zero.
            entity.UebergangLinks = openChannel.LeftBank.HasValue
                                        ? Math.Round(openChannel.LeftBank.Value, 5)
                                        : (double?)null;
            entity.UebergangRechts = openChannel.RightBank.HasValue
                                         ? Math.Round(openChannel.RightBank.Value, 5)
                                         : (double?)null;
            entity.NLinks = openChannel.NLeft;
            entity.NRechts = openChannel.NRight;
            entity.NKanal = openChannel.NChannel;
            // A missing roughness type falls back to the enum default value.
            entity.Rauigkeitsansatz = openChannel.RoughnessType.GetValueOrDefault();
            entity.NLinksAnzeige = openChannel.NLeftDisplay;
            entity.NRechtsAnzeige = openChannel.NRightDisplay;
            entity.NKanalAnzeige = openChannel.NChannelDisplay;
        }
    }
}
