// Stands in for the maker's library Evdania.Extran.Data.DataObjects (classes RohrDO and TeileinzugsgebietDO).
using System.Linq;
using System;
using System.Collections.Generic;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;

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

        public EProfiltyp Profiltyp { get; set; }

        public string Sonderprofilbezeichnung { get; set; }

        public SonderprofilDO SonderprofilbezeichnungRef { get; set; }

        public double Laenge { get; set; }

        /// <summary>Slope of the pipe as stored in the model database.</summary>
        public double Gefaelle { get; set; }

        public bool Rauigkeitsansatz { get; set; }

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
        public void SetProfilbreite()
        {
            if (Geometrie2 == null && Profiltyp == EProfiltyp.Kreis) Geometrie2 = Geometrie1;
        }

        /// <summary>The runoff values of this pipe reach.</summary>
        public HaltungHystemDO GetHaltungHystem()
        {
            return EvdaniaSystem?.GetEnum<HaltungHystemDO>(h => h.Name == Name).FirstOrDefault();
        }

        /// <summary>Full-flow velocity [m/s] after the last CheckRohr; null before.</summary>
        public double? GeschwindigkeitVollfuellung { get; set; }

        /// <summary>Full-flow discharge [m³/s] after the last CheckRohr; null before.</summary>
        public double? DurchflussVollfuellung { get; set; }

        /// <summary>The roughness shown and used for the hydraulic check [mm].</summary>
        public double RauhigkeitAnzeige { get; set; }

        /// <summary>Inner diameter [m]: Geometrie1 is given in mm.</summary>
        public double DurchmesserM
        {
            get { return Geometrie1 / 1000.0; }
        }

        /// <summary>The number of single pipes the reach is laid of.</summary>
        public void CalcAnzEinzelrohre()
        {
            HaltungVerlustExt_EinzelrohrAnzahl = HaltungVerlustExt_EinzelrohrLaenge > 0 ? (int)Math.Ceiling(Laenge / HaltungVerlustExt_EinzelrohrLaenge) : 0;
        }

        /// <summary>One joint between every two single pipes.</summary>
        public void CalcAnzRohrVerbindungen()
        {
            HaltungVerlustExt_RohrverbAnzahl = Math.Max(0, HaltungVerlustExt_EinzelrohrAnzahl - 1);
        }

        /// <summary>House connections from their number per 100 m of pipe.</summary>
        public void CalcAnzHausAnschl(int anzahlPro100m)
        {
            HaltungVerlustExt_HausAnschlAnzahl = (int)Math.Round(Laenge * anzahlPro100m / 100.0);
        }

        /// <summary>Street inlets from their number per 100 m of pipe.</summary>
        public void CalcAnzStrassenAnschl(int anzahlPro100m)
        {
            HaltungVerlustExt_StrassenEinlAnzahl = (int)Math.Round(Laenge * anzahlPro100m / 100.0);
        }

        /// <summary>
        /// The deflection [°] at the lower manhole between this pipe and the pipe leaving it (0 when
        /// the pipe runs straight on or nothing leaves the manhole).
        /// </summary>
        public void CalcWinkel()
        {
            HaltungVerlustExt_WinkelSchacht = 0;
            RohrDO weiter = EvdaniaSystem?.GetEnum<RohrDO>(r => r.SchachtOben == SchachtUnten && !ReferenceEquals(r, this)).FirstOrDefault();
            double[] a = Richtung(this), b = weiter == null ? null : Richtung(weiter);
            if (a == null || b == null)
            {
                return;
            }
            double cos = (a[0] * b[0] + a[1] * b[1]) / (Math.Sqrt(a[0] * a[0] + a[1] * a[1]) * Math.Sqrt(b[0] * b[0] + b[1] * b[1]));
            HaltungVerlustExt_WinkelSchacht = Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos))) * 180.0 / Math.PI;
        }

        /// <summary>Counts and angle, then the loss coefficients and the operational roughness.</summary>
        public void CalcAllVerlustbeiwerte()
        {
            CalcAnzEinzelrohre();
            CalcAnzRohrVerbindungen();
            CalcAnzHausAnschl(HelperClassGeneral.DefaultAnzahlHausAnschluesse);
            CalcAnzStrassenAnschl(HelperClassGeneral.DefaultAnzahlStrassenAnschluesse);
            CalcWinkel();
            CalcVerlustbeiwRohrwand();
            CalcBetrieblichRauheit();
        }

        /// <summary>
        /// The loss coefficient of the pipe wall, λ·L/D after Prandtl-Colebrook with the pipe's
        /// roughness at full flow (fully rough flow when no velocity is known yet).
        /// </summary>
        public void CalcVerlustbeiwRohrwand()
        {
            double d = DurchmesserM;
            if (d <= 0 || Laenge <= 0)
            {
                HaltungVerlustExt_VerlBeiwertRohr = 0;
                return;
            }
            double lambda = Hydraulik.Lambda(HaltungVerlustExt_RauheitRohr / 1000.0, d, GeschwindigkeitVollfuellung ?? 0.0);
            HaltungVerlustExt_VerlBeiwertRohr = lambda * Laenge / d;
        }

        /// <summary>
        /// The operational roughness [mm]: the roughness that gives, for the pipe alone, the loss of
        /// the wall plus every single loss (joints, connections, inlets, manhole, junction).
        /// </summary>
        public void CalcBetrieblichRauheit()
        {
            double d = DurchmesserM;
            if (d <= 0 || Laenge <= 0)
            {
                HaltungVerlustExt_SummeRaubeiwert = HaltungVerlustExt_RauheitRohr;
                return;
            }
            double zeta = HaltungVerlustExt_VerlBeiwertRohr
                + HaltungVerlustExt_RohrverbAnzahl * HaltungVerlustExt_VerlBeiwertRohrverb
                + HaltungVerlustExt_HausAnschlAnzahl * HaltungVerlustExt_VerlBeiwertHausAnschl
                + HaltungVerlustExt_StrassenEinlAnzahl * HaltungVerlustExt_VerlBeiWertStrEinlauf
                + HaltungVerlustExt_EinzelrohrAnzahl * HaltungVerlustExt_VerlBeiwEinzelrohr
                + HaltungVerlustExt_VerlBeiwertSchacht
                + (HaltungVerlustExt_VerwendeVBWStroemungsZF ? HaltungVerlustExt_VerlBeiwStroemZusammenfrng : 0.0);
            double lambda = zeta * d / Laenge;
            HaltungVerlustExt_SummeRaubeiwert = lambda > 0 ? Hydraulik.RauheitAusLambda(lambda, d) * 1000.0 : 0.0;
        }

        private static double[] Richtung(RohrDO rohr)
        {
            SchachtDO oben = rohr.SchachtObenRef, unten = rohr.SchachtUntenRef;
            if (oben?.XKoordinate == null || oben.YKoordinate == null || unten?.XKoordinate == null || unten.YKoordinate == null)
            {
                return null;
            }
            return new[] { unten.XKoordinate.Value - oben.XKoordinate.Value, unten.YKoordinate.Value - oben.YKoordinate.Value };
        }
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

        public double Fremdwasseranteil { get; set; }

        public string Zeitmuster { get; set; }

        public double Wasserverbrauch { get; set; }

        public double Stundenmittel { get; set; }
    }
}
