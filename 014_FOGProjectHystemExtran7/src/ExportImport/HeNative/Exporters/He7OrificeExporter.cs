using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Common;
using System;
using System.Linq;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Defines an exporter for He7 orifices. This class cannot be inherited.
    /// </summary>
    internal sealed class He7OrificeExporter : He7PipeStructureExporter<GrundSeitenauslassDO>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7OrificeExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7OrificeExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Orifice"];
        }

        /// <summary>
        /// Creates the parent updater.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        protected override IHe7NativeParentUpdaterForExport<GrundSeitenauslassDO> CreateParentUpdater(IHe7NativeObjectModel model)
        {
            return new He7ParentPipeUpdaterForExport<GrundSeitenauslassDO>(Structure);
        }

        /// <summary>
        /// Assigns the specified orifice with the values from the specified row.
        /// </summary>
        /// <param name="entity">The orifice to which the values will be assigned.</param>
        /// <param name="row">The row.</param>
        protected override void Assign(GrundSeitenauslassDO entity, IRowBuffer row)
        {
            // Base assignment runs first, so the fields set below override any value it wrote.
            base.Assign(entity, row);
            entity.Typ =
                He7NativeDomainsConverter.GetNativeHe7OrificeType(
                    ExportedElement.GetRowValueOrDefault<OrificeType>(row, "Type"));
            entity.Auslassbeiwert = ExportedElement.GetRowValueOrDefault<double>(row, "Coefficient");
            entity.HoeheUnterkante = ExportedElement.GetRowValueOrDefault<double>(row, "BottomLine");
            entity.Rueckschlagklappe = ExportedElement.GetRowValueOrDefault<bool>(row, "NoReturnFlow");
            // Opening time and cross-section width stay nullable, while the other numeric fields
            // become 0 when missing.
            entity.Oeffnungszeit = ExportedElement.GetNullableRowValue<double>(row, "TimeToOpenClose");
            entity.ProfiltypGS = He7NativeDomainsConverter.GetNativeHe7OrificeProfile(ExportedElement.GetRowValueOrDefault<OrificeCrossSectionType>(row, "CrossSectionType"));
            entity.Geometrie1 = ExportedElement.GetRowValueOrDefault<double>(row, "CrossSectionHeight");
            entity.Geometrie2 = ExportedElement.GetNullableRowValue<double>(row, "CrossSectionWidth");
        }
    }
}
