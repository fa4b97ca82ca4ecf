// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class RegenwasserbehandlungDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A stormwater treatment (swale, trench).</summary>
    public class RegenwasserbehandlungDO : ModellObjektDO
    {
        public short Drainage { get; set; }

        public double Drosselleistung { get; set; }

        public double Flaeche1qm { get; set; }

        public double Flaeche2qm { get; set; }

        public string Haltung { get; set; }

        public double HydrLeitfaehigkeit1 { get; set; }

        public double HydrLeitfaehigkeit2 { get; set; }

        public EPlanungsstatus Planungsstatus { get; set; }

        public string Strasse { get; set; }

        public ERegenwasserbehandlungTyp Typ { get; set; }

        public bool UeberlaufInKanalnetz { get; set; }

        public bool UeberlaufMuldeRigole { get; set; }

        public double Volumen1 { get; set; }

        public double Volumen2 { get; set; }

        public double? MaxAbflussspende { get; set; }

        public double MinDrosselleistung { get; set; }

        public double FaktorVerdunstung { get; set; }

        public string Zeitmuster { get; set; }

        /// <summary>The connected area [ha].</summary>
        public double AngeschlFlaeche { get; set; }

        public bool EntleerungBeiRegen { get; set; }

        public EEntleerungRWN EntleerungTyp { get; set; }

        public double EntleerungDirekt { get; set; }

        public int EntleerungAnzEinwohner { get; set; }

        public double EntleerungWasserverbrauch { get; set; }

        public double DraenrohrsohleUeberRigolensohle { get; set; }

        public double? XKoordinate { get; set; }

        public double? YKoordinate { get; set; }
    }
}
