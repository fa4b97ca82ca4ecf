/*
 * Exports soakaways as VersickerungselementDO entities on top of the shared basin exporter. The id
 * cache also holds basins, so a soakaway whose id is used by a manhole, outlet or basin counts as
 * a conflict. The conflicting outlet, manhole and storage-manhole entities are then deleted from
 * the model. Assign adds the soakaway type and dimensions to the basin fields, and only the Welle
 * type requests tabular data.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7SoakawayExporter : He7BasinBaseExporter<VersickerungselementDO>
    {
        public He7SoakawayExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.Soakaways.ELEMENT_NAME];
        }

        /// <summary>
        /// Extends the base cache with basins, which HasConcurrentItemOfSameId needs for its third
        /// check.
        /// </summary>
        protected override void CacheExistingIds(IHe7NativeObjectModel model)
        {
            base.CacheExistingIds(model);
            m_modelCache.CacheBasins();
        }

        /// <summary>
        /// The id counts as taken if any one of the three cached kinds holds it.
        /// </summary>
        protected override bool HasConcurrentItemOfSameId(string id)
        {
            return m_modelCache.ContainsManhole(id) ||
                   m_modelCache.ContainsOutlet(id) ||
                   m_modelCache.ContainsBasin(id);
        }

        /// <summary>
        /// Removes the outlet, manhole and storage-manhole entity with that id, one call per entity
        /// type.
        /// </summary>
        protected override void DeleteConcurrentsInModel(IHe7NativeObjectModel model, string id)
        {
            model.DeleteEntity<AuslassDO>(id);
            model.DeleteEntity<SchachtDO>(id);
            model.DeleteEntity<SpeicherschachtDO>(id);
        }

        protected override void Assign(VersickerungselementDO entity, IRowBuffer row)
        {
            // Base fields are filled first; the lines below add only soakaway-specific values.
            base.Assign(entity, row);
            // The type is read as a nullable project enum and passed as is to the converter, which
            // maps it to the native type that NeedsTabularData later checks.
            SoakawayType? type = ExportedElement.GetNullableRowValue<SoakawayType>(row, "Type");
            entity.Typ = He7NativeDomainsConverter.GetNativeHe7SoakawayType(type);
            entity.Durchmesser = ExportedElement.GetNullableRowValue<int>(row, "ManholeDiameter");
            entity.Laenge = ExportedElement.GetNullableRowValue<double>(row, "DitchLength");
            entity.Breite = ExportedElement.GetNullableRowValue<double>(row, "DitchWidth");
            entity.Hoehe = ExportedElement.GetNullableRowValue<double>(row, "DitchHeight");
            entity.Speicherkoeffizient = ExportedElement.GetNullableRowValue<double>(row, "DitchStorageCoeff");
            entity.HydrLeitfaehigkeit = ExportedElement.GetRowValueOrDefault<double>(row, "HydraulicConductivity");
        }

        /// <summary>
        /// Reads Typ as set by Assign, so the answer only holds after Assign has run for this
        /// entity.
        /// </summary>
        protected override bool NeedsTabularData(VersickerungselementDO entity)
        {
            return entity.Typ == EVersickerungselement.Welle;
        }
    }
}
