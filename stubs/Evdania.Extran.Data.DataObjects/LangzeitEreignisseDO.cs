// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class LangzeitEreignisseDO).
using System;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>One event of a long-term simulation.</summary>
    public class LangzeitEreignisseDO : ModellObjektDO
    {
        public string LangzeitParametersatz { get; set; }

        public string Regenreihe { get; set; }

        public double? Regenspende { get; set; }

        public double? Regensumme { get; set; }

        public DateTime Beginn { get; set; }

        public TimeSpan Dauer { get; set; }

        public double? Haeufigkeit { get; set; }

        public bool? Berechnen { get; set; }

        public bool? ErgebnisVorhanden { get; set; }

        public int Nr { get; set; }

        public string EinzelRegel { get; set; }

        public double? Regensumme5 { get; set; }

        public double? Regensumme10 { get; set; }

        public double? Regensumme15 { get; set; }

        public double? Regensumme20 { get; set; }

        public double? Regensumme30 { get; set; }

        public double? Regensumme45 { get; set; }

        public double? Regensumme60 { get; set; }

        public double? Regensumme90 { get; set; }

        public double? Regensumme120 { get; set; }

        public double? Regensumme180 { get; set; }

        public double? Regensumme240 { get; set; }

        public double? Regensumme360 { get; set; }

        public double? Regensumme480 { get; set; }

        public double? Regensumme720 { get; set; }

        public double? Regensumme1440 { get; set; }

        public double? Wiederkehrzeit5 { get; set; }

        public double? Wiederkehrzeit10 { get; set; }

        public double? Wiederkehrzeit15 { get; set; }

        public double? Wiederkehrzeit20 { get; set; }

        public double? Wiederkehrzeit30 { get; set; }

        public double? Wiederkehrzeit45 { get; set; }

        public double? Wiederkehrzeit60 { get; set; }

        public double? Wiederkehrzeit90 { get; set; }

        public double? Wiederkehrzeit120 { get; set; }

        public double? Wiederkehrzeit180 { get; set; }

        public double? Wiederkehrzeit240 { get; set; }

        public double? Wiederkehrzeit360 { get; set; }

        public double? Wiederkehrzeit480 { get; set; }

        public double? Wiederkehrzeit720 { get; set; }

        public double? Wiederkehrzeit1440 { get; set; }
    }
}
