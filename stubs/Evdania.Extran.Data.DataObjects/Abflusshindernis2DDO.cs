// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class Abflusshindernis2DDO).
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A 2D runoff barrier.</summary>
    public class Abflusshindernis2DDO : ModellObjektDO
    {
        public MultiPolygon Geometry { get; set; }
    }
}
