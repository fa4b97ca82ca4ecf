/*
 * Wraps another area description and forwards every member to it, so reads and writes go straight
 * to the wrapped object. Area must be set before any member is used. Assignment, ID and Row are
 * read-only through the wrapper even where the wrapped type allows setting them. Subclasses add
 * their own data beside the forwarded members.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.Catchment
{
    public abstract class RunoffAreaDescriptionDecorator : IRunoffAreaDescription
    {
        public IRunoffAreaDescription Area { get; set; }

        public IFogRunoffAreaAssignment Assignment
        {
            get { return Area.Assignment; }
        }

        public string ElementName
        {
            get { return Area.ElementName; }
            set { Area.ElementName = value; }
        }

        public IGeometry GeometryForConnectionPoint
        {
            get { return Area.GeometryForConnectionPoint; }
            set { Area.GeometryForConnectionPoint = value; }
        }

        public void GetAdditionalValuesFromRowBuffer(IRowBuffer rowBuffer, IFogElement areaElement)
        {
            Area.GetAdditionalValuesFromRowBuffer(rowBuffer, areaElement);
        }

        public string ID
        {
            get { return Area.ID; }
        }

        public int OID
        {
            get { return Area.OID; }
            set { Area.OID = value; }
        }

        public IRunoffAreaDescription ParentArea
        {
            get { return Area.ParentArea; }
            set { Area.ParentArea = value; }
        }

        public bool Selected
        {
            get { return Area.Selected; }
            set { Area.Selected = value; }
        }

        public IFogRow Row
        {
            get { return Area.Row; }
        }
    }
}
