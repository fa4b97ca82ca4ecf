/*
 * Imports catchment areas into the "Catchment" feature class, one feature per area, carrying their
 * identifying and text fields and a polygon projected into the layer's spatial reference. Insert
 * and update use the same filter: they accept only objects that are catchment areas and neither
 * dry-weather areas nor pipe-segment areas.
 */
using Evdania.Extran.Data.DataObjects;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// An object that can import <see cref="GipsEinzugsflaecheDO"/>s to the Layer.
    /// </summary>
    internal sealed class He7CatchmentImporter : He7SingleElementCenteredSectionImporter<GipsEinzugsflaecheDO>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7CatchmentImporter"/> class.
        /// </summary>
        /// <param name="structure">The structure.</param>
        public He7CatchmentImporter(IFogStructure structure) :
            base(structure)
        {
            // All rows and shapes are written to the "Catchment" element.
            ElementToImportInto = Structure["Catchment"];
        }

        /// <summary>
        /// The base check comes first; if the base rejects the entity, it is rejected. Otherwise,
        /// for example, an entity with IsEinzugsflaeche true and both other flags false returns
        /// false and is inserted, while the same entity with IsHaltungsflaeche true returns true
        /// and is skipped.
        /// </summary>
        protected override bool CantInsertEntity(GipsEinzugsflaecheDO entity)
        {
            if (base.CantInsertEntity(entity))
            {
                return true;
            }
            return !entity.IsEinzugsflaeche || entity.IsTwEinzugsflaeche || entity.IsHaltungsflaeche;
        }

        /// <summary>
        /// Uses the same rule as CantInsertEntity, so an existing row for an excluded area type is
        /// not updated.
        /// </summary>
        protected override bool CantUpdateEntity(GipsEinzugsflaecheDO entity)
        {
            if (base.CantUpdateEntity(entity))
            {
                return true;
            }
            return !entity.IsEinzugsflaeche || entity.IsTwEinzugsflaeche || entity.IsHaltungsflaeche;
        }
        /// <summary>
        /// Assigns the specified entity to the databse row.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="row">The row.</param>
        protected override void Assign(GipsEinzugsflaecheDO entity, IRowBuffer row)
        {
            ElementToImportInto.SetRowValue(row, nameof(CatchmentWarehouse.CatchmentID), entity.Name);
            ElementToImportInto.SetRowValue(row, nameof(CatchmentWarehouse.Remark), entity.Kommentar);
            ElementToImportInto.SetRowValue(row, nameof(CatchmentWarehouse.AdditionalText1), entity.Zusatztext1);
            ElementToImportInto.SetRowValue(row, nameof(CatchmentWarehouse.AdditionalText2), entity.Zusatztext2);
            // AlkisId is stored in the Kennzeichen field, and Haltung in StormInletID.
            ElementToImportInto.SetRowValue(row, nameof(CatchmentWarehouse.Kennzeichen), entity.AlkisId);
            ElementToImportInto.SetRowValue(row, nameof(CatchmentWarehouse.StormInletID), entity.Haltung);
            ElementToImportInto.SetRowValue(row, nameof(CatchmentWarehouse.StormwaterTreatmentID), entity.Regenwasserbehandlung);

            // The polygon is projected from the calculation spatial reference into the layer's
            // spatial reference, and the row is assumed to be a feature buffer.
            IGeometry shape = DotSpatialPolygonConverter.CreateEsriPolygonFromDotSpatialMultipolygon(entity.Geometry, Structure.CalculationSpatialReference, ElementToImportInto.ESRISpatialReference);
            (row as IFeatureBuffer).Shape = shape;
        }
    }
}
