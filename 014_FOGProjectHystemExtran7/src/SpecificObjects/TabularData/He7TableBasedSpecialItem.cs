/*
 * Base class for HystemExtran7 table-backed special items: it passes both construction paths, a
 * FOG row or a geodatabase row buffer with its element, straight to the FOG base, and makes every
 * created point a com.Point2D.
 */
using com = FOG.Common;
using fg = FOG.Interfaces;
using fp = FOG.Project;
using th = FOG.Project.HystemExtran7;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
    internal abstract class He7TableBasedSpecialItem : FOG.Project.SpecificObjects.FogTableBasedSpecialItem
    {
        protected He7TableBasedSpecialItem(Interfaces.IFogRow row) : base(row)
        {
        }
        protected He7TableBasedSpecialItem(ESRI.ArcGIS.Geodatabase.IRowBuffer esriRow, Interfaces.IFogElement element) : base(esriRow, element)
        {
        }

        protected override Interfaces.IPoint2D CreatePoint(double x, double y)
        {
            return new com.Point2D(x, y);
        }
    }
}
