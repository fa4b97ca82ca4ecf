/*
 * Fills one row of the Inlets element per StrassenablaufDO: the name goes in as the inlet ID, four
 * more properties go in as columns, and then a point shape is taken from the entity's own geometry
 * in the element's spatial reference.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7StreetInletImporter : He7SingleElementCenteredSectionImporter<StrassenablaufDO>
    {
        public He7StreetInletImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["Inlets"];
        }

        protected override void Assign(StrassenablaufDO entity, IRowBuffer row)
        {
            ElementToImportInto.SetRowValue(row, "InletID", entity.Name);
            
            ElementToImportInto.SetRowValue(row, "ManholeConnection", entity.Anschlussschacht);
            ElementToImportInto.SetRowValue(row, "Street", entity.Strasse);
            ElementToImportInto.SetRowValue(row, "SurfaceArea", entity.Oberflaeche);
            ElementToImportInto.SetRowValue(row, "QmaxToSewer", entity.Schluckvermoegen);

            AssignPointGeometry(entity, row);
        }

        /// <summary>
        /// The row must be a feature buffer for the shape to be set; a plain table row would fail
        /// the cast.
        /// </summary>
        private void AssignPointGeometry(StrassenablaufDO entity, IRowBuffer row)
        {
            // Only a null Geometry yields an empty point. There is no zero check, unlike the
            // stormwater treatment importer, so a geometry at X=0 and Y=0 is written as a real
            // point at the origin.
            var shape = entity.Geometry != null
                ? GeometryUtils.CreatePoint(entity.Geometry.X, entity.Geometry.Y,
                                            ElementToImportInto.ESRISpatialReference)
                : GeometryUtils.CreateEmptyGeometry(esriGeometryType.esriGeometryPoint,
                                                    ElementToImportInto.ESRISpatialReference);

            ((IFeatureBuffer)row).Shape = shape;
        }
    }
}
