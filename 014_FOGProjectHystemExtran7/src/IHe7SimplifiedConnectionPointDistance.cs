/*
 * Holds a connection point's id and sewer type together with a distance and an anchor geometry on
 * that point, all settable.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SimplifiedConnectionPointDistance
    {
        string Id { get; set; }
        
        HeSewerType SewerType { get; set; }

        double Distance { get; set; }

        IGeometry AnchorOnConnectionPoint { get; set; }
    }
}
