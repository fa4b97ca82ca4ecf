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

        public bool IsEinzugsflaeche { get { return Typ == EGipsEinzugsflaechenTyp.Entwaesserung; } }

        public bool IsTwEinzugsflaeche { get { return Typ == EGipsEinzugsflaechenTyp.Trockenwetter; } }

        public bool IsHaltungsflaeche { get { return Typ == EGipsEinzugsflaechenTyp.Haltungsflaeche; } }
    }
}
