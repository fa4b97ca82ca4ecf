// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class StrassenablaufDO).
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A street inlet.</summary>
    public class StrassenablaufDO : ModellObjektDO
    {
        public string Anschlussschacht { get; set; }

        public string Strasse { get; set; }

        public double? Oberflaeche { get; set; }

        public double? Schluckvermoegen { get; set; }

        public Point Geometry { get; set; }
    }
}
