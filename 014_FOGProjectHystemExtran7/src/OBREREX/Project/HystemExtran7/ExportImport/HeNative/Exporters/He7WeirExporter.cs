/*
 * Exports weir structures into WehrDO objects. The base pipe-structure assignment runs first. Then
 * the weir type is converted through He7NativeDomainsConverter and the hydraulic and operating
 * fields are copied. Parent pipe links use He7ParentPipeUpdaterForExport.
 */
using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Common;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Экспортер объектов "Водослив".
    /// </summary>
    internal sealed class He7WeirExporter : He7PipeStructureExporter<WehrDO>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7WeirExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7WeirExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Weir"];
        }

        protected override IHe7NativeParentUpdaterForExport<WehrDO> CreateParentUpdater(IHe7NativeObjectModel model)
        {
            // Each call creates a new updater bound to the project structure.
            return new He7ParentPipeUpdaterForExport<WehrDO>(Structure);
        }

        protected override void Assign(WehrDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);

            // The weir type is read as the project enum and translated to the HE7 native type.
            entity.Typ = He7NativeDomainsConverter.GetNativeHe7WeirType(ExportedElement.GetRowValueOrDefault<WeirType>(row, "Type"));
            entity.Ueberfallbeiwert = ExportedElement.GetRowValueOrDefault<double>(row, "Coefficient");
            entity.Geometrie1 = ExportedElement.GetRowValueOrDefault<double>(row, "OpeningHeight");
            // Width, StartLevel and OperationVelocity stay null when empty. Coefficient,
            // OpeningHeight, CrestLevel and the flags take their type defaults instead.
            entity.Geometrie2 = ExportedElement.GetNullableRowValue<double>(row, "Width");
            entity.Rueckschlagklappe = ExportedElement.GetRowValueOrDefault<bool>(row, "NoReturnFlow");
            entity.Schwellenhoehe = ExportedElement.GetRowValueOrDefault<double>(row, "CrestLevel");
            entity.Anfangsstellung = ExportedElement.GetNullableRowValue<double>(row, "StartLevel");
            entity.Verfahrgeschwindigkeit = ExportedElement.GetNullableRowValue<double>(row, "OperationVelocity");
            entity.Verfahrbar = ExportedElement.GetRowValueOrDefault<bool>(row, "Movable");
        }
    }
}
