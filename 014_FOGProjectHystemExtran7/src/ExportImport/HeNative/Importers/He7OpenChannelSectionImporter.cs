/*
 * Creates open channel cross sections for the "OpenWaterChannel" table. CreateCrossSection wraps a
 * new row of that table in a He7OpenChannel. After the base cross-section assignment, Assign fills
 * the channel's width, bank transitions and roughness values from the source profile.
 */
using System.Windows.Forms;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

using Evdania.Extran.Data.DataObjects;
using FOG.Common.ArcGisSystem;
using FOG.Common;
using Evdania.Extran.Data.ExtranIO;
using ESRI.ArcGIS.ConversionTools;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geoprocessing;
using log4net;
using Evdania.Extran.Data.Net;
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// Import open channel sections into HD7
    /// </summary>
    internal sealed class He7OpenChannelSectionImporter
        :
        He7CrossSectionSectionImporter<OffenesSonderprofilDO>
    {
        public He7OpenChannelSectionImporter(IFogStructure structure)
            : base(structure)
        {
            ElementToImportInto = Structure["OpenWaterChannel"];
        }

        /// <summary>
        /// Each call creates a new row in the target table. Assign below casts to He7OpenChannel
        /// and so relies on receiving the object made here.
        /// </summary>
        protected override He7CrossSection CreateCrossSection()
        {
            return new He7OpenChannel(ElementToImportInto.CreateNewRow());
        }

        protected override void Assign(OffenesSonderprofilDO entity, He7CrossSection crossSection)
        {
            // The base sets the common cross-section values first, and the channel-specific values
            // are written after it.
            base.Assign(entity, crossSection);

            He7OpenChannel originalSection = (He7OpenChannel)crossSection;

            // There is no Hd prop to tell if a profile is sonderprofil or not
            // The calling function will set this property if calling that
            // function to get a standard section.
            originalSection.IsStandardazied = false;

            // A zero width is replaced by 1.0: Profilbreite 0 gives Width 1.0, while 2.5 stays
            // 2.5. Every other value, including a negative one, passes through unchanged.
            originalSection.Width = entity.Profilbreite !=0
                ? entity.Profilbreite
                : 1.0;
            originalSection.LeftBank           = entity.UebergangLinks;
            originalSection.RightBank          = entity.UebergangRechts;
            // The left, right and channel N values each come with a separate display value, and
            // both are copied alongside RoughnessType.
            originalSection.NLeft              = entity.NLinks;
            originalSection.NRight             = entity.NRechts;
            originalSection.NChannel           = entity.NKanal;
            originalSection.RoughnessType      = entity.Rauigkeitsansatz;
            originalSection.NLeftDisplay       = entity.NLinksAnzeige;
            originalSection.NRightDisplay      = entity.NRechtsAnzeige;
            originalSection.NChannelDisplay    = entity.NKanalAnzeige;
        }
    }
}
