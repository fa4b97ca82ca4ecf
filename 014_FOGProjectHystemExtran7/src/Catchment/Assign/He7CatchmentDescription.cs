/*
 * Catchment description whose Assignment is a He7 single-connection assignment built from the
 * catchment ID; reading a row also loads StormInletID into that assignment.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7CatchmentDescription : FogCatchmentDescription
    {
        public He7CatchmentDescription(int oid, string id, IGeometry geometryForConnectionPoint) 
            : base(oid, id, geometryForConnectionPoint)
        {
            Assignment = new He7SingleRunoffAreaAssignment(id);
        }

        public new IHe7SingleRunoffAreaAssignment Assignment
        {
            // The as cast returns null if the base Assignment holds another assignment type, so
            // callers of this property would then get null.
            get { return (base.Assignment as IHe7SingleRunoffAreaAssignment); }
            set { base.Assignment = value; }
        }

        public override void GetAdditionalValuesFromRowBuffer(IRowBuffer rowBuffer, IFogElement areaElement)
        {
            base.GetAdditionalValuesFromRowBuffer(rowBuffer, areaElement);
            // The base values are read first, then the inlet is stored on the assignment created
            // in the constructor.
            Assignment.InletId = areaElement.GetRowValue<string>(rowBuffer, "StormInletID");
        }
    }
}
