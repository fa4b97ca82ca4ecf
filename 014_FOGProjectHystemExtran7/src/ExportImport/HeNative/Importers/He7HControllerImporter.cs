/*
 * Imports HReglerDO entities into the "HController" table on top of the base pipe structure
 * assignment. It writes the ID, maximum water level and variation rate, then places the point.
 * With a non-empty geometry, the point is the centre of that polyline after conversion from the
 * calculation spatial reference to the table's reference. Otherwise the point lies midway between
 * the upper and lower manhole coordinates found by ManholeCoordinateLocator in the current import
 * mode. CreateParentImporter returns null, supplying no parent importer.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7HControllerImporter : He7PipeStructureImporter<HReglerDO>
    {
        public He7HControllerImporter(IFogStructure structure)
            : base(structure)
        {
            ElementToImportInto = Structure["HController"];
        }

        protected override IHe7NativeSectionImporter CreateParentImporter()
        {
            return null;
        }

        protected override void Assign(HReglerDO entity, IRowBuffer row)
        {
            // The base values are written first, so the controller-specific columns and location
            // set below overwrite any overlap.
            base.Assign(entity, row);
            ElementToImportInto.SetRowValue(row, "HControllerID", entity.Name);
            ElementToImportInto.SetRowValue(row, "MaxWaterLevel", entity.Maximum);
            ElementToImportInto.SetRowValue(row, "VariationRate", entity.Aenderungsmass);
            if ((entity.Geometry != null) && (!entity.Geometry.IsEmpty))
            {
                var centerPoint =
                    entity.Geometry.CreateEsriPolylineFromDotSpatialLineString(Structure.CalculationSpatialReference,
                        ElementToImportInto.ESRISpatialReference).GetCenterPoint();
                AssignToPoint(row, centerPoint.X, centerPoint.Y);
            }
            else
            {
                // Both node lookups may return null; their nullable coordinates are passed on
                // unchanged to AssignToMiddlePoint.
                var nodeSourceAbove =
                    ManholeCoordinateLocator.GetNodeCoordinates(entity.SchachtObenRef, entity.SchachtOben,
                        ImportMode);
                var nodeSourceBelow =
                    ManholeCoordinateLocator.GetNodeCoordinates(entity.SchachtUntenRef, entity.SchachtUnten,
                        ImportMode);
                AssignToMiddlePoint(row, nodeSourceAbove?.X, nodeSourceAbove?.Y, nodeSourceBelow?.X, nodeSourceBelow?.Y);
            }
        }
    }
}
