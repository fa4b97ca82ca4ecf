/*
 * Imports SchachtDO entities as plain manholes into the "Manhole" element. Before the base import
 * runs, the geodatabase cache is filled with basins and outlets. Assign uses that cache to
 * register any same-named Basin, Outlet or Soakaway record for deletion and to update group
 * assignments. Each name that is assigned is handed to the sewage treatment writer, and the writer
 * runs once after the base import has finished.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using JetBrains.Annotations;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    [InfoSource]
    internal sealed class He7PureManholesImporter : He7SingleElementCenteredSectionImporter<SchachtDO>
    {
        [NotNull]
        private readonly He7ManholeGeodatabaseCache m_geodatabaseCache;
        
        [NotNull]
        private readonly He7SewageTreatmentWriter m_sewageTreatmentWriter;

        public He7PureManholesImporter([NotNull] IFogStructure structure)
            : base(structure)
        {
            ElementToImportInto = Structure["Manhole"];
            m_geodatabaseCache = new He7ManholeGeodatabaseCache(Structure);
            m_sewageTreatmentWriter = new He7SewageTreatmentWriter();
        }

        protected override void DoImport(IHe7NativeObjectModel model)
        {
            // The caches must be filled before base.DoImport, because EnsureManholeToBePure, which
            // runs from Assign, queries them for every row.
            m_geodatabaseCache.CacheBasins();
            m_geodatabaseCache.CacheOutlets();
            base.DoImport(model);
            m_sewageTreatmentWriter.WriteSewageTreatments(model, Structure);
        }

        protected override void Assign([NotNull] SchachtDO entity, 
            [NotNull] IRowBuffer row)
        {
            // This runs before any column is set, so a name that is also stored as a special
            // structure is scheduled for removal there.
            EnsureManholeToBePure(entity);
            
            ElementToImportInto.SetRowValue(row, "ManholeID", entity.Name);
            ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
            ElementToImportInto.SetRowValue(row, "AdditionalText1", entity.Zusatztext1);
            ElementToImportInto.SetRowValue(row, "AdditionalText2", entity.Zusatztext2);
            ElementToImportInto.SetRowValue(row, "PlanningState", (short)entity.Planungsstatus);

            ElementToImportInto.SetRowValue(row, "SpecialManhole", entity.Sonderschacht);
            ElementToImportInto.SetRowValue(row, "SewageTreatment", entity.Behandlung);

            // Bottom, top and surface levels go through ConvertHe7DoubleToNullableDouble, and both
            // status flags are always written as false.
            ElementToImportInto.SetRowValue(row, "BottomLevel", ConvertHe7DoubleToNullableDouble(entity.Sohlhoehe));
            ElementToImportInto.SetRowValue(row, "BottomStatus", false);

            ElementToImportInto.SetRowValue(row, "TopLevel", ConvertHe7DoubleToNullableDouble(entity.Deckelhoehe));
            ElementToImportInto.SetRowValue(row, "TopStatus", false);

            ElementToImportInto.SetRowValue(row, "XCoord", entity.XKoordinate);
            ElementToImportInto.SetRowValue(row, "YCoord", entity.YKoordinate);

            ElementToImportInto.SetRowValue(row, "OverflowArea", entity.Ueberstauflaeche);
            ElementToImportInto.SetRowValue(row, "Street", entity.Strasse);
            ElementToImportInto.SetRowValue(row, "PressureTight", entity.DruckdichterDeckel);
            ElementToImportInto.SetRowValue(row, "SurfaceLevel", ConvertHe7DoubleToNullableDouble(entity.Gelaendehoehe));
            ElementToImportInto.SetRowValue(row, "SurfaceArea", entity.Oberflaeche);
            // Kanalart is converted to the sewer system type and stored as a short.
            ElementToImportInto.SetRowValue(row, "NetworkType", (short)He7NativeDomainsConverter.GetHeSewerSystemType(entity.Kanalart));
            ElementToImportInto.SetRowValue(row, "Diameter", entity.Durchmesser);

            ElementToImportInto.SetRowValue(row, "RiskClass", entity.SchachtLangzeitExt_Risikoklasse);
            ElementToImportInto.SetRowValue(row, "AllowedOverflowVolume", entity.SchachtLangzeitExt_ZulUeberstauvolumen);
            ElementToImportInto.SetRowValue(row, "ReferenceLevel", entity.SchachtLangzeitExt_Bezugsniveau);
            ElementToImportInto.SetRowValue(row, "IgnoreOverflowThreshold", entity.SchachtLangzeitExt_Bagatellgrenze);
            AssignToPoint(row, entity.XKoordinate, entity.YKoordinate);
            // Records the name for WriteSewageTreatments, which runs once after all rows have been
            // assigned.
            m_sewageTreatmentWriter.AddNodeId(entity.Name);
        }

        private void EnsureManholeToBePure([NotNull] SchachtDO entity)
        {
            // A name can match more than one of the three kinds, and each match registers its own
            // deletion.
            if (m_geodatabaseCache.IsBasinManhole(entity.Name))
            {
                DeletingTask.RegisterForDelete("Basin", entity.Name);
            }
            if (m_geodatabaseCache.IsOutletManhole(entity.Name))
            {
                DeletingTask.RegisterForDelete("Outlet", entity.Name);
            }
            if (m_geodatabaseCache.IsSoakawayManhole(entity.Name))
            {
                DeletingTask.RegisterForDelete("Soakaway", entity.Name);
            }
            // Group assignments are updated once when at least one kind matched, even if several
            // did.
            if (m_geodatabaseCache.IsBasinManhole(entity.Name)
                || m_geodatabaseCache.IsOutletManhole(entity.Name)
                || m_geodatabaseCache.IsSoakawayManhole(entity.Name))
            {
                UpdateGroupAssignmentsForEntity(entity);
            }
        }
        
        /// <summary>
        /// double.MaxValue is turned into null and every other value passes through unchanged. For
        /// example, a Sohlhoehe of double.MaxValue writes a null BottomLevel, while 0.0 writes 0.0.
        /// </summary>
        private double? ConvertHe7DoubleToNullableDouble(double value)
        {
            if (Equals(value, double.MaxValue))
            {
                return null;
            }
            return value;
        }
    }
}
