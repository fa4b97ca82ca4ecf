/*
 * Writes a "Manhole" row for each node of any KnotenDO type, so it can serve as the parent
 * importer for structures such as outlets. DoImport caches the outlet, basin and soakaway names of
 * the native model. Assign uses these to set the Outlet and Storage flags and to copy
 * structure-specific fields. Each assigned node's name is collected by the sewage treatment
 * writer, which writes the treatments once the base import has finished. Missing coordinates are
 * derived from pipes only for nodes that carry such a structure.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7ParentManholesImporter<T>
        : He7SingleElementCenteredSectionImporter<T>
        where T : KnotenDO
    {
        private He7MissingNodeCoordinatesLocator m_missingCoordinatesLocator;
        private He7NativeManholesCache m_nativeCache;
        /// <summary>
        /// Created once per importer instance. It collects node names in Assign and uses them after
        /// the base import.
        /// </summary>
        private readonly He7SewageTreatmentWriter m_sewageTreatmentWriter;

        public He7ParentManholesImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["Manhole"];
            m_sewageTreatmentWriter = new He7SewageTreatmentWriter();
        }

        protected override void DoImport(IHe7NativeObjectModel model)
        {
            // The cache is built from the native model, not the geodatabase, so the flags reflect
            // the data being imported.
            m_nativeCache = new He7NativeManholesCache(model);
            m_nativeCache.CacheBasins();
            m_nativeCache.CacheSoakaways();
            m_nativeCache.CacheOutlets();

            m_missingCoordinatesLocator = new He7MissingNodeCoordinatesLocator
                                          {
                                              TargetSpatialReference = ElementToImportInto
                                                  .ESRISpatialReference
                                          };
            m_missingCoordinatesLocator.Initialize();

            base.DoImport(model);

            // Runs after the base import, so every node name added in Assign is already collected.
            m_sewageTreatmentWriter.WriteSewageTreatments(model, Structure);
        }

        protected override void Assign(T entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            ElementToImportInto.SetRowValue(row, "ManholeID", entity.Name);
            ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
            ElementToImportInto.SetRowValue(row, "AdditionalText1", entity.Zusatztext1);
            ElementToImportInto.SetRowValue(row, "AdditionalText2", entity.Zusatztext2);
            ElementToImportInto.SetRowValue(row, "PlanningState", (short)entity.Planungsstatus);
            ElementToImportInto.SetRowValue(row, "SpecialManhole", entity.Sonderschacht);
            ElementToImportInto.SetRowValue(row, "SewageTreatment", entity.Behandlung);

            ElementToImportInto.SetRowValue(row, "BottomLevel", entity.Sohlhoehe);
            // Each status flag is written as false next to its level.
            ElementToImportInto.SetRowValue(row, "BottomStatus", false);
            ElementToImportInto.SetRowValue(row, "TopLevel", entity.Gelaendehoehe);
            ElementToImportInto.SetRowValue(row, "TopStatus", false);
            ElementToImportInto.SetRowValue(row, "XCoord", entity.XKoordinate);
            ElementToImportInto.SetRowValue(row, "YCoord", entity.YKoordinate);
            // SurfaceLevel takes the same Gelaendehoehe value as TopLevel.
            ElementToImportInto.SetRowValue(row, "SurfaceLevel", entity.Gelaendehoehe);
            ElementToImportInto.SetRowValue(row, "SurfaceLevelStatus", false);

            // These flags come from name lookups in the native cache, not from the entity's type.
            // A flagged node whose entity is not the matching subtype gets the flag but not the
            // subtype fields.
            bool isOutlet = IsOutlet(entity.Name);
            bool isBasin = IsBasin(entity.Name);
            bool isSoakaway = IsSoakaway(entity.Name);
            
            if (isOutlet)
            {
                ElementToImportInto.SetRowValue(row, "Outlet", true);

                if (entity is AuslassDO outlet)
                    ElementToImportInto.SetRowValue(row, "Street", outlet.Strasse);
            }

            if (isBasin)
                ElementToImportInto.SetRowValue(row, "Storage", true);

            // Basins and soakaways both set the same Storage flag.
            if (isSoakaway)
                ElementToImportInto.SetRowValue(row, "Storage", true);

            if (isBasin || isSoakaway)
            {
                if (entity is SpeicherbauwerkDO storageStructure)
                {
                    ElementToImportInto.SetRowValue(row, "RiskClass", storageStructure.SchachtLangzeitExt_Risikoklasse);
                    ElementToImportInto.SetRowValue(row, "AllowedOverflowVolume", storageStructure.SchachtLangzeitExt_ZulUeberstauvolumen);
                    ElementToImportInto.SetRowValue(row, "ReferenceLevel", storageStructure.SchachtLangzeitExt_Bezugsniveau);
                    ElementToImportInto.SetRowValue(row, "Street", storageStructure.Strasse);
                    ElementToImportInto.SetRowValue(row, "IgnoreOverflowThreshold", storageStructure.SchachtLangzeitExt_Bagatellgrenze);
                }
            }

            // Only outlet, basin or soakaway nodes with a null X get derived coordinates. A plain
            // manhole with a null X passes its null values straight to AssignToPoint.
            if ((isOutlet || isBasin || isSoakaway) && (entity.XKoordinate is null))
            {
                m_missingCoordinatesLocator.DeriveViaPipe(entity);
                AssignToPoint(row, m_missingCoordinatesLocator.MissingX, m_missingCoordinatesLocator.MissingY);
            }
            else
            {
                AssignToPoint(row, entity.XKoordinate, entity.YKoordinate);
            }

            // Registers the node for the sewage treatment write in DoImport.
            m_sewageTreatmentWriter.AddNodeId(entity.Name);
        }

        /// <summary>
        /// Like the two checks below, this needs m_nativeCache, which DoImport creates before the
        /// base import.
        /// </summary>
        private bool IsOutlet(string nodeId)
        {
            return m_nativeCache.ContainsOutlet(nodeId);
        }

        private bool IsBasin(string nodeId)
        {
            return m_nativeCache.ContainsBasin(nodeId);
        }
        
        private bool IsSoakaway(string nodeID)
        {
            return m_nativeCache.ContainsSoakaway(nodeID);
        }
    }
}
