// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class KontrollquerschnittDO).
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A 2D control section.</summary>
    public class KontrollquerschnittDO : ModellObjektDO
    {
        public LineString Geometry { get; set; }
    }
}
