/*
 * Specialises the generic Thiessen assigner for site areas by creating each child area description
 * from its parent.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Thiessen
{
  internal class He7ThiessenPolygonsAssignerForSiteAreas : 
    ThiessenPolygonsAssigner<He7SiteAreaDescription>
  {
    public He7ThiessenPolygonsAssignerForSiteAreas(IFogStructure structure) : base(structure) => this.AreaDescriptionFactory = new He7SiteAreaDescriptionFactory();

    protected override He7SiteAreaDescription CreateNewAreaDescription(
      He7SiteAreaDescription parentArea, int oid, string id, IGeometry geometryForConnectionPoint, 
      IHe7PartialAreaAssignment connectionPointAssignment)
    {
      // The child is built from the parent description and given the connection point's geometry
      // and ID. It then gets the OID, and gets an assignment only when the connection point has
      // one. Otherwise the assignment is null.
      He7SiteAreaDescription newArea = this.AreaDescriptionFactory.CreateNewArea(id, geometryForConnectionPoint, parentArea);
      newArea.OID = oid;
      newArea.Assignment = connectionPointAssignment != null ? new He7SingleRunoffAreaAssignment(connectionPointAssignment) : null;
      return newArea;
    }
  }
}
