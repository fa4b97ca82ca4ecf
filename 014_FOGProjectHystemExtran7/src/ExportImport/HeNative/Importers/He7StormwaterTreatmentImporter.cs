/*
 * Copies one RegenwasserbehandlungDO per Assign call into a row of the StormwaterTreatment
 * element. Each property is written to a named column, and the values passed through a short cast
 * are stored as numbers. The row's point shape is set last. The constructor picks the target
 * element, and Assign and AssignPointGeometry write through it. Every shape, point or empty, is
 * built in that element's spatial reference, so all rows of the element share one reference.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7StormwaterTreatmentImporter :
        He7SingleElementCenteredSectionImporter<RegenwasserbehandlungDO>
    {
        public He7StormwaterTreatmentImporter(IFogStructure structure) : base(structure)
        {
            // The element is looked up by key once, here. Every SetRowValue call and both geometry
            // calls then go through this ElementToImportInto.
            ElementToImportInto = Structure["StormwaterTreatment"];
        }

        protected override void Assign(RegenwasserbehandlungDO entity, IRowBuffer row)
        {
            // The entity's Name becomes StormwaterTreatmentID. Haltung goes into InletID exactly
            // as the entity holds it, so the link is stored, not resolved or checked here.
            ElementToImportInto.SetRowValue(row, "StormwaterTreatmentID", entity.Name);

            ElementToImportInto.SetRowValue(row, "InletID", entity.Haltung);

            ElementToImportInto.SetRowValue(row, "Area1", entity.Flaeche1qm);
            ElementToImportInto.SetRowValue(row, "Area2", entity.Flaeche2qm);
            ElementToImportInto.SetRowValue(row, "DrainagePercentage", entity.Drainage);
            ElementToImportInto.SetRowValue(
                row, "HydraulicConductivity1", entity.HydrLeitfaehigkeit1);
            ElementToImportInto.SetRowValue(
                row, "HydraulicConductivity2", entity.HydrLeitfaehigkeit2);
            ElementToImportInto.SetRowValue(
                row, "OverflowTroughToDitch", entity.UeberlaufMuldeRigole);
            ElementToImportInto.SetRowValue(
                row, "OverflowToSewerSystem", entity.UeberlaufInKanalnetz);
            // Planungsstatus, Typ and EntleerungTyp are cast to short, so their columns receive
            // the numeric value of each, not a name or text.
            ElementToImportInto.SetRowValue(
                row, "PlanningState", (short)entity.Planungsstatus);
            ElementToImportInto.SetRowValue(row, "Remark", entity.Kommentar);
            ElementToImportInto.SetRowValue(row, "Street", entity.Strasse);
            ElementToImportInto.SetRowValue(row, "Type", (short)entity.Typ);
            ElementToImportInto.SetRowValue(
                row, "ThrottleFlowRate", entity.Drosselleistung);
            ElementToImportInto.SetRowValue(row, "Volume1", entity.Volumen1);
            ElementToImportInto.SetRowValue(row, "Volume2", entity.Volumen2);
            ElementToImportInto.SetRowValue(
                row, "MaxCatchmentYieldFactor", entity.MaxAbflussspende);
            ElementToImportInto.SetRowValue(
                row, "MinThrottleFlowRate", entity.MinDrosselleistung);
            ElementToImportInto.SetRowValue(
                row, "EvaporationFactor", entity.FaktorVerdunstung);
            ElementToImportInto.SetRowValue(row, "TimePatternId", entity.Zeitmuster);
            ElementToImportInto.SetRowValue(
                row, "EmptyingDuringRain", entity.EntleerungBeiRegen);
            ElementToImportInto.SetRowValue(row, "EmptyingType", (short)entity.EntleerungTyp);
            ElementToImportInto.SetRowValue(
                row, "EmptyingDirect", entity.EntleerungDirekt);
            ElementToImportInto.SetRowValue(
                row, "EmptyingNumberOfInhabitants", entity.EntleerungAnzEinwohner);
            ElementToImportInto.SetRowValue(
                row, "EmptyingWaterConsumption", entity.EntleerungWasserverbrauch);
            ElementToImportInto.SetRowValue(
                row, "DrainPipeElevationAboveDitchInvert",
                entity.DraenrohrsohleUeberRigolensohle);

            AssignPointGeometry(entity, row);
        }

        /// <summary>
        /// Writing the shape requires the row to be a feature buffer. A row of a plain table would
        /// make the IFeatureBuffer cast throw InvalidCastException.
        /// </summary>
        private void AssignPointGeometry(RegenwasserbehandlungDO entity, IRowBuffer row)
        {
            // A point is built only when both coordinates have a value and neither is zero;
            // otherwise the row gets an empty point geometry. For X=3500000 and Y=0 the Y test
            // fails and the shape is empty, so a zero coordinate counts the same as a missing one.
            // The ?? 0 fallbacks never take effect, because the condition has already ruled out
            // null.
            var shape = entity.XKoordinate != null && entity.XKoordinate.Value != 0 &&
                        entity.YKoordinate != null && entity.YKoordinate.Value != 0
                ? GeometryUtils.CreatePoint(entity.XKoordinate ?? 0, entity.YKoordinate ?? 0,
                                            ElementToImportInto.ESRISpatialReference)
                : GeometryUtils.CreateEmptyGeometry(esriGeometryType.esriGeometryPoint,
                                                    ElementToImportInto.ESRISpatialReference);

            ((IFeatureBuffer)row).Shape = shape;
        }
    }
}
