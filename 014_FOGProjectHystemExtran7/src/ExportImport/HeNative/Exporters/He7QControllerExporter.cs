/*
 * Exports Q controller rows into QReglerDO entities on top of the pipe-structure exporter, linking
 * each one to its parent through an extension-base pipe updater. Assign adds the maximum flow, the
 * optional maximum return flow, the variation rate and the flag that ties the return flow to the
 * maximum flow.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using System.Linq;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7QControllerExporter : He7PipeStructureExporter<QReglerDO>
    {
        public He7QControllerExporter(IFogProject project) : base(project)
        {
            ExportedElement = Structure["QController"];
        }

        protected override IHe7NativeParentUpdaterForExport<QReglerDO> CreateParentUpdater(IHe7NativeObjectModel model)
        {
            return new He7ExtensionBasePipeUpdaterForExport<QReglerDO>(Structure);
        }

        protected override void Assign(QReglerDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);
            entity.Maximum = ExportedElement.GetRowValueOrDefault<double>(row, "MaxFlow");
            entity.MaxRueckfluss = ExportedElement.GetNullableRowValue<double>(row, "MaxReturnFlow");
            entity.Aenderungsmass = ExportedElement.GetRowValueOrDefault<double>(row, "VariationRate");
            entity.MaxRueckflussWieDurchfluss = ExportedElement.GetRowValueOrDefault<bool>(row, "MaxReturnFlowEqualToMaxFlow");
        }

        protected override string AdditionalQuery => CreateAdditionalQuery();

        /// <summary>
        /// Filters the same way as the pipe exporter. It returns null without the ignore option and
        /// FogQueryConstructor.False when there are no connection-point ids. Otherwise it keeps the
        /// rows whose QControllerID is in the id list.
        /// </summary>
        private string CreateAdditionalQuery()
        {
            if (!SpecialExportOptions.IgnorePipesWithoutConnectionPoints)
            {
                return null;
            }
            IFogElement connectionPointElement = Structure["ConnectionPoint"];
            var ids = He7ConnectionPointIdsProvider.GetConnectionPointIds(connectionPointElement);
            if (!ids.Any())
            {
                return FogQueryConstructor.False(connectionPointElement);
            }
            return FogQueryConstructor.IdFieldInList(ExportedElement, "QControllerID", ids);
        }
    }
}
