/*
 * Describes one element class taking part in manual assignment. It reads IDs from connection rows
 * and assignments, collects feature names under a query geometry and builds a new assignment to
 * insert from a source and a target. It also finds rows by ID, checks assignments for errors and
 * picks the associated ones.
 */
using System.Collections.Generic;

using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogManualAssignmentClass
    {
        IFogElement Element { get; }

        string GetIdFrom(IFogConnectionTableRow connectionRow);

        string GetIdFrom(IFogRunoffSourceAssignment assignment);

        IFogManualAssignmentNames GetFeatureData(IGeometry queryGeometry, CursorOptions options);

        IFogRunoffSourceAssignment CreateNewAssignmentToInsert(IManualAssignmentSource source, IFogManualAssignmentNewTarget target);

        IFogConnectionTableRowCollection FindAmong(IFogConnectionTableRowCollection rows, string id);

        IEnumerable<IAreaAssignmentError> Check(IEnumerable<IFogRunoffSourceAssignment> assignments);

        IEnumerable<IFogRunoffSourceAssignment> ChooseAssociatedAssignments(IEnumerable<IFogRunoffSourceAssignment> assignments);
    }
}
