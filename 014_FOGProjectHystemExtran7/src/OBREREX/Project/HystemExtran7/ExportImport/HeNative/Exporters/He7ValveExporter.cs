/*
 * Exports valve structures into SchieberDO objects. The base pipe-structure assignment runs first.
 * Then the profile type is converted through He7NativeDomainsConverter and the gate parameters are
 * copied. Parent pipe links use He7ParentPipeUpdaterForExport.
 */
using FOG.Interfaces;
using FOG.Common;
using Evdania.Extran.Data.DataObjects;

#region

using ESRI.ArcGIS.Geodatabase;

#endregion

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Экспортер объектов "Шибер".
    /// </summary>
    internal sealed class He7ValveExporter : He7PipeStructureExporter<SchieberDO>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7ValveExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7ValveExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Valve"];
        }

        protected override IHe7NativeParentUpdaterForExport<SchieberDO> CreateParentUpdater(IHe7NativeObjectModel model)
        {
            // Each call creates a new updater bound to the project structure.
            return new He7ParentPipeUpdaterForExport<SchieberDO>(Structure);
        }

        protected override void Assign(SchieberDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);

            // The profile type is read as the project enum and converted to the HE7 value on the
            // next line.
            var profileType = ExportedElement.GetRowValueOrDefault<He7ValveProfileType>(row, "ProfileType");

            entity.ProfiltypSchieber = He7NativeDomainsConverter.GetNativeHe7ValveProfileType(profileType);
            // GateLength keeps null when empty. The other four values collapse a null to 0 through
            // GetValueOrDefault.
            entity.Geometrie2MM = ExportedElement.GetNullableRowValue<double>(row, "GateLength");
            entity.Anfangsstellung = ExportedElement.GetNullableRowValue<double>(row, "StartLevel").GetValueOrDefault();
            entity.MaximaleHubhoehe = ExportedElement.GetNullableRowValue<double>(row, "MaxLevel").GetValueOrDefault();
            entity.Auslassbeiwert = ExportedElement.GetNullableRowValue<double>(row, "LossCoefficient").GetValueOrDefault();
            entity.Verfahrgeschwindigkeit = ExportedElement.GetNullableRowValue<double>(row, "OperationVelocity").GetValueOrDefault();
        }
    }
}
