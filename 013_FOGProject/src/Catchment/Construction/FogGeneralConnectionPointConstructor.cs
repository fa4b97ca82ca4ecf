using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.Catchment.Construction
{
    /// <summary>
    /// Common library for connection point construction.
    /// </summary>
    public abstract class FogGeneralConnectionPointConstructor
    {
        public IFogStructure Structure { get; set; }
        
        protected void AddConnectionsToCatchment(IGeometry geometry, string connectionPointID)
        {
            FogCatchmentRelationshipType catchmentRelationshipType = Structure.Catchment.CatchmentRelationshipType;
            // if the catchment relationship type is none. then
            // do not bother the
            if (catchmentRelationshipType == FogCatchmentRelationshipType.None)
            {
                // With no relationship type set, a new connection point gets no connection-table
                // rows at all.
                return;
            }
            IFogElement catchmentsElement = Structure[StructureConstants.Catchments.ELEMENT_NAME];
            HashSet<string> catchmentIdsIntersectingCP =
                GetCatchmentIdsIntersectingConnectionPoint(geometry, catchmentsElement);
            if (catchmentIdsIntersectingCP.Count > 0)
            {
                IFogElement connectionTableElement = Structure[StructureConstants.ConnectionTable.ELEMENT_NAME];
                // we can apply all of the requirements stepwise.
                string commaDelimittedCatchmentIds = FOGCursor.CreateCommaSeparatedList(catchmentIdsIntersectingCP, true);
                string connTableQfString =string.Format(
                    "{0} IN ({1})",
                    connectionTableElement.Fields.FindESRIName(StructureConstants.ConnectionTable.CATCHMENT_ID),
                    commaDelimittedCatchmentIds);
                IFogConnectionTableRowCollection rows = Structure.Catchment.GetConnectionTableRows(connTableQfString);
                // if the cardinality of the relationship is one-to-X then we
                // apply restrictions that result in less priority connections.
                if (catchmentRelationshipType == FogCatchmentRelationshipType.OneToOne
                    || catchmentRelationshipType == FogCatchmentRelationshipType.OneToMany)
                {
                    // remove the ids that are already listed in the connection table:
                    // this helps to avoid inter-catchment priority connections in the
                    // case in which CP.area.1 lies in setA and CP.area.2 lies in setB
                    // we do not want CP.area.1's priority in setB
                    catchmentIdsIntersectingCP.ExceptWith(rows.Select(conTableRow => conTableRow.CatchmentID));
                }
                // if the cardinality of the relationship is X-to-one then the possible
                // id has been added, but more may be avilable to add.
                if (catchmentIdsIntersectingCP.Count > 0)
                {
                    // For types where the point joins a single catchment, only the first remaining
                    // ID is used; HashSet order is not defined, so which catchment wins is
                    // arbitrary.
                    if (catchmentRelationshipType == FogCatchmentRelationshipType.OneToOne ||
                        catchmentRelationshipType == FogCatchmentRelationshipType.ManyToOne)
                    {
                        foreach (string id in catchmentIdsIntersectingCP)
                        {
                            rows.Add(new FOGConnectionTableRow(id, connectionPointID, false));
                            // The rows are written back under the same filter they were read with,
                            // so only the rows for these catchments are replaced.
                            Structure.Catchment.SetConnectionTableRows(rows, connTableQfString);
                            break;
                        }
                    }
                    // if the priority does not matter then we add all of the catchments
                    else if (catchmentRelationshipType == FogCatchmentRelationshipType.OneToMany ||
                             catchmentRelationshipType == FogCatchmentRelationshipType.ManyToMany)
                    {
                        // add all the connections to each of the keys that are left:
                        foreach (string id in catchmentIdsIntersectingCP)
                        {
                            rows.Add(new FOGConnectionTableRow(id, connectionPointID, false));
                        }
                        Structure.Catchment.SetConnectionTableRows(rows, connTableQfString);
                    }
                }
            }
        }
        // Little Utility Method
        private static HashSet<string> GetCatchmentIdsIntersectingConnectionPoint(IGeometry geometry, IFogElement catchmentElement)
        {
            HashSet<string> catchmentIds = new HashSet<string>();
            // use filter later, since the quickest way to test for
            // intersection is by spatial query.
            IGeometry catchmentProjectedGeometry = GeometryUtils.Project(
                GeometryUtils.CreateCopy(geometry),
                catchmentElement.ESRISpatialReference);
            ISpatialFilter searchFilter = GdbUtils.CreateSpatialFilter(
                string.Empty,
                string.Format("{0} IS NOT NULL", catchmentElement.Fields.IDField.ESRIName),
                catchmentProjectedGeometry,
                catchmentElement.Fields.ShapeFieldName,
                esriSpatialRelEnum.esriSpatialRelIntersects);
            using (FOGCursor searchCursor = FOGCursor.MakeSearchCursor(catchmentElement.ESRIFeatureClass, searchFilter, true))
            {
                int id_idx = catchmentElement.Fields.IDField.ESRIIndex;
                foreach (IFeature feature in searchCursor.Features)
                {
                    string id = (string)GdbUtils.GetRowValue(feature, id_idx);
                    if (!string.IsNullOrEmpty(id))
                    {
                        catchmentIds.Add(id);
                    }
                }
            }
            CommonUtils.ReleaseComObject(searchFilter);
            CommonUtils.ReleaseComObject(catchmentProjectedGeometry);
            return catchmentIds;
        }
    }
}
