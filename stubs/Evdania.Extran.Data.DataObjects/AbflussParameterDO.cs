// Stands in for the maker's library Evdania.Extran.Data.DataObjects (classes AbflussParameterDO and BodenklasseDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Runoff parameter set of areas; its substance parameters are in ListRefs.</summary>
    public class AbflussParameterDO : BusinessEntity
    {
        public ETypFlaechenArt Typ { get; set; }

        public double Benetzungsverlust { get; set; }

        public double Muldenverlust { get; set; }

        public double AbflussbeiwertAnfang { get; set; }

        public double AbflussbeiwertEnde { get; set; }

        public double BenetzungSpeicherStart { get; set; }

        public double MuldenauffuellgradStart { get; set; }

        public bool SpeicherkonstanteKonstant { get; set; }

        public double CharakteristischeRegenspende { get; set; }

        public double SpeicherkonstanteMax { get; set; }

        public double SpeicherkonstanteMin { get; set; }

        public BodenklasseDO BodenklasseRef { get; set; }
    }

    /// <summary>Soil class: infiltration of unpaved areas.</summary>
    public class BodenklasseDO : BusinessEntity
    {
        public double InfiltrationsrateAnfang { get; set; }

        public double InfiltrationsrateEnde { get; set; }

        public double InfiltrationsrateStart { get; set; }

        public double Regenerationskonstante { get; set; }

        public double Rueckgangskonstante { get; set; }
    }
}
