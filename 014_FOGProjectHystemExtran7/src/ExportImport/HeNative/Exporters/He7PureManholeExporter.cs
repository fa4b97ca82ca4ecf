/*
 * Exports manhole rows into SchachtDO entities and settles id clashes with the other node kinds.
 * Basins, outlets and soakaways are cached both from the geodatabase and from the target model. An
 * id that appears among the database basin, soakaway or outlet manholes counts as a base for a
 * structure. An id already held by such an item in the model counts as a concurrent, and
 * concurrents are deleted from the model as AuslassDO, SpeicherschachtDO and
 * VersickerungselementDO entities. Assign copies the location, levels, classification and
 * long-term fields, and adds pollutants only when the model holds StoffgroesseDO entries.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters.Auxiliary;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7PureManholeExporter : He7PotentialParentExporter<SchachtDO>
    {
        /// <summary>
        /// The geodatabase cache is built once per exporter. The model cache is created in
        /// CacheExistingIds, so HasConcurrentItemOfSameId works only after that call has run.
        /// </summary>
        private readonly He7ManholeGeodatabaseCache m_databaseCache;
        private He7NativeManholesCache m_modelCache;
        private List<StoffgroesseDO> m_pollutantBase;

        public He7PureManholeExporter(IFogProject project) : base(project)
        {
            ExportedElement = Structure["Manhole"];
            m_databaseCache = new He7ManholeGeodatabaseCache(project.Structure);
        }

        protected override void DoExport(IHe7NativeObjectModel model)
        {
            // The model's StoffgroesseDO list is captured before the base export, so Assign can
            // skip pollutant assignment when the list is empty.
            m_pollutantBase = model.GetList<StoffgroesseDO>();

            base.DoExport(model);
        }

        protected override void CacheConcurrentDatabaseStructures()
        {
            m_databaseCache.CacheBasins();
            m_databaseCache.CacheOutlets();
            m_databaseCache.CacheSoakaways();
        }

        protected override void CacheExistingIds(IHe7NativeObjectModel model)
        {
            base.CacheExistingIds(model);

            m_modelCache = new He7NativeManholesCache(model);
            m_modelCache.CacheBasins();
            m_modelCache.CacheOutlets();
            m_modelCache.CacheSoakaways();
        }

        protected override bool IsBaseForStructure(string id)
        {
            return m_databaseCache.IsBasinManhole(id) || m_databaseCache.IsSoakawayManhole(id) ||
                   m_databaseCache.IsOutletManhole(id);
        }

        protected override bool HasConcurrentItemOfSameId(string id)
        {
            return m_modelCache.ContainsBasin(id) || m_modelCache.ContainsOutlet(id) || m_modelCache.ContainsSoakaway(id);
        }

        protected override void DeleteConcurrentsInModel(IHe7NativeObjectModel model, string id)
        {
            model.DeleteEntity<AuslassDO>(id);
            model.DeleteEntity<SpeicherschachtDO>(id);
            model.DeleteEntity<VersickerungselementDO>(id);
        }

        protected override void Assign(SchachtDO entity, IRowBuffer row)
        {
            var shape = ((IFeatureBuffer)row).Shape;
            // A shape in a geographic coordinate system is projected into a copy in the
            // calculation spatial reference; any other shape is used as it is. The as-cast leaves
            // location null for a null shape or for a shape that is not a point.
            IPoint location = (shape?.SpatialReference is IGeographicCoordinateSystem
                                  ? shape.CopyAndProject(Structure.CalculationSpatialReference)
                                  : shape) as IPoint;

            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            entity.Zusatztext1 = ExportedElement.GetRowValue<string>(row, "AdditionalText1");
            entity.Zusatztext2 = ExportedElement.GetRowValue<string>(row, "AdditionalText2");
            // A missing or empty location is written as 0, 0 rather than left unset.
            entity.XKoordinate = location != null && !location.IsEmpty ? location.X : 0d;
            entity.YKoordinate = location != null && !location.IsEmpty ? location.Y : 0d;
            // Absent top, bottom and surface levels become double.MaxValue. Surface area and
            // overflow area stay nullable.
            entity.Deckelhoehe = ExportedElement.GetNullableRowValue<double>(row, "TopLevel") ?? double.MaxValue;
            entity.Sohlhoehe = ExportedElement.GetNullableRowValue<double>(row, "BottomLevel") ?? double.MaxValue;
            entity.Oberflaeche = ExportedElement.GetNullableRowValue<double>(row, "SurfaceArea");
            entity.Gelaendehoehe = ExportedElement.GetNullableRowValue<double>(row, "SurfaceLevel") ?? double.MaxValue;
            entity.Planungsstatus =
                He7NativeDomainsConverter.GetNativeHe7PlaningState(
                    ExportedElement.GetRowValueOrDefault<PlanningState>(row, "PlanningState"));
            entity.Sonderschacht = ExportedElement.GetRowValueOrDefault<bool>(row, "SpecialManhole");
            entity.Behandlung = ExportedElement.GetRowValueOrDefault<bool>(row, "SewageTreatment");
            entity.Ueberstauflaeche = ExportedElement.GetNullableRowValue<double>(row, "OverflowArea");
            entity.Strasse = ExportedElement.GetRowValue<string>(row, "Street");
            entity.Kanalart =
                He7NativeDomainsConverter.GetNativeHe7SewerSystemType(
                    ExportedElement.GetRowValueOrDefault<HeSewerType>(row, "NetworkType"));
            entity.DruckdichterDeckel = ExportedElement.GetRowValueOrDefault<bool>(row, "PressureTight");
            entity.Durchmesser = ExportedElement.GetRowValueOrDefault<int>(row, "Diameter");
            entity.SchachtLangzeitExt_Risikoklasse = ExportedElement.GetRowValue<string>(row, "RiskClass");
            entity.SchachtLangzeitExt_ZulUeberstauvolumen = ExportedElement.GetNullableRowValue<double>(row, "AllowedOverflowVolume");
            entity.SchachtLangzeitExt_Bezugsniveau = ExportedElement.GetNullableRowValue<double>(row, "ReferenceLevel");
            entity.SchachtLangzeitExt_Bagatellgrenze = ExportedElement.GetNullableRowValue<double>(row, "IgnoreOverflowThreshold");
            entity.Kopplung2D = ExportedElement.GetRowValueOrDefault<bool>(row, "Coupling2D");
            entity.Schluckvermoegen = ExportedElement.GetRowValueOrDefault<double>(row, "QmaxToSewer");

            //Stoffgroessen
            if (m_pollutantBase.Count > 0)
            {
                AssignPollutants(entity);
            }
        }

        /// <summary>
        /// Delegates to ManholePollutantHelper, passing the exporter's Model and Structure along
        /// with the entity, which is typed here as KnotenDO.
        /// </summary>
        private void AssignPollutants(KnotenDO entity)
        {
            ManholePollutantHelper.AssignPollutants(Model, Structure, entity);
        }
    }
}
