/*
 * Base description of a runoff area: its OID and ID, the geometry a connection point is built
 * from, selection and assignment state, and an optional parent area. Row stays null until
 * GetAdditionalValuesFromRowBuffer is called.
 */
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.Catchment
{
    public abstract class RunoffAreaDescription : IRunoffAreaDescription
    {
        protected RunoffAreaDescription(int oid, string id, IGeometry geometryForConnectionPoint)
        {
            OID = oid;
            ID = id;
            GeometryForConnectionPoint = geometryForConnectionPoint;
        }

        public int OID { get; set; }
        public string ID { get; protected set; }
        public IGeometry GeometryForConnectionPoint { get; set; }
        public bool Selected { get; set; }
        public string ElementName { get; set; }
        public IFogRunoffAreaAssignment Assignment { get; set; }
        public IRunoffAreaDescription ParentArea { get; set; }

        public IFogRow Row { get; private set; }
        /// <summary>
        /// Creates a fresh row of the area element and copies the buffer into it; this Row is what
        /// CopyNonStandardFieldValuesToCatchmentIfParentAreaExists reads from a parent area.
        /// </summary>
        public virtual void GetAdditionalValuesFromRowBuffer(IRowBuffer rowBuffer, IFogElement areaElement)
        {
            Row = areaElement.CreateNewRow();
            Row.FromRowBuffer(rowBuffer);
        }
    }
}
