// Stands in for the maker's library Evdania.Kosim.Data.Inventory (class KosimInventory, its typed tables and rows).
using System.Data;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>The pollution-load model's inventory: one typed table per kind of element.</summary>
    public class KosimInventory : DataSet
    {
        public KosimInventory() : base("KosimInventory")
        {
            Tables.Add(GenerierungGebietsdaten = new KosimTable<GenerierungGebietsdatenRow>("GenerierungGebietsdaten"));
            Tables.Add(Gebiet = new KosimTable<GebietRow>("Gebiet"));
            Tables.Add(Flaeche = new KosimTable<FlaecheRow>("Flaeche"));
            Tables.Add(Transport = new KosimTable<TransportRow>("Transport"));
            Tables.Add(Einzeleinleiter = new KosimTable<EinzeleinleiterRow>("Einzeleinleiter"));
            Tables.Add(Aussengebiet = new KosimTable<AussengebietRow>("Aussengebiet"));
            Tables.Add(Mischwasserbauwerk = new KosimTable<MischwasserbauwerkRow>("Mischwasserbauwerk"));
            Tables.Add(Regenrueckhaltebecken = new KosimTable<RegenrueckhaltebeckenRow>("Regenrueckhaltebecken"));
            Tables.Add(Regenwasserbehandlung = new KosimTable<RegenwasserbehandlungRow>("Regenwasserbehandlung"));
            Tables.Add(Klaeranlage = new KosimTable<KlaeranlageRow>("Klaeranlage"));
            Tables.Add(ParametersatzAbflussNatuerlich = new KosimTable<ParametersatzAbflussNatuerlichRow>("ParametersatzAbflussNatuerlich"));
            Tables.Add(ParametersatzAbflussBefestigt = new KosimTable<ParametersatzAbflussBefestigtRow>("ParametersatzAbflussBefestigt"));
            Tables.Add(ParametersatzAbflussUnbefestigt = new KosimTable<ParametersatzAbflussUnbefestigtRow>("ParametersatzAbflussUnbefestigt"));
            Tables.Add(ParametersatzTWAbflussspende = new KosimTable<ParametersatzTWAbflussspendeRow>("ParametersatzTWAbflussspende"));
            Tables.Add(Periode = new KosimTable<PeriodeRow>("Periode"));
            Tables.Add(Stoffgroessen = new KosimTable<StoffgroessenRow>("Stoffgroessen"));
            Tables.Add(StoffRW = new KosimTable<StoffRWRow>("StoffRW"));
            Tables.Add(StoffRWElement = new KosimTable<StoffRWElementRow>("StoffRWElement"));
            Tables.Add(StoffTW = new KosimTable<StoffTWRow>("StoffTW"));
            Tables.Add(StoffTWElement = new KosimTable<StoffTWElementRow>("StoffTWElement"));
            Tables.Add(SystemScreen = new KosimTable<SystemScreenRow>("SystemScreen"));
        }

        public KosimTable<GenerierungGebietsdatenRow> GenerierungGebietsdaten { get; private set; }

        public KosimTable<GebietRow> Gebiet { get; private set; }

        public KosimTable<FlaecheRow> Flaeche { get; private set; }

        public KosimTable<TransportRow> Transport { get; private set; }

        public KosimTable<EinzeleinleiterRow> Einzeleinleiter { get; private set; }

        public KosimTable<AussengebietRow> Aussengebiet { get; private set; }

        public KosimTable<MischwasserbauwerkRow> Mischwasserbauwerk { get; private set; }

        public KosimTable<RegenrueckhaltebeckenRow> Regenrueckhaltebecken { get; private set; }

        public KosimTable<RegenwasserbehandlungRow> Regenwasserbehandlung { get; private set; }

        public KosimTable<KlaeranlageRow> Klaeranlage { get; private set; }

        public KosimTable<ParametersatzAbflussNatuerlichRow> ParametersatzAbflussNatuerlich { get; private set; }

        public KosimTable<ParametersatzAbflussBefestigtRow> ParametersatzAbflussBefestigt { get; private set; }

        public KosimTable<ParametersatzAbflussUnbefestigtRow> ParametersatzAbflussUnbefestigt { get; private set; }

        public KosimTable<ParametersatzTWAbflussspendeRow> ParametersatzTWAbflussspende { get; private set; }

        public KosimTable<PeriodeRow> Periode { get; private set; }

        public KosimTable<StoffgroessenRow> Stoffgroessen { get; private set; }

        public KosimTable<StoffRWRow> StoffRW { get; private set; }

        public KosimTable<StoffRWElementRow> StoffRWElement { get; private set; }

        public KosimTable<StoffTWRow> StoffTW { get; private set; }

        public KosimTable<StoffTWElementRow> StoffTWElement { get; private set; }

        public KosimTable<SystemScreenRow> SystemScreen { get; private set; }

        /// <summary>Settings for generating catchment data.</summary>
        public class GenerierungGebietsdatenRow : KosimRow
        {
            public GenerierungGebietsdatenRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int FlaecheBefestigtAnlegen { get { return Get<int>("FlaecheBefestigtAnlegen"); } set { this["FlaecheBefestigtAnlegen"] = value; } }

            public bool FlaecheNatuerlichAnlegen { get { return Get<bool>("FlaecheNatuerlichAnlegen"); } set { this["FlaecheNatuerlichAnlegen"] = value; } }

            public bool FlaecheTeilbefestigtAnlegen { get { return Get<bool>("FlaecheTeilbefestigtAnlegen"); } set { this["FlaecheTeilbefestigtAnlegen"] = value; } }

            public bool FlaecheUnbefestigtAnlegen { get { return Get<bool>("FlaecheUnbefestigtAnlegen"); } set { this["FlaecheUnbefestigtAnlegen"] = value; } }
        }

        /// <summary>Catchment.</summary>
        public class GebietRow : KosimElementRow
        {
            public GebietRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int TypEinwohnerwerte { get { return Get<int>("TypEinwohnerwerte"); } set { this["TypEinwohnerwerte"] = value; } }

            public double Einwohnerwerte { get { return Get<double>("Einwohnerwerte"); } set { this["Einwohnerwerte"] = value; } }

            public int Neigungsgruppe { get { return Get<int>("Neigungsgruppe"); } set { this["Neigungsgruppe"] = value; } }

            public double GKKHoch { get { return Get<double>("GKKHoch"); } set { this["GKKHoch"] = value; } }

            public double GKKRechts { get { return Get<double>("GKKRechts"); } set { this["GKKRechts"] = value; } }

            public bool NiederschlagsbedingtesFW { get { return Get<bool>("NiederschlagsbedingtesFW"); } set { this["NiederschlagsbedingtesFW"] = value; } }

            public int IDParametersatzTWAbflussspende { get { return Get<int>("IDParametersatzTWAbflussspende"); } set { this["IDParametersatzTWAbflussspende"] = value; } }

            public int IDZiel { get { return Get<int>("IDZiel"); } set { this["IDZiel"] = value; } }
        }

        /// <summary>Sub-area of a catchment or outer catchment.</summary>
        public class FlaecheRow : KosimElementRow
        {
            public FlaecheRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int IDGebiet { get { return Get<int>("IDGebiet"); } set { this["IDGebiet"] = value; } }

            public int flaechentyp { get { return Get<int>("flaechentyp"); } set { this["flaechentyp"] = value; } }

            public int IDParametersatzAbfluss { get { return Get<int>("IDParametersatzAbfluss"); } set { this["IDParametersatzAbfluss"] = value; } }

            public double Flaeche { get { return Get<double>("Flaeche"); } set { this["Flaeche"] = value; } }

            public int TypFlaeche { get { return Get<int>("TypFlaeche"); } set { this["TypFlaeche"] = value; } }

            public double FliesszeitOberflaeche { get { return Get<double>("FliesszeitOberflaeche"); } set { this["FliesszeitOberflaeche"] = value; } }

            public int TypFliesszeitOberflaeche { get { return Get<int>("TypFliesszeitOberflaeche"); } set { this["TypFliesszeitOberflaeche"] = value; } }

            public double LaengsteFliesszeitKanal { get { return Get<double>("LaengsteFliesszeitKanal"); } set { this["LaengsteFliesszeitKanal"] = value; } }

            public int TypLaengsteFliesszeitKanal { get { return Get<int>("TypLaengsteFliesszeitKanal"); } set { this["TypLaengsteFliesszeitKanal"] = value; } }
        }

        /// <summary>Transport section.</summary>
        public class TransportRow : KosimElementRow
        {
            public TransportRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Typ { get { return Get<int>("Typ"); } set { this["Typ"] = value; } }

            public int TypTranslation { get { return Get<int>("TypTranslation"); } set { this["TypTranslation"] = value; } }

            public double Fliesszeit { get { return Get<double>("Fliesszeit"); } set { this["Fliesszeit"] = value; } }

            public int IDZiel { get { return Get<int>("IDZiel"); } set { this["IDZiel"] = value; } }
        }

        /// <summary>Single discharger.</summary>
        public class EinzeleinleiterRow : KosimElementRow
        {
            public EinzeleinleiterRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int IDZiel { get { return Get<int>("IDZiel"); } set { this["IDZiel"] = value; } }

            public bool PeriodischeEinleitung { get { return Get<bool>("PeriodischeEinleitung"); } set { this["PeriodischeEinleitung"] = value; } }

            public int TypWasserverbrauch { get { return Get<int>("TypWasserverbrauch"); } set { this["TypWasserverbrauch"] = value; } }

            public double Wasserverbrauch { get { return Get<double>("Wasserverbrauch"); } set { this["Wasserverbrauch"] = value; } }

            public double Einwohnerwerte { get { return Get<double>("Einwohnerwerte"); } set { this["Einwohnerwerte"] = value; } }

            public double GKKHoch { get { return Get<double>("GKKHoch"); } set { this["GKKHoch"] = value; } }

            public double GKKRechts { get { return Get<double>("GKKRechts"); } set { this["GKKRechts"] = value; } }
        }

        /// <summary>Outer catchment.</summary>
        public class AussengebietRow : KosimElementRow
        {
            public AussengebietRow(DataRowBuilder builder) : base(builder)
            {
            }

            public double GKKHoch { get { return Get<double>("GKKHoch"); } set { this["GKKHoch"] = value; } }

            public double GKKRechts { get { return Get<double>("GKKRechts"); } set { this["GKKRechts"] = value; } }

            public double Laenge { get { return Get<double>("Laenge"); } set { this["Laenge"] = value; } }

            public double HoeheOben { get { return Get<double>("HoeheOben"); } set { this["HoeheOben"] = value; } }

            public double HoeheUnten { get { return Get<double>("HoeheUnten"); } set { this["HoeheUnten"] = value; } }

            public double Gefaelle { get { return Get<double>("Gefaelle"); } set { this["Gefaelle"] = value; } }

            public int IDZiel { get { return Get<int>("IDZiel"); } set { this["IDZiel"] = value; } }
        }

        /// <summary>Combined-sewer structure.</summary>
        public class MischwasserbauwerkRow : KosimElementRow
        {
            public MischwasserbauwerkRow(DataRowBuilder builder) : base(builder)
            {
            }

            public bool BeckenOffen { get { return Get<bool>("BeckenOffen"); } set { this["BeckenOffen"] = value; } }

            public double Tiefe { get { return Get<double>("Tiefe"); } set { this["Tiefe"] = value; } }

            public double Laenge { get { return Get<double>("Laenge"); } set { this["Laenge"] = value; } }

            public double Breite { get { return Get<double>("Breite"); } set { this["Breite"] = value; } }

            public double Volumen { get { return Get<double>("Volumen"); } set { this["Volumen"] = value; } }

            public int TypDrosselabfluss { get { return Get<int>("TypDrosselabfluss"); } set { this["TypDrosselabfluss"] = value; } }

            public double DrosselleistungKonstant { get { return Get<double>("DrosselleistungKonstant"); } set { this["DrosselleistungKonstant"] = value; } }

            public int mischwasserbauwerktyp { get { return Get<int>("mischwasserbauwerktyp"); } set { this["mischwasserbauwerktyp"] = value; } }

            public double GKKHoch { get { return Get<double>("GKKHoch"); } set { this["GKKHoch"] = value; } }

            public double GKKRechts { get { return Get<double>("GKKRechts"); } set { this["GKKRechts"] = value; } }

            public int IDZiel { get { return Get<int>("IDZiel"); } set { this["IDZiel"] = value; } }
        }

        /// <summary>Storm water retention tank.</summary>
        public class RegenrueckhaltebeckenRow : KosimElementRow
        {
            public RegenrueckhaltebeckenRow(DataRowBuilder builder) : base(builder)
            {
            }

            public bool BeckenOffen { get { return Get<bool>("BeckenOffen"); } set { this["BeckenOffen"] = value; } }

            public double Tiefe { get { return Get<double>("Tiefe"); } set { this["Tiefe"] = value; } }

            public double Laenge { get { return Get<double>("Laenge"); } set { this["Laenge"] = value; } }

            public double Breite { get { return Get<double>("Breite"); } set { this["Breite"] = value; } }

            public double Volumen { get { return Get<double>("Volumen"); } set { this["Volumen"] = value; } }

            public int QabDrosselArt1 { get { return Get<int>("QabDrosselArt1"); } set { this["QabDrosselArt1"] = value; } }

            public double DrosselleistungKonstantDrossel1 { get { return Get<double>("DrosselleistungKonstantDrossel1"); } set { this["DrosselleistungKonstantDrossel1"] = value; } }

            public double Boeschungsneigung { get { return Get<double>("Boeschungsneigung"); } set { this["Boeschungsneigung"] = value; } }

            public double GKKHoch { get { return Get<double>("GKKHoch"); } set { this["GKKHoch"] = value; } }

            public double GKKRechts { get { return Get<double>("GKKRechts"); } set { this["GKKRechts"] = value; } }

            public int IDZiel { get { return Get<int>("IDZiel"); } set { this["IDZiel"] = value; } }
        }

        /// <summary>Storm water treatment.</summary>
        public class RegenwasserbehandlungRow : KosimElementRow
        {
            public RegenwasserbehandlungRow(DataRowBuilder builder) : base(builder)
            {
            }

            public double Porenvolumen { get { return Get<double>("Porenvolumen"); } set { this["Porenvolumen"] = value; } }

            public double HoeheFilterkoerper { get { return Get<double>("HoeheFilterkoerper"); } set { this["HoeheFilterkoerper"] = value; } }

            public double HoeheRetRaum { get { return Get<double>("HoeheRetRaum"); } set { this["HoeheRetRaum"] = value; } }

            public double Laenge { get { return Get<double>("Laenge"); } set { this["Laenge"] = value; } }

            public double Breite { get { return Get<double>("Breite"); } set { this["Breite"] = value; } }

            public double Volumen { get { return Get<double>("Volumen"); } set { this["Volumen"] = value; } }

            public int TypAblaufleistung { get { return Get<int>("TypAblaufleistung"); } set { this["TypAblaufleistung"] = value; } }

            public double Ablaufleistung { get { return Get<double>("Ablaufleistung"); } set { this["Ablaufleistung"] = value; } }

            public double Boeschungsneigung { get { return Get<double>("Boeschungsneigung"); } set { this["Boeschungsneigung"] = value; } }

            public int TypUeberlauf { get { return Get<int>("TypUeberlauf"); } set { this["TypUeberlauf"] = value; } }

            public double GKKHoch { get { return Get<double>("GKKHoch"); } set { this["GKKHoch"] = value; } }

            public double GKKRechts { get { return Get<double>("GKKRechts"); } set { this["GKKRechts"] = value; } }

            public int IDZiel { get { return Get<int>("IDZiel"); } set { this["IDZiel"] = value; } }
        }

        /// <summary>Treatment plant.</summary>
        public class KlaeranlageRow : KosimElementRow
        {
            public KlaeranlageRow(DataRowBuilder builder) : base(builder)
            {
            }

            public double GKKHoch { get { return Get<double>("GKKHoch"); } set { this["GKKHoch"] = value; } }

            public double GKKRechts { get { return Get<double>("GKKRechts"); } set { this["GKKRechts"] = value; } }

            public int IDZiel { get { return Get<int>("IDZiel"); } set { this["IDZiel"] = value; } }
        }

        /// <summary>Runoff parameters of natural areas.</summary>
        public class ParametersatzAbflussNatuerlichRow : KosimElementRow
        {
            public ParametersatzAbflussNatuerlichRow(DataRowBuilder builder) : base(builder)
            {
            }

            public double CurveNumber { get { return Get<double>("CurveNumber"); } set { this["CurveNumber"] = value; } }

            public double Basisabflussspende { get { return Get<double>("Basisabflussspende"); } set { this["Basisabflussspende"] = value; } }

            public double CharakteristischeRegenspende1 { get { return Get<double>("CharakteristischeRegenspende1"); } set { this["CharakteristischeRegenspende1"] = value; } }
        }

        /// <summary>Runoff parameters of paved areas.</summary>
        public class ParametersatzAbflussBefestigtRow : KosimElementRow
        {
            public ParametersatzAbflussBefestigtRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int Flaechentyp { get { return Get<int>("Flaechentyp"); } set { this["Flaechentyp"] = value; } }

            public int TypVorbelegung { get { return Get<int>("TypVorbelegung"); } set { this["TypVorbelegung"] = value; } }

            public double VBen { get { return Get<double>("VBen"); } set { this["VBen"] = value; } }

            public double VMuld { get { return Get<double>("VMuld"); } set { this["VMuld"] = value; } }

            public double StartwertBenetzungspeicher { get { return Get<double>("StartwertBenetzungspeicher"); } set { this["StartwertBenetzungspeicher"] = value; } }

            public double StartwertMuldenauffuellgrad { get { return Get<double>("StartwertMuldenauffuellgrad"); } set { this["StartwertMuldenauffuellgrad"] = value; } }

            public double PsiA { get { return Get<double>("PsiA"); } set { this["PsiA"] = value; } }

            public double PsiE { get { return Get<double>("PsiE"); } set { this["PsiE"] = value; } }

            public bool SpeicherkonstanteKonstant { get { return Get<bool>("SpeicherkonstanteKonstant"); } set { this["SpeicherkonstanteKonstant"] = value; } }

            public double CharakteristischeRegenspende { get { return Get<double>("CharakteristischeRegenspende"); } set { this["CharakteristischeRegenspende"] = value; } }

            public double SpeicherkonstanteMax { get { return Get<double>("SpeicherkonstanteMax"); } set { this["SpeicherkonstanteMax"] = value; } }

            public double SpeicherkonstanteMin { get { return Get<double>("SpeicherkonstanteMin"); } set { this["SpeicherkonstanteMin"] = value; } }
        }

        /// <summary>Runoff parameters of unpaved areas.</summary>
        public class ParametersatzAbflussUnbefestigtRow : KosimElementRow
        {
            public ParametersatzAbflussUnbefestigtRow(DataRowBuilder builder) : base(builder)
            {
            }

            public double VBen { get { return Get<double>("VBen"); } set { this["VBen"] = value; } }

            public double VMuld { get { return Get<double>("VMuld"); } set { this["VMuld"] = value; } }

            public double StartwertBenetzungspeicher { get { return Get<double>("StartwertBenetzungspeicher"); } set { this["StartwertBenetzungspeicher"] = value; } }

            public double StartwertMuldenauffuellgrad { get { return Get<double>("StartwertMuldenauffuellgrad"); } set { this["StartwertMuldenauffuellgrad"] = value; } }

            public double PsiA { get { return Get<double>("PsiA"); } set { this["PsiA"] = value; } }

            public double PsiE { get { return Get<double>("PsiE"); } set { this["PsiE"] = value; } }

            public bool SpeicherkonstanteKonstant { get { return Get<bool>("SpeicherkonstanteKonstant"); } set { this["SpeicherkonstanteKonstant"] = value; } }

            public double CharakteristischeRegenspende { get { return Get<double>("CharakteristischeRegenspende"); } set { this["CharakteristischeRegenspende"] = value; } }

            public double SpeicherkonstanteMax { get { return Get<double>("SpeicherkonstanteMax"); } set { this["SpeicherkonstanteMax"] = value; } }

            public double SpeicherkonstanteMin { get { return Get<double>("SpeicherkonstanteMin"); } set { this["SpeicherkonstanteMin"] = value; } }

            public int TypBoden { get { return Get<int>("TypBoden"); } set { this["TypBoden"] = value; } }

            public double Anfangsinfiltrationsrate { get { return Get<double>("Anfangsinfiltrationsrate"); } set { this["Anfangsinfiltrationsrate"] = value; } }

            public double Endinfiltrationsrate { get { return Get<double>("Endinfiltrationsrate"); } set { this["Endinfiltrationsrate"] = value; } }

            public double StartwertInfiltrationsrate { get { return Get<double>("StartwertInfiltrationsrate"); } set { this["StartwertInfiltrationsrate"] = value; } }

            public double Regenerationskonstante { get { return Get<double>("Regenerationskonstante"); } set { this["Regenerationskonstante"] = value; } }

            public double Rueckgangskonstante { get { return Get<double>("Rueckgangskonstante"); } set { this["Rueckgangskonstante"] = value; } }
        }

        /// <summary>Dry weather runoff parameters.</summary>
        public class ParametersatzTWAbflussspendeRow : KosimElementRow
        {
            public ParametersatzTWAbflussspendeRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int TypSpezifischerWasserverbrauch { get { return Get<int>("TypSpezifischerWasserverbrauch"); } set { this["TypSpezifischerWasserverbrauch"] = value; } }

            public double SpezifischerWasserverbrauch { get { return Get<double>("SpezifischerWasserverbrauch"); } set { this["SpezifischerWasserverbrauch"] = value; } }

            public int IDPeriodeFremdwasserganglinie { get { return Get<int>("IDPeriodeFremdwasserganglinie"); } set { this["IDPeriodeFremdwasserganglinie"] = value; } }

            public int IDPeriodeWasserverbrauch { get { return Get<int>("IDPeriodeWasserverbrauch"); } set { this["IDPeriodeWasserverbrauch"] = value; } }

            public int TypSpezFremdwasseranfall { get { return Get<int>("TypSpezFremdwasseranfall"); } set { this["TypSpezFremdwasseranfall"] = value; } }

            public double SpezifischerFremdwasseranfall { get { return Get<double>("SpezifischerFremdwasseranfall"); } set { this["SpezifischerFremdwasseranfall"] = value; } }

            public double AbflusskoeffzientRW { get { return Get<double>("AbflusskoeffzientRW"); } set { this["AbflusskoeffzientRW"] = value; } }
        }

        /// <summary>Period (time pattern).</summary>
        public class PeriodeRow : KosimElementRow
        {
            public PeriodeRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        /// <summary>Substance.</summary>
        public class StoffgroessenRow : KosimElementRow
        {
            public StoffgroessenRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        /// <summary>Substance set of a runoff parameter set.</summary>
        public class StoffRWRow : KosimRow
        {
            public StoffRWRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int IDParametersatz { get { return Get<int>("IDParametersatz"); } set { this["IDParametersatz"] = value; } }
        }

        /// <summary>Values of one substance in a runoff substance set.</summary>
        public class StoffRWElementRow : KosimRow
        {
            public StoffRWElementRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int IDStoffRW { get { return Get<int>("IDStoffRW"); } set { this["IDStoffRW"] = value; } }

            public int IDStoff { get { return Get<int>("IDStoff"); } set { this["IDStoff"] = value; } }

            public int modus { get { return Get<int>("modus"); } set { this["modus"] = value; } }

            public double CrConst { get { return Get<double>("CrConst"); } set { this["CrConst"] = value; } }

            public double Pab { get { return Get<double>("Pab"); } set { this["Pab"] = value; } }

            public double AbtragK2 { get { return Get<double>("AbtragK2"); } set { this["AbtragK2"] = value; } }

            public double Pmax { get { return Get<double>("Pmax"); } set { this["Pmax"] = value; } }

            public double AkkuK1 { get { return Get<double>("AkkuK1"); } set { this["AkkuK1"] = value; } }

            public double PvtNull { get { return Get<double>("PvtNull"); } set { this["PvtNull"] = value; } }
        }

        /// <summary>Substance set of a dry weather parameter set.</summary>
        public class StoffTWRow : KosimRow
        {
            public StoffTWRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int IDParametersatz { get { return Get<int>("IDParametersatz"); } set { this["IDParametersatz"] = value; } }
        }

        /// <summary>Values of one substance in a dry weather substance set.</summary>
        public class StoffTWElementRow : KosimRow
        {
            public StoffTWElementRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int IDStoffTW { get { return Get<int>("IDStoffTW"); } set { this["IDStoffTW"] = value; } }

            public int IDStoff { get { return Get<int>("IDStoff"); } set { this["IDStoff"] = value; } }

            public int TypVerschmutzung { get { return Get<int>("TypVerschmutzung"); } set { this["TypVerschmutzung"] = value; } }

            public double Verschmutzung { get { return Get<double>("Verschmutzung"); } set { this["Verschmutzung"] = value; } }

            public int IDPeriode { get { return Get<int>("IDPeriode"); } set { this["IDPeriode"] = value; } }
        }

        /// <summary>Screen position and label of an element in the system plan.</summary>
        public class SystemScreenRow : KosimRow
        {
            public SystemScreenRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int IDElement { get { return Get<int>("IDElement"); } set { this["IDElement"] = value; } }

            public double X { get { return Get<double>("X"); } set { this["X"] = value; } }

            public double Y { get { return Get<double>("Y"); } set { this["Y"] = value; } }

            public int LabelOrientierung { get { return Get<int>("LabelOrientierung"); } set { this["LabelOrientierung"] = value; } }

            public int TextOrientierung { get { return Get<int>("TextOrientierung"); } set { this["TextOrientierung"] = value; } }

            public double FontSize { get { return Get<double>("FontSize"); } set { this["FontSize"] = value; } }

            public int LabelModus { get { return Get<int>("LabelModus"); } set { this["LabelModus"] = value; } }
        }
    }
}
