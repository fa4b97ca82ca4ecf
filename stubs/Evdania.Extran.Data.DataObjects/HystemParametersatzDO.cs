// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class HystemParametersatzDO).
using System;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>The runoff simulation parameter set.</summary>
    public class HystemParametersatzDO : ModellObjektDO
    {
        public string Kommentar1 { get; set; }

        public string Kommentar2 { get; set; }

        public bool Bildschirmausgabe { get; set; }

        public string ErgebnisAusgabedatei { get; set; }

        public string Anwendername { get; set; }

        public DateTime SimulationAnfang { get; set; }

        public DateTime SimulationEnde { get; set; }

        public string Gruppe { get; set; }

        public double AnteilUntererSchacht { get; set; }

        public bool GueteSimulation { get; set; }

        public bool WelleNachErgebnisDB { get; set; }

        public string Regenraster { get; set; }

        public EHerkunftRegenreihe HerkunftRegenreihe { get; set; }

        public string Verdunstung { get; set; }
    }
}
