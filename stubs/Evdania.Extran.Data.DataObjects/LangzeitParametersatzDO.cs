// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class LangzeitParametersatzDO).
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>The long-term simulation parameter set.</summary>
    public class LangzeitParametersatzDO : ModellObjektDO
    {
        public ELangzeitArt Art { get; set; }

        public double ZulSchachtueberstauvolumen { get; set; }

        public double Trockenaequivalent { get; set; }

        public TimeSpan Trockenzeit { get; set; }

        public short TWAnzahl { get; set; }

        public bool TWRegelserie { get; set; }

        public bool TWTrockenserie { get; set; }

        public short TWIntervall { get; set; }

        public ELangzeitArtAuswertung ArtAuswertung { get; set; }

        public EArtEreignisauswahl ArtEreignisauswahl { get; set; }

        public ELangzeitNachweis2001 NachweisIsybau2001 { get; set; }

        public ELangzeitNachweis2006 NachweisIsybau2006 { get; set; }

        public int KostraRegendauer { get; set; }

        public ESchachtUeberstauvolumen ArtSchachtUeberstauvolumen { get; set; }

        public double Mindestregensumme { get; set; }

        public double? MindestWiederkehrzeit { get; set; }

        public double Ueberstauhaeufigkeit { get; set; }

        public string Zebev { get; set; }

        public string Extran { get; set; }

        public string Hystem { get; set; }

        public string Regenreihe { get; set; }

        public int Leerlaufzeit { get; set; }

        public string Batchdatei { get; set; }

        public string ErgebnisAusgabedatei { get; set; }

        public string KostraDatensatz { get; set; }

        public DateTime RegenBeginn { get; set; }

        public DateTime RegenEnde { get; set; }

        public double Effektivregen { get; set; }

        public ELangzeitRelevanterWert ArtRelevanterWert { get; set; }

        public ELangzeitArtUeberregung ArtUeberregnung { get; set; }

        public double? JahreRegenreihe { get; set; }

        public int AnzahlBatchdateien { get; set; }

        public string ModelldatenDatei { get; set; }

        public bool Bildschirmausgabe { get; set; }

        public Evdania.Extran.Simulation.ESchachtBagatellgrenzeUeberstau ArtBagatellgrenzeUeberstau { get; set; }

        public double BagatellgrenzeUeberstau { get; set; }

        public bool UseOwnTimePeriod { get; set; }

        /// <summary>The events of this parameter set, in model order.</summary>
        public EvdaniaBindingList<LangzeitEreignisseDO> GetEreignisListe()
        {
            return new EvdaniaBindingList<LangzeitEreignisseDO>(EvdaniaSystem == null ? new List<LangzeitEreignisseDO>() : EvdaniaSystem.GetEnum<LangzeitEreignisseDO>(e => e.LangzeitParametersatz == Name));
        }
    }
}
