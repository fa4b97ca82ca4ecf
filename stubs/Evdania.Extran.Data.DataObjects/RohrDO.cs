// Stands in for the maker's library Evdania.Extran.Data.DataObjects (classes RohrDO and TeileinzugsgebietDO).
using System.Linq;
using System.Collections.Generic;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A pipe; single dischargers into it are in ListRefs.</summary>
    public class RohrDO : KanteDO
    {
        public TeileinzugsgebietDO TeileinzugsgebietRef { get; set; }

        /// <summary>Catchment value of the pipe (e.g. area or population) the specific sewage flow refers to.</summary>
        public double Einzugsgebiet { get; set; }

        public double SohlhoeheOben { get; set; }

        public double SohlhoeheUnten { get; set; }

        public double Geometrie1 { get; set; }

        public double? Geometrie2 { get; set; }

        public double? Geometrie3 { get; set; }

        public double? Geometrie4 { get; set; }

        public EPlanungsstatus Planungsstatus { get; set; }

        public EProfiltyp Profiltyp { get; set; }

        public string Sonderprofilbezeichnung { get; set; }

        public SonderprofilDO SonderprofilbezeichnungRef { get; set; }

        public double Laenge { get; set; }

        public ERauigkeitsansatz Rauigkeitsansatz { get; set; }

        public double Rauigkeitsbeiwert { get; set; }

        public bool Rueckschlagklappe { get; set; }

        public int? Anzahl { get; set; }

        public double? Querschnitt { get; set; }

        public string Strasse { get; set; }

        public EKanalart Kanalart { get; set; }

        public EAbflussart Abflussart { get; set; }

        public bool Individualkonzept { get; set; }

        public EMaterialart Materialart { get; set; }

        public double Gesamtflaeche { get; set; }

        public bool Transporthaltung { get; set; }

        public string Zusatztext1 { get; set; }

        public string Zusatztext2 { get; set; }

        public double? Eintrittsverlust { get; set; }

        public double? Wandreibungsverlust { get; set; }

        public double? Austrittsverlust { get; set; }

        public bool Inliner { get; set; }

        public double? Wanddicke { get; set; }

        public EBebauungsklasse HaltungLangzeitExt_Bebauungsklasse { get; set; }

        public double? HaltungLangzeitExt_RegenspendeHaeufigkeit { get; set; }

        public string Teileinzugsgebiet { get; set; }

        public double HaltungVerlustExt_FaktorVoll { get; set; }

        public double HaltungVerlustExt_EinzelrohrLaenge { get; set; }

        public int HaltungVerlustExt_EinzelrohrAnzahl { get; set; }

        public double HaltungVerlustExt_VerlBeiwEinzelrohr { get; set; }

        public int HaltungVerlustExt_RohrverbAnzahl { get; set; }

        public int HaltungVerlustExt_HausAnschlDurchmesser { get; set; }

        public double HaltungVerlustExt_VerlBeiwertRohrverb { get; set; }

        public int HaltungVerlustExt_StrassenEinlDurchmesser { get; set; }

        public int HaltungVerlustExt_StrassenEinlAnzahl { get; set; }

        public double HaltungVerlustExt_VerlBeiWertStrEinlauf { get; set; }

        public double HaltungVerlustExt_VerlBeiwertRohr { get; set; }

        public bool HaltungVerlustExt_Regelschacht { get; set; }

        public double HaltungVerlustExt_WinkelSchacht { get; set; }

        public double HaltungVerlustExt_VerlBeiwertSchacht { get; set; }

        public double HaltungVerlustExt_SummeRaubeiwert { get; set; }

        public double HaltungVerlustExt_Rauheit_Alt { get; set; }

        public double HaltungVerlustExt_RauheitRohr { get; set; }

        public int HaltungVerlustExt_HausAnschlAnzahl { get; set; }

        public double HaltungVerlustExt_VerlBeiwertHausAnschl { get; set; }

        public bool HaltungVerlustExt_VerwendeVBWStroemungsZF { get; set; }

        public double HaltungVerlustExt_VerlBeiwStroemZusammenfrng { get; set; }

        /// <summary>Validation rule of the pipe cross section.</summary>
        public static readonly ValidationRule ruleRohrQuerschnitt = new ValidationRule("RohrQuerschnitt");

        /// <summary>Sets the width of closed standard profiles equal to their height when none is given.</summary>
        public void SetProfilbreite() { if (Geometrie2 == null && Profiltyp == EProfiltyp.Kreis) Geometrie2 = Geometrie1; }

        /// <summary>The runoff values of this pipe reach.</summary>
        public HaltungHystemDO GetHaltungHystem() { return EvdaniaSystem?.GetEnum<HaltungHystemDO>(h => h.Name == Name).FirstOrDefault(); }
    }

    /// <summary>Settlement type of a sub-catchment: specific sewage flow and its substances.</summary>
    public class TeileinzugsgebietDO : ModellObjektDO
    {
        private readonly List<StoffzuordnungDO> _stoffzuordnung = new List<StoffzuordnungDO>();

        public double Schmutzwasserabfluss { get; set; }

        public List<StoffzuordnungDO> Stoffzuordnung
        {
            get { return _stoffzuordnung; }
        }

        public double Einwohnerdichte { get; set; }

        public double Wasserverbrauch { get; set; }

        public double Stundenmittel { get; set; }
    }
}
