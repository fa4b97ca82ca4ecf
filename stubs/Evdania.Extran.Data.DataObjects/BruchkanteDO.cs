// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class BruchkanteDO).
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A 2D breakline.</summary>
    public class BruchkanteDO : ModellObjektDO
    {
        public LineString Geometry { get; set; }

        public string Segmentklasse { get; set; }
    }
}
