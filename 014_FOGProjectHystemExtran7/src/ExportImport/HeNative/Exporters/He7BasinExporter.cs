/*
 * Exports Basin rows as storage-shaft entities. Besides the base manhole and outlet caches it
 * caches soakaways. An ID already held by a manhole, outlet or soakaway counts as a conflict, and
 * all three entity kinds are deleted for such an ID. Assign adds the basin type and its curve
 * parameters to the base values.
 */
namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    using ESRI.ArcGIS.Geodatabase;

    using FOG.Common;
    using FOG.Interfaces;
    using FOG.Project.SpecificObjects;

    using Evdania.Extran.Data.DataObjects;
    using Evdania.Extran.Simulation;

    internal sealed class He7BasinExporter : He7BasinBaseExporter<SpeicherschachtDO>
    {
        #region Constructors

        public He7BasinExporter(
            Interfaces.IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Basin"];
        }

        #endregion Constructors

        #region Methods

        protected override void CacheExistingIds(IHe7NativeObjectModel model)
        {
            base.CacheExistingIds(model);

            // m_modelCache is created in base.CacheExistingIds, so the base call must come first.
            m_modelCache.CacheSoakaways();
        }

        protected override bool HasConcurrentItemOfSameId(string id)
        {
            // Any one of the three caches holding the ID is enough to report a conflict.
            return m_modelCache.ContainsManhole(id) ||
                m_modelCache.ContainsOutlet(id) ||
                m_modelCache.ContainsSoakaway(id);
        }

        protected override void DeleteConcurrentsInModel(
            IHe7NativeObjectModel model,
            string id)
        {
            // Deletion is requested for all three types, whichever of them actually holds the ID.
            model.DeleteEntity<AuslassDO>(id);
            model.DeleteEntity<SchachtDO>(id);
            model.DeleteEntity<VersickerungselementDO>(id);
        }

        protected override void Assign(
            SpeicherschachtDO entity,
            IRowBuffer row)
        {
            base.Assign(entity, row);

            var type = ExportedElement.GetNullableRowValue<BasinType>(row, "Type");
            // The stored basin type is mapped to the native storage-shaft type by the domain
            // converter.
            entity.Typ = He7NativeDomainsConverter.GetNativeHe7BasinType(type);
            entity.Exponent = ExportedElement.GetNullableRowValue<double>(row, "Exponent");
            entity.Koeffizient = ExportedElement.GetNullableRowValue<double>(row, "Coefficient");
            entity.Konstante = ExportedElement.GetNullableRowValue<double>(row, "Constant");
        }

        protected override bool NeedsTabularData(
            SpeicherschachtDO entity)
        {
            // Called by the base Assign; only the table type asks for a height-surface table.
            return entity.Typ == ESpeicherschacht.Tabelle;
        }

        #endregion Methods
    }
}
