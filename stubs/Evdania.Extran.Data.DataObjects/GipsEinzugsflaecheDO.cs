// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class GipsEinzugsflaecheDO).
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A catchment area of the runoff model.</summary>
    public class GipsEinzugsflaecheDO : ModellObjektDO
    {
        public string Zusatztext1 { get; set; }

        public string Zusatztext2 { get; set; }

        public string AlkisId { get; set; }

        public string Haltung { get; set; }

        public string Regenwasserbehandlung { get; set; }

        public MultiPolygon Geometry { get; set; }

        public EGipsEinzugsflaechenTyp Typ { get; set; }

        public double Groesse { get; set; }

        /// <summary>Drains rain water: a catchment of the runoff model.</summary>
        public bool IsEinzugsflaeche { get; set; }

        /// <summary>Carries dry weather flow: a sanitary catchment.</summary>
        public bool IsTwEinzugsflaeche { get; set; }

        public bool IsHaltungsflaeche { get { return Typ == EGipsEinzugsflaechenTyp.Haltungsflaeche; } }
    }
}
