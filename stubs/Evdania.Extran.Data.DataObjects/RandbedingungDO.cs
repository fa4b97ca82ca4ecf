// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class RandbedingungDO).
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A 2D boundary condition area.</summary>
    public class RandbedingungDO : ModellObjektDO
    {
        public MultiPolygon Geometry { get; set; }

        public string Segmentklasse { get; set; }
    }
}
