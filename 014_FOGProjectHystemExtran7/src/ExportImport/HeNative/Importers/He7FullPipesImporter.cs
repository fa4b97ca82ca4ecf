/*
 * Copies each pipe record from the native model into a row of the "Pipe" element, one field at a
 * time, and gives the row a polyline shape. DoImport fills the native pipe cache and the
 * geodatabase cache, then hands control to the base importer, which calls Assign once per entity.
 * The caches must be filled before Assign runs, because EnsurePipeToBePure queries the geodatabase
 * cache. For entities other than H and Q controllers, other structures stored under the pipe's ID
 * are first queued for deletion. The shape comes from the entity's own line when it has one;
 * otherwise it is built from the coordinates of its two manholes, found through
 * ManholeCoordinateLocator.
 */
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary;
using Evdania.Extran.Data.DataObjects;



namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// Imports complete Pipes. 
    /// </summary>
    internal class He7FullPipesImporter<T> : He7SingleElementCenteredSectionImporter<T>, IHe7NativeManholeLocatorUser
        where T : RohrDO
    {
        #region - - - - - - Fields - - - - - -

        /// <summary>
        /// Rebuilt from the model being imported on each DoImport call, and null before the first
        /// import.
        /// </summary>
        private He7NativePipesCache m_nativeCache;

        /// <summary>
        /// Built once from the structure in the constructor, then refilled by CacheAllStructures at
        /// the start of every import.
        /// </summary>
        private readonly He7PipeGeodatabaseCache m_geodatabaseCache;

        /// <summary>
        /// Used by EnsurePipeToBePure to queue other structures that share a pipe's ID for
        /// deletion.
        /// </summary>
        private readonly He7PipeStructureTypes m_structureTypes = new He7PipeStructureTypes();

        #endregion Fields

        /// <summary>
        /// Binds the importer to the "Pipe" element, so every SetRowValue call below writes into
        /// that element's fields.
        /// </summary>
        public He7FullPipesImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["Pipe"];
            m_geodatabaseCache = new He7PipeGeodatabaseCache(Structure);
        }


        /// <summary>
        /// The order matters: both caches are filled before base.DoImport, because the per-entity
        /// Assign calls that it drives read them.
        /// </summary>
        protected override void DoImport(IHe7NativeObjectModel model)
        {
            m_nativeCache = new He7NativePipesCache(model);
            m_nativeCache.CacheStructures();
            m_geodatabaseCache.CacheAllStructures();
            base.DoImport(model);
        }

        protected override void Assign(T entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            // H and Q controller entities are also of the pipe type but skip the purity check;
            // every other pipe first has other structures under its ID handled.
            if (!(entity is HReglerDO) && !(entity is QReglerDO))
            {
                EnsurePipeToBePure(entity);
            }

            // Called on the entity before any of its values, including the cross-section values
            // Geometrie1 to Geometrie4, are copied into the row.
            entity.SetProfilbreite();
            ElementToImportInto.SetRowValue(row, "PipeID", entity.Name);
            ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
            ElementToImportInto.SetRowValue(row, "AdditionalText1", entity.Zusatztext1);
            ElementToImportInto.SetRowValue(row, "AdditionalText2", entity.Zusatztext2);
            // Native domain values are mapped to the target's coded values and cast to short where
            // the field stores a short.
            ElementToImportInto.SetRowValue(row, "PlanningState", (short) He7NativeDomainsConverter.GetHePlaningState(entity.Planungsstatus));
            ElementToImportInto.SetRowValue(row, "FromManholeID", entity.SchachtOben);
            ElementToImportInto.SetRowValue(row, "ToManholeID", entity.SchachtUnten);
            ElementToImportInto.SetRowValue(row, "FromLevel", entity.SohlhoeheOben);
            ElementToImportInto.SetRowValue(row, "ToLevel", entity.SohlhoeheUnten);
            ElementToImportInto.SetRowValue(row, "CrossSectionType", (short) (int) He7NativeDomainsConverter.GetHeCrossSectionType(entity.Profiltyp));
            ElementToImportInto.SetRowValue(row, "SpecialCrossSectionId", entity.Sonderprofilbezeichnung);
            ElementToImportInto.SetRowValue(row, "Diameter", entity.Geometrie1);
            ElementToImportInto.SetRowValue(row, "Width", entity.Geometrie2);
            ElementToImportInto.SetRowValue(row, "CrossSectionSlopeLeft", entity.Geometrie3);
            ElementToImportInto.SetRowValue(row, "CrossSectionSlopeRight", entity.Geometrie4);
            ElementToImportInto.SetRowValue(row, "Length", entity.Laenge);
            var roughnessType = He7NativeDomainsConverter.GetHeRoughnessType(entity.Rauigkeitsansatz);
            ElementToImportInto.SetRowValue(row, "RoughnessType", roughnessType);
            // When the roughness type is anything other than Kb and the coefficient is non-zero,
            // the reciprocal is stored, so 0.0125 becomes 80. A Kb value, or a zero, is written
            // unchanged, which also avoids dividing by zero.
            ElementToImportInto.SetRowValue(row, "Roughness", roughnessType != PipeRoughnessType.Kb && entity.Rauigkeitsbeiwert != 0 ? 1 / entity.Rauigkeitsbeiwert : entity.Rauigkeitsbeiwert);
            ElementToImportInto.SetRowValue(row, "NoReturnFlow", entity.Rueckschlagklappe);
            ElementToImportInto.SetRowValue(row, "PipesNumber", entity.Anzahl);
            ElementToImportInto.SetRowValue(row, "Slope", entity.Gefaelle);
            ElementToImportInto.SetRowValue(row, "Street", entity.Strasse);
            ElementToImportInto.SetRowValue(row, "Type", (short)He7NativeDomainsConverter.GetHeSewerSystemType(entity.Kanalart));
            ElementToImportInto.SetRowValue(row, "System", He7NativeDomainsConverter.GetHePipeFlowSystemType(entity.Abflussart));
            ElementToImportInto.SetRowValue(row, "IndividualRoughness", entity.Individualkonzept);
            ElementToImportInto.SetRowValue(row, "EntryLoss", entity.Eintrittsverlust);
            ElementToImportInto.SetRowValue(row, "WallFrictionLoss", entity.Wandreibungsverlust);
            ElementToImportInto.SetRowValue(row, "Exitloss", entity.Austrittsverlust);
            // Written as Pipe for every entity this importer handles, controller entities
            // included.
            ElementToImportInto.SetRowValue(row, "StructureType", HePipeStructureType.Pipe);
            ElementToImportInto.SetRowValue(row, "Material", (short) He7NativeDomainsConverter.GetHeMaterialType(entity.Materialart));
            ElementToImportInto.SetRowValue(row, "WallThickness", entity.Wanddicke);
            ElementToImportInto.SetRowValue(row, "Inliner", entity.Inliner);
            ElementToImportInto.SetRowValue(row, "BuildingClass", (short) He7NativeDomainsConverter.GetHePipeBuildingClass(entity.HaltungLangzeitExt_Bebauungsklasse));
            ElementToImportInto.SetRowValue(row, "AhaRainfallFrequency", entity.HaltungLangzeitExt_RegenspendeHaeufigkeit);
            ElementToImportInto.SetRowValue(row, "SettlementTypeId", entity.Teileinzugsgebiet);
            ElementToImportInto.SetRowValue(row, "TotalSanitaryCatchmentArea", entity.Einzugsgebiet);
            // The value is derived rather than read: it is true only when the catchment area is
            // greater than zero, so 0 gives false.
            ElementToImportInto.SetRowValue(row, "IndividualSanitaryCatchmentArea", entity.Einzugsgebiet > 0);

            // The entity's own line is preferred; a null or empty line falls back to the manhole
            // coordinates.
            if (entity.Geometry != null && !entity.Geometry.IsEmpty)
            {
                ((ESRI.ArcGIS.Geodatabase.IFeatureBuffer)row).Shape = DotSpatialPolylineConverter.CreateEsriPolylineFromDotSpatialLineString(entity.Geometry,
                    Structure.CalculationSpatialReference, ElementToImportInto.ESRISpatialReference);
            }
            else
            {
                // Each lookup uses the manhole's reference, its ID and the current import mode. A
                // manhole that is not found yields null coordinates, which the ?. operators pass
                // on to AssignToLine as nulls.
                var fromCrd = ManholeCoordinateLocator.GetNodeCoordinates(entity.SchachtObenRef, entity.SchachtOben, ImportMode);
                var toCrd = ManholeCoordinateLocator.GetNodeCoordinates(entity.SchachtUntenRef, entity.SchachtUnten, ImportMode);
                AssignToLine(row, fromCrd?.X, fromCrd?.Y, toCrd?.X, toCrd?.Y);
            }
        }
        /// <summary>
        /// Must be set before an import in which any entity lacks its own line, because Assign
        /// dereferences it directly.
        /// </summary>
        public IManholeCoordinateLocator ManholeCoordinateLocator { get; set; }

        /// <summary>
        /// Queues any other structures stored under the pipe's name for deletion through
        /// DeletingTask. If the cache then records that ID as an H or Q controller, orifice, valve,
        /// pump, throttle or weir, the entity's group assignments are updated.
        /// </summary>
        private void EnsurePipeToBePure(T entity)
        {
            m_structureTypes.AddConcurrentStructuresToDeleting<T>(m_geodatabaseCache, entity.Name, DeletingTask);
            var pipeId = entity.Name;
            if (m_geodatabaseCache.HasHController(pipeId) || m_geodatabaseCache.HasQController(pipeId) ||
                m_geodatabaseCache.IsOrifice(pipeId) || m_geodatabaseCache.IsValve(pipeId) ||
                m_geodatabaseCache.IsPump(pipeId) || m_geodatabaseCache.IsThrottle(pipeId) || m_geodatabaseCache.IsWeir(pipeId))
            {
                UpdateGroupAssignmentsForEntity(entity);
            }
        }
    }
}
