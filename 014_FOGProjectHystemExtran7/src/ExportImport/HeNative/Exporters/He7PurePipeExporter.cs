/*
 * Exports pipe rows into RohrDO entities and settles id clashes with pipe-based structures. The
 * geodatabase cache holds every structure kind plus the connection points, and the model cache
 * holds the existing structures. An id used in the database by an orifice, pump, throttle, weir,
 * valve, H controller or Q controller counts as a base for a structure. Model clashes and their
 * deletion are handed to He7PipeStructureTypes, with RohrDO as the type argument. When the option
 * to ignore pipes without connection points is set, AdditionalQuery narrows the exported rows to
 * the ids of the connection points.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters.Auxiliary;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal class He7PurePipeExporter : He7PotentialParentExporter<RohrDO>
    {
        private readonly He7PipeGeodatabaseCache m_databaseCache;
        private He7NativePipesCache m_modelCache;
        /// <summary>
        /// This helper is shared by the model-clash check and the deletion, so both work on the
        /// same set of structure types.
        /// </summary>
        private readonly He7PipeStructureTypes m_pipeStructureTypes = new He7PipeStructureTypes();

        public He7PurePipeExporter(IFogProject project) : base(project)
        {
            ExportedElement = Structure["Pipe"];
            m_databaseCache = new He7PipeGeodatabaseCache(project.Structure);
        }

        protected override void CacheConcurrentDatabaseStructures()
        {
            // Connection points are cached here as well, because Assign calls HasConnectionPoint
            // for every pipe.
            m_databaseCache.CacheAllStructures();
            m_databaseCache.CacheConnectionPoints();
        }

        protected override void CacheExistingIds(IHe7NativeObjectModel model)
        {
            base.CacheExistingIds(model);

            // The model cache is created per export from the target model, so
            // HasConcurrentItemOfSameId works only after CacheExistingIds has run.
            m_modelCache = new He7NativePipesCache(model);
            m_modelCache.CacheStructures();
        }

        protected override bool IsBaseForStructure(string id)
        {
            return m_databaseCache.IsOrifice(id) || m_databaseCache.IsPump(id) || m_databaseCache.IsThrottle(id) ||
                    m_databaseCache.IsWeir(id) || m_databaseCache.IsValve(id) || m_databaseCache.HasHController(id) || m_databaseCache.HasQController(id);
        }

        protected override bool HasConcurrentItemOfSameId(string id)
        {
            return m_pipeStructureTypes.HasConcurrentItemOfSameIdInModelCache<RohrDO>(m_modelCache, id);
        }

        protected override void DeleteConcurrentsInModel(IHe7NativeObjectModel model, string id)
        {
            m_pipeStructureTypes.DeleteConcurrentsInModel<RohrDO>(model, id);
        }

        protected override void Assign(RohrDO entity, IRowBuffer row)
        {
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");
            entity.Zusatztext1 = ExportedElement.GetRowValue<string>(row, "AdditionalText1");
            entity.Zusatztext2 = ExportedElement.GetRowValue<string>(row, "AdditionalText2");
            entity.SchachtOben = ExportedElement.GetRowValue<string>(row, "FromManholeID");
            entity.SchachtUnten = ExportedElement.GetRowValue<string>(row, "ToManholeID");
            // Invert levels, diameter and length fall back through GetRowValueOrDefault, while
            // Width and both cross-section slopes stay nullable.
            entity.SohlhoeheOben = ExportedElement.GetRowValueOrDefault<double>(row, "FromLevel");
            entity.SohlhoeheUnten = ExportedElement.GetRowValueOrDefault<double>(row, "ToLevel");
            entity.Planungsstatus =
                He7NativeDomainsConverter.GetNativeHe7PlaningState(
                    ExportedElement.GetRowValueOrDefault<PlanningState>(row, "PlanningState"));
            entity.Profiltyp =
                He7NativeDomainsConverter.GetNativeHe7CrossSectionType(
                    ExportedElement.GetRowValueOrDefault<He7StandardCrossSections>(row, "CrossSectionType"));
            entity.Sonderprofilbezeichnung = ExportedElement.GetRowValue<string>(row, "SpecialCrossSectionId");
            entity.Geometrie1 = ExportedElement.GetRowValueOrDefault<double>(row, "Diameter");
            entity.Geometrie2 = ExportedElement.GetNullableRowValue<double>(row, "Width");
            entity.Geometrie3 = ExportedElement.GetNullableRowValue<double>(row, "CrossSectionSlopeLeft");
            entity.Geometrie4 = ExportedElement.GetNullableRowValue<double>(row, "CrossSectionSlopeRight");
            entity.Laenge = ExportedElement.GetRowValueOrDefault<double>(row, "Length");

            // Kb roughness is written as read, and every other type is stored as its reciprocal:
            // 75, for example, becomes 1/75 ≈ 0.0133. A value whose magnitude is below
            // double.Epsilon is passed through unchanged, so the division never runs on zero.
            PipeRoughnessType roughnessType = ExportedElement.GetRowValueOrDefault<PipeRoughnessType>(row, "RoughnessType");
            entity.Rauigkeitsansatz = He7NativeDomainsConverter.GetNativeHe7RoughnessType(roughnessType);
            var pipeRoughnessValue = ExportedElement.GetRowValueOrDefault<double>(row, "Roughness");
            entity.Rauigkeitsbeiwert = roughnessType == PipeRoughnessType.Kb || Math.Abs(pipeRoughnessValue) < double.Epsilon
                                           ? pipeRoughnessValue
                                           : 1 / pipeRoughnessValue;
            entity.Rueckschlagklappe = ExportedElement.GetRowValueOrDefault<bool>(row, "NoReturnFlow");
            entity.Anzahl = ExportedElement.GetNullableRowValue<int>(row, "PipesNumber");
            // Querschnitt is always cleared here, while the profile data goes into Profiltyp,
            // Sonderprofilbezeichnung and the Geometrie fields.
            entity.Querschnitt = null;
            entity.Strasse = ExportedElement.GetRowValue<string>(row, "Street");
            entity.Kanalart =
                He7NativeDomainsConverter.GetNativeHe7SewerSystemType(
                    ExportedElement.GetRowValueOrDefault<HeSewerType>(row, "Type"));
            entity.Abflussart =
                He7NativeDomainsConverter.GetNativeHe7PipeFlowSystemType(
                    ExportedElement.GetRowValueOrDefault<PipeSystem>(row, "System"));
            // A null IndividualRoughness becomes false.
            entity.Individualkonzept = ExportedElement.GetNullableRowValue<bool>(row, "IndividualRoughness") ?? default(bool);
            entity.Eintrittsverlust = ExportedElement.GetNullableRowValue<double>(row, "EntryLoss");
            entity.Wandreibungsverlust = ExportedElement.GetNullableRowValue<double>(row, "WallFrictionLoss");
            entity.Austrittsverlust = ExportedElement.GetNullableRowValue<double>(row, "Exitloss");
            entity.Materialart =
                He7NativeDomainsConverter.GetNativeMaterialType(
                    ExportedElement.GetRowValueOrDefault<HeMaterialType>(row, "Material"));
            entity.Inliner = ExportedElement.GetRowValueOrDefault<bool>(row, "Inliner");
            entity.Wanddicke = ExportedElement.GetNullableRowValue<double>(row, "WallThickness");
            entity.HaltungLangzeitExt_Bebauungsklasse =
                He7NativeDomainsConverter.GetNativePipeBuildingClass(
                    ExportedElement.GetRowValueOrDefault<He7BuildingClass>(row, "BuildingClass"));
            entity.HaltungLangzeitExt_RegenspendeHaeufigkeit = ExportedElement.GetNullableRowValue<double>(row, "AhaRainfallFrequency");
            entity.Teileinzugsgebiet = ExportedElement.GetRowValue<string>(row, "SettlementTypeId");
            entity.Einzugsgebiet = ExportedElement.GetRowValueOrDefault<double>(row, "TotalSanitaryCatchmentArea");
            // A pipe whose name has no entry among the cached connection points is flagged as
            // Transporthaltung.
            entity.Transporthaltung = !m_databaseCache.HasConnectionPoint(entity.Name);
            // The row's line geometry is converted into a DotSpatial line string in the
            // calculation spatial reference.
            entity.Geometry = DotSpatialPolylineConverter.GetDotSpatialLineStringFromEsriRow(row, Structure.CalculationSpatialReference);

        }

        /// <summary>
        /// The query is rebuilt on every read of the property, so the connection-point ids are
        /// fetched again each time.
        /// </summary>
        protected override string AdditionalQuery => CreateAdditionalQuery();

        private string CreateAdditionalQuery()
        {
            // Without the option, no extra filter is returned (null). With it, rows are limited to
            // those whose PipeID is among the connection-point ids. When there are no ids at all,
            // the query from FogQueryConstructor.False is returned instead of an empty id list.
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
            return FogQueryConstructor.IdFieldInList(ExportedElement, "PipeID", ids);
        }
    }
}
