// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class Modellgrenze2DDO).
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>The 2D model boundary.</summary>
    public class Modellgrenze2DDO : ModellObjektDO
    {
        public MultiPolygon Geometry { get; set; }

        public string Segmentklasse { get; set; }
    }
}
