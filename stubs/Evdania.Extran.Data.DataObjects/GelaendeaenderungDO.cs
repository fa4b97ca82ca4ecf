// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class GelaendeaenderungDO).
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A 2D terrain change (measure).</summary>
    public class GelaendeaenderungDO : ModellObjektDO
    {
        public MultiPolygon Geometry { get; set; }

        public double? Hoehenaenderung { get; set; }

        public bool? Absolut { get; set; }
    }
}
