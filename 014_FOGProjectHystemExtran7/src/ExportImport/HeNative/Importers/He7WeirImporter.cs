/*
 * Imports each WehrDO into the Weir element and places its center point between the upper and
 * lower manhole coordinates. When one end has no coordinates and that end's node is an AuslassDO,
 * m_missingCoordinatesLocator supplies substitute coordinates relative to the known end, so the
 * weir still gets a midpoint. A single locator instance, created and initialized in the
 * constructor, serves every weir, and its MissingX and MissingY are read right after each
 * CalculateRelativeTo.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7WeirImporter : He7PipeStructureImporter<WehrDO>
    {
        /// <summary>
        /// Holds the result of the latest CalculateRelativeTo call, so MissingX and MissingY must
        /// be read before the next weir triggers another call.
        /// </summary>
        private readonly He7MissingNodeCoordinatesLocator m_missingCoordinatesLocator;

        public He7WeirImporter(IFogStructure structure) : base(structure)
        {
            ElementToImportInto = Structure["Weir"];
            // The locator works in the weir element's spatial reference, so its substitute
            // coordinates are in the same reference as the shapes written to this element.
            m_missingCoordinatesLocator = new He7MissingNodeCoordinatesLocator
                                              {
                                                  TargetSpatialReference = ElementToImportInto.ESRISpatialReference
                                              };
            // Initialize runs once, after TargetSpatialReference has been set in the initializer
            // above.
            m_missingCoordinatesLocator.Initialize();
        }

        protected override void Assign(WehrDO entity, IRowBuffer row)
        {
            base.Assign(entity, row);

            ElementToImportInto.SetRowValue(row, "WeirID", entity.Name);

            ElementToImportInto.SetRowValue(row, "Type", (short)entity.Typ);
            ElementToImportInto.SetRowValue(row, "Coefficient", entity.Ueberfallbeiwert);
            ElementToImportInto.SetRowValue(row, "OpeningHeight", entity.Geometrie1);
            ElementToImportInto.SetRowValue(row, "Width", entity.Geometrie2);
            ElementToImportInto.SetRowValue(row, "NoReturnFlow", entity.Rueckschlagklappe);
            
            ElementToImportInto.SetRowValue(row, "CrestLevel", entity.Schwellenhoehe);
            ElementToImportInto.SetRowValue(row, "StartLevel", entity.Anfangsstellung);
            ElementToImportInto.SetRowValue(row, "OperationVelocity", entity.Verfahrgeschwindigkeit);
            ElementToImportInto.SetRowValue(row, "Movable", entity.Verfahrbar);
        }

        /// <summary>
        /// Replaces the base placement of the center point. Each node lookup passes the node
        /// reference, the SchachtOben or SchachtUnten value, and ImportMode.
        /// </summary>
        protected override void AssignCenterPoint(WehrDO entity, IRowBuffer row)
        {
            var nodeCoordinatesUp = ManholeCoordinateLocator.GetNodeCoordinates(
                entity.SchachtObenRef, entity.SchachtOben, ImportMode);

            var nodeCoordinatesDn = ManholeCoordinateLocator.GetNodeCoordinates(
                entity.SchachtUntenRef, entity.SchachtUnten, ImportMode);

            var fromNodeRef = entity.SchachtObenRef;
            var toNodeRef = entity.SchachtUntenRef;

            // The upper end is known, the lower end is missing and the lower node is an AuslassDO.
            // The substitute point stands in for the lower end, so the midpoint lies between the
            // upper node and that point.
            if (nodeCoordinatesUp != null &&
                nodeCoordinatesDn == null &&
                toNodeRef is AuslassDO)
            {
                m_missingCoordinatesLocator.CalculateRelativeTo(nodeCoordinatesUp);
                AssignToMiddlePoint(row, nodeCoordinatesUp.X, nodeCoordinatesUp.Y,
                                    m_missingCoordinatesLocator.MissingX, m_missingCoordinatesLocator.MissingY);
                return;
            }

            // The mirror case: the substitute point stands in for the missing upper end, and the
            // known lower node is the other end.
            if (nodeCoordinatesUp == null &&
                nodeCoordinatesDn != null &&
                fromNodeRef is AuslassDO)
            {
                m_missingCoordinatesLocator.CalculateRelativeTo(nodeCoordinatesDn);
                AssignToMiddlePoint(row, m_missingCoordinatesLocator.MissingX, m_missingCoordinatesLocator.MissingY,
                                    nodeCoordinatesDn.X, nodeCoordinatesDn.Y);
                return;
            }

            // Every other case falls through to here: both ends known, both missing, or a missing
            // end whose node is not an AuslassDO. The raw coordinates are passed, with null for
            // any end that is missing.
            AssignToMiddlePoint(row,
                                nodeCoordinatesUp?.X, nodeCoordinatesUp?.Y,
                                nodeCoordinatesDn?.X, nodeCoordinatesDn?.Y);
        }
    }
}
