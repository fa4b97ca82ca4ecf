// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class DetailgebietDO).
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A 2D detail area with its own cell size.</summary>
    public class DetailgebietDO : ModellObjektDO
    {
        public MultiPolygon Geometry { get; set; }

        public double? GewuenschteZellgroesse { get; set; }

        public double? Generalisierungslaenge { get; set; }

        public double? AbstandStuetzpunkte { get; set; }
    }
}
