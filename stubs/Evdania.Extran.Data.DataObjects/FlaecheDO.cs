// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class FlaecheDO).
using NetTopologySuite.Geometries;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A runoff area.</summary>
    public class FlaecheDO : ModellObjektDO
    {
        public double Groesse { get; set; }

        public EBerechnungSpeicherkonstante BerechnungSpeicherkonstante { get; set; }

        public int AnzahlSpeicher { get; set; }

        public double Schwerpunktlaufzeit { get; set; }

        public double? FliesszeitOberflaeche { get; set; }

        public AbflussParameterDO ParametersatzRef { get; set; }

        public ETypFlaechenArt2 Typ { get; set; }

        public EBelastungskategorie Belastungskategorie { get; set; }

        public EFlaechentyp Flaechentyp { get; set; }

        public EFlaechengruppe Flaechengruppe { get; set; }

        public ENeigungsklasse Neigungsklasse { get; set; }

        public double Speicherkonstante { get; set; }

        public double LaengsteFliesszeitKanal { get; set; }

        public string Haltung { get; set; }

        public RohrDO HaltungRef { get; set; }

        public string Regenwasserbehandlung { get; set; }

        public string Regenschreiber { get; set; }

        public string Zusatztext1 { get; set; }

        public string Zusatztext2 { get; set; }

        public bool ZuordnungGesperrt { get; set; }

        public string Parametersatz { get; set; }

        public string Einzelflaeche { get; set; }

        public MultiPolygon Geometry { get; set; }

        public bool Flaeche2D { get; set; }

        public double? GeomSchwerpunktXKoordinate { get; set; }

        public double? GeomSchwerpunktYKoordinate { get; set; }

        public string Abfluss_2D_an_Gebaeude { get; set; }
    }
}
