// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class ModellgeneratorparametersatzDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Parameters of the 2D model generator.</summary>
    public class ModellgeneratorparametersatzDO : ModellObjektDO
    {
        public string NameModellVerzeichnis { get; set; }

        public string HoehendatenVerzeichnis { get; set; }

        public double? Aufloesung { get; set; }

        public double? Generalisierungslaenge { get; set; }

        public double? GeneralisierungslaengeBk { get; set; }

        public double? FangDistanzKnotenKnoten { get; set; }

        public double? FangDistanzKnotenKante { get; set; }

        public double? AbstandStuetzpunkte { get; set; }

        public double? GewuenschteZellgroesse { get; set; }

        public double? Glaettungslaenge { get; set; }

        public double? Glaettungsweite { get; set; }

        public double? UngenauigkeitBordsteinkanten { get; set; }

        public double? AnomalieToleranzHoehenpunkte { get; set; }

        public double? GlaettungsmassSenken { get; set; }

        public bool? Abflussbildung_2D { get; set; }

        public bool? Gebaeude { get; set; }

        public bool? Bruchkanten { get; set; }

        public bool? Strasseneinlaeufe { get; set; }

        public bool? Massnahmen { get; set; }

        public bool? Detailgebiete { get; set; }

        public bool? Kontrollquerschnitte { get; set; }

        public bool? Randbedingungen { get; set; }

        public bool? GebaeudeAlsErhoehung { get; set; }
    }
}
