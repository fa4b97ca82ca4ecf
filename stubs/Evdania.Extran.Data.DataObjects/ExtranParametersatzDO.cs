// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class ExtranParametersatzDO).
using System;
using System.Collections.Generic;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>The hydrodynamic simulation parameter set.</summary>
    public class ExtranParametersatzDO : ModellObjektDO
    {
        public bool Bildschirmausgabe { get; set; }

        public string ErgebnisAusgabedatei { get; set; }

        public string Anwendername { get; set; }

        public string Kommentar1 { get; set; }

        public string Kommentar2 { get; set; }

        public DateTime SimulationAnfang { get; set; }

        public DateTime SimulationEnde { get; set; }

        public string Gruppe { get; set; }

        public string TrockenwetterEingabedatei { get; set; }

        public string TrockenwetterAusgabedatei { get; set; }

        public string TeilnetzAusgabedatei { get; set; }

        public DateTime BerichtAnfang { get; set; }

        public DateTime BerichtEnde { get; set; }

        public bool Wasserrueckfuehrung { get; set; }

        public bool UeberspringeStabilenZustand { get; set; }

        public bool VariablerZeitschritt { get; set; }

        public double? CourantFaktor { get; set; }

        public double? MinimalerZeitschritt { get; set; }

        public double? ZeitschrittRohrverlaengerung { get; set; }

        public string Verdunstung { get; set; }

        public double? ZuflussanteilSchachtUnten { get; set; }

        public double SimulationZeitschritt { get; set; }

        public TimeSpan BerichtZeitschritt { get; set; }

        public bool TrockenwetterzuflussJa { get; set; }

        public bool OhneZeitmuster { get; set; }

        public bool NurTrockenwetterzufluss { get; set; }

        public double? Mindesthaltungslaenge { get; set; }

        public bool GueteSimulation { get; set; }

        public DateTime TeilnetzausgabeAnfang { get; set; }

        public TimeSpan TeilnetzausgabeZeitschritt { get; set; }

        public bool NurTrockenwetterInit { get; set; }

        public bool KompletteAusgabe { get; set; }

        public string FinalHotStart { get; set; }

        public bool TWIdealePumpen { get; set; }

        public int TWKonstanteZeitschritte { get; set; }

        public double TWMinDurchflussaenderung { get; set; }

        public TimeSpan TWVorlauf { get; set; }

        public TimeSpan TWZeitschritt { get; set; }

        public bool TWMitAbbruchkriterien { get; set; }

        public string HystemParametersatz { get; set; }

        public bool KombinierterRechenlauf { get; set; }

        public bool KeineWelleNachErgebnisDB { get; set; }

        public ESchachtueberstauflaeche Schachtueberstauflaeche { get; set; }

        public double? GlobaleSchachtueberstauflaeche { get; set; }

        public bool PreissmannSlot { get; set; }

        public bool? DaempfungBeschleunigung2 { get; set; }

        public ESchachtoberflaechenberechnung Schachtoberflaechenberechnung { get; set; }

        public double? GlobaleSchachtoberflaeche { get; set; }

        public int? MaxEinstauiterationen { get; set; }

        public double? HoehendifferenzEinstauiteration { get; set; }

        public EAbflussGrenzkriterium GrenzabflussKriterium { get; set; }

        public bool Wandschubspannung { get; set; }

        public bool MessdatenSteuernElemente { get; set; }

        public List<string> Wellendatei { get; set; }

        public List<string> Teilnetzelemente { get; set; }
    }
}
