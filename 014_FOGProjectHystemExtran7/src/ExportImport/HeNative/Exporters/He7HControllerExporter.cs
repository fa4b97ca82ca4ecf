/*
 * Exports H-controller rows as HReglerDO entities through the pipe-structure export, adding the
 * maximum water level and variation rate, and uses He7ExtensionBasePipeUpdaterForExport for parent
 * updates. When the option to ignore pipes without connection points is set, AdditionalQuery
 * limits export to controllers whose ID is among the connection point IDs.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

#endregion

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7HControllerExporter : He7PipeStructureExporter<HReglerDO>
    {
        #region Constructor

        public He7HControllerExporter(IFogProject project) : base(project)
        {
            ExportedElement = Structure["HController"];
        }

        #endregion

        #region Overrides of He7PipeStructureExporter<HReglerDO>

        protected override IHe7NativeParentUpdaterForExport<HReglerDO> CreateParentUpdater(IHe7NativeObjectModel model)
        {
            return new He7ExtensionBasePipeUpdaterForExport<HReglerDO>(Structure);
        }

        protected override void Assign(HReglerDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);

            // A missing value gives the type's default instead of failing the row.
            entity.Maximum = ExportedElement.GetRowValueOrDefault<double>(row, "MaxWaterLevel");
            entity.Aenderungsmass = ExportedElement.GetRowValueOrDefault<double>(row, "VariationRate");
        }

        protected override string AdditionalQuery
        {
            get
            {
                // The query is rebuilt on every read, so it follows the current option and
                // connection points.
                return CreateAdditionalQuery();
            }
        }

        private string CreateAdditionalQuery()
        {
            // Without the option, no additional query is returned.
            if (!SpecialExportOptions.IgnorePipesWithoutConnectionPoints)
            {
                return null;
            }

            IFogElement connectionPointElement = Structure["ConnectionPoint"];
            HashSet<string> connectionPointIds = He7ConnectionPointIdsProvider.GetConnectionPointIds(connectionPointElement);

            // With no connection point IDs at all, the condition from False() is used instead of
            // an empty ID list.
            if (!connectionPointIds.Any())
            {
                return connectionPointElement.False();
            }

            return ExportedElement.IdFieldInList("HControllerID", connectionPointIds);
        }

        #endregion
    }
}
