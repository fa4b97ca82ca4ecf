/*
 * Site area description for catchment assignment. Each area starts with an unassigned single
 * assignment for its own id. ParentArea and Assignment show the base values as their He7 types.
 * When a row is read, the inlet id is filled in from the StormInletID column.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal sealed class He7SiteAreaDescription : RunoffAreaDescription
    {
        public He7SiteAreaDescription(int oid, string id, IGeometry geometryForConnectionPoint) : 
            base(oid, id, geometryForConnectionPoint)
        {
            OID = oid;
            ID = id;
            GeometryForConnectionPoint = geometryForConnectionPoint;
            Assignment = new He7SingleRunoffAreaAssignment(id);
        }

        public He7SiteAreaDescription ParentArea
        {
            // Returns null when the base parent is not an He7SiteAreaDescription.
            get { return base.ParentArea as He7SiteAreaDescription; }
            set { base.ParentArea = value; }
        }

        public IHe7SingleRunoffAreaAssignment Assignment
        {            
            // Returns null when the base assignment is not an IHe7SingleRunoffAreaAssignment.
            get { return base.Assignment as IHe7SingleRunoffAreaAssignment; }
            set { base.Assignment = value; }
        }

        public override void GetAdditionalValuesFromRowBuffer(IRowBuffer rowBuffer, IFogElement areaElement)
        {
            base.GetAdditionalValuesFromRowBuffer(rowBuffer, areaElement);
            // The inlet comes from StormInletID, not InletID. The base values are read first, and
            // the assignment created in the constructor is then filled in.
            Assignment.InletId = areaElement.GetRowValue<string>(rowBuffer, "StormInletID");
        }
    }
}
