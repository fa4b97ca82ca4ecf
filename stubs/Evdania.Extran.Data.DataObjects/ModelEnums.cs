// Stands in for the maker's libraries Evdania.Extran.Data.DataObjects and Evdania.Extran.Simulation (the enumerations of the model objects).
namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Values of Flaechentyp.</summary>
    public enum EFlaechentyp
    {
        undurchlaessige_Flaeche = 0,
        durchlaessige_Flaeche,
        Oberflaechenform_unbestimmt,
        Wasserflaeche,
        Gruenflaeche,
        Flaeche,
        Strassenflaeche,
        Gefaelle,
        BewachsenBefestigt,
        GebaeudeFlaeche
    }

    /// <summary>Values of Planungsstatus.</summary>
    public enum EPlanungsstatus
    {
        NichtBestimmt = 0,
        InBetrieb,
        Verdaemmert,
        Stillgelegt,
        Geplant,
        NichtZugewiesen
    }

    /// <summary>Values of Profiltyp.</summary>
    public enum EProfiltyp
    {
        Sonderprofil = 0,
        Kreis,
        Ei,
        Kasten,
        M1,
        Unbekannt,
        Rechteck
    }

    /// <summary>Kind of sewer system a node or link belongs to.</summary>
    public enum EKanalart
    {
        Schmutzwasserkanal = 0,
        Regenwaserkanal,
        Mischwasserkanal,
        Regenwasserkanal = Regenwaserkanal,
        Mischsystem = Mischwasserkanal
    }

    /// <summary>Flow regime of a pipe.</summary>
    public enum EAbflussart
    {
        Druckleitung = 0,
        Kanal,
        Freispiegel,
        Druckabfluss = Druckleitung,
        Freispiegelabfluss = Freispiegel
    }

    /// <summary>Values of Materialart.</summary>
    public enum EMaterialart
    {
        NichtBestimmt = 0,
        Gussgeraet,
        Guss,
        Kunststoff,
        SonstigesMaterial,
        Steingueterra,
        UnbekannteMaterialart
    }

    /// <summary>Values of Risikoklasse.</summary>
    public enum ERisikoklasse
    {
        Gering = 0,
        Mittel,
        Hoch
    }

    /// <summary>Values of RegenwasserbehandlungTyp.</summary>
    public enum ERegenwasserbehandlungTyp
    {
        EinfacherPumpenschacht = 0,
        Unbestimmt
    }

    /// <summary>Values of Speicherschacht.</summary>
    public enum ESpeicherschacht
    {
        Stationaer = 0,
        GleichformigerSpeicher,
        MESH,
        Tabelle,
        Becken
    }

    /// <summary>Values of Versickerungselement.</summary>
    public enum EVersickerungselement
    {
        MuldenVersickerung = 0,
        Mulde,
        Welle
    }

    /// <summary>Values of Auslasstyp.</summary>
    public enum EAuslasstyp
    {
        Auslass = 0
    }

    /// <summary>Values of GrundSeitenauslass.</summary>
    public enum EGrundSeitenauslass
    {
        Seitenauslass = 0
    }

    /// <summary>Values of Pumpentyp.</summary>
    public enum EPumpentyp
    {
        Zulaufpumpe = 0
    }

    /// <summary>Values of ProfiltypGS.</summary>
    public enum EProfiltypGS
    {
        Kreis = 0,
        Rechteck
    }

    /// <summary>Values of Wehr.</summary>
    public enum EWehr
    {
        Ueberlauf = 0
    }

    /// <summary>Values of Drossel.</summary>
    public enum EDrossel
    {
        Messtabelle = 0,
        Berechnung
    }

    /// <summary>Values of Neigungsklasse.</summary>
    public enum ENeigungsklasse
    {
        Klasse1 = 0,
        Klasse2,
        Klasse3,
        Klasse4
    }

    /// <summary>Values of Verdunstung.</summary>
    public enum EVerdunstung
    {
        Keine = 0,
        Konstant,
        Monatlich
    }

    /// <summary>Values of Schachtueberstauflaeche.</summary>
    public enum ESchachtueberstauflaeche
    {
        Konstant = 0,
        Individuell
    }

    /// <summary>Values of Jahresabschnitt.</summary>
    public enum EJahresabschnitt
    {
        Alle = 0
    }

    /// <summary>Values of KostraTyp.</summary>
    public enum EKostraTyp
    {
        Dauerstufe = 0
    }

    /// <summary>Values of Orientierung.</summary>
    public enum EOrientierung
    {
        FlussabwÄrts = 0
    }

    /// <summary>Values of StoffgroesseParameter.</summary>
    public enum EStoffgroesseParameter
    {
        EMW = 0
    }

    /// <summary>Values of AussengebietVerfahren.</summary>
    public enum EAussengebietVerfahren
    {
        SCS = 0
    }

    /// <summary>Values of AbwasserArt.</summary>
    public enum EAbwasserArt
    {
        Haeuslich = 0,
        Gewerblich,
        Industriell,
        Fremdwasser
    }

    /// <summary>Values of Herkunft.</summary>
    public enum EHerkunft
    {
        Angabe = 0,
        Trinkwasserverbrauch,
        Einwohner,
        Messdaten
    }

    /// <summary>Values of HerkunftRegenreihe.</summary>
    public enum EHerkunftRegenreihe
    {
        ArealregenreiheKonstant = 0,
        ArealregenreiheInkonstant,
        RegenwaermeRaster
    }

    /// <summary>Values of ArtBestimmungNiederschlagshoehe.</summary>
    public enum EArtBestimmungNiederschlagshoehe
    {
        Isybau2006 = 0
    }

    /// <summary>Values of LangzeitArt.</summary>
    public enum ELangzeitArt
    {
        Gesamt = 0
    }

    /// <summary>Values of LangzeitArtAuswertung.</summary>
    public enum ELangzeitArtAuswertung
    {
        AlleSchaechteKanaeleGesamt = 0
    }

    /// <summary>Values of ArtEreignisauswahl.</summary>
    public enum EArtEreignisauswahl
    {
        automatisch = 0
    }

    /// <summary>Values of SchachtUeberstauvolumen.</summary>
    public enum ESchachtUeberstauvolumen
    {
        SchachtUeberstaumengenSummiert = 0
    }

    /// <summary>Values of LangzeitNachweis2001.</summary>
    public enum ELangzeitNachweis2001
    {
        RelativerNachweisRufvolumen = 0
    }

    /// <summary>Values of LangzeitNachweis2006.</summary>
    public enum ELangzeitNachweis2006
    {
        RelativerNachweisNiederschlagsvolumen = 0
    }

    /// <summary>Values of LangzeitRelevanterWert.</summary>
    public enum ELangzeitRelevanterWert
    {
        UeberregnungsfactorAlsVerhaeltnis = 0
    }

    /// <summary>Values of LangzeitArtUeberregung.</summary>
    public enum ELangzeitArtUeberregung
    {
        Gesamt = 0
    }

    /// <summary>Values of AbflussGrenzkriterium.</summary>
    public enum EAbflussGrenzkriterium
    {
        Froudezahl = 0
    }

    /// <summary>Values of Schachtoberflaechenberechnung.</summary>
    public enum ESchachtoberflaechenberechnung
    {
        Konstant = 0
    }

    /// <summary>Values of Bebauungsklasse.</summary>
    public enum EBebauungsklasse
    {
        Unbestimmt = 0,
        BKL_NONE,
        BKL_MANUELL,
        BKL_LLAND,
        BKL_WOHN,
        BKL_KERN,
        BKL_TUNNEL
    }

    /// <summary>Values of NotizTyp.</summary>
    public enum ENotizTyp
    {
        Hinweise = 0,
        Warnung,
        Fehler,
        Frei
    }

    /// <summary>Values of Flaechengruppe.</summary>
    public enum EFlaechengruppe
    {
        NETTOROHDICHTEABHÄNGIG = 0,
        Gewerbe,
        Oeffentlich1,
        Einzelflaeche,
        Hafen,
        Wohnen,
        Oeffentlich2,
        Sportanlage,
        Schule,
        Schwimmbad,
        Kleingarten,
        Messe,
        Krankenhaus,
        Friedhof,
        Autobahn,
        Schiene,
        Flughafen,
        Forst,
        Landwirtschaftlich,
        Keine
    }

    /// <summary>Values of Rauigkeitsansatz.</summary>
    public enum ERauigkeitsansatz
    {
        Prandtl_Colebrook = 0,
        Manning_Strickler
    }

    /// <summary>Values of GipsEinzugsflaechenTyp.</summary>
    public enum EGipsEinzugsflaechenTyp
    {
        Entwaesserung = 0,
        Standard,
        Trockenwetter,
        Haltungsflaeche
    }

    /// <summary>Values of EvdaniaLaengsschnittLinientyp.</summary>
    public enum EEvdaniaLaengsschnittLinientyp
    {
        Durchgezogen = 0,
        Gestrichelt,
        Gepunktet
    }

    /// <summary>Values of EvdaniaLaengsschnittSchraffurTyp.</summary>
    public enum EEvdaniaLaengsschnittSchraffurTyp
    {
        Keine = 0,
        Voll,
        Diagonal
    }

    /// <summary>Values of EvdaniaLaengsschnittGanglinienType.</summary>
    public enum EEvdaniaLaengsschnittGanglinienType
    {
        Maximum = 0,
        Zeitpunkt
    }

    /// <summary>Values of AbwasserbehandlungTyp.</summary>
    public enum EAbwasserbehandlungTyp
    {
        Konzentration = 0,
        Wirkungsgrad
    }

    /// <summary>Values of Segmentklasse.</summary>
    public enum ESegmentklasse
    {
        TabelleMzwNorm = 0,
        TabelleMzwNotOut
    }

    /// <summary>Values of EntleerungRWN.</summary>
    public enum EEntleerungRWN
    {
        DIRECT = 0,
        INHABITANTS
    }
}

namespace Evdania.Extran.Simulation
{
    /// <summary>Category of a structure's node or link.</summary>
    public enum EKategorieBauwerk
    {
        Other = 0,
        Inflow,
        ThrottleDischarge,
        BasinOverflow,
        KlaerUeberlauf
    }

    /// <summary>How the threshold below which manhole overflows are ignored is given.</summary>
    public enum ESchachtBagatellgrenzeUeberstau
    {
        Keine = 0,
        Volumen,
        Hoehe
    }
}

namespace Evdania.Extran.Data.DataObjectsEnums
{
    /// <summary>Structure code of a link in the engine's files; a plain pipe reach has code 1.</summary>
    public enum TStructureType
    {
        StandardPipe = 1
    }
}

namespace Evdania.Extran.Data.DataObjectsEnums
{
    /// <summary>Sewer system of an object by its code in the engine's files: combined, storm, sanitary.</summary>
    public enum HeSewerType
    {
        SWPOI = 1,
        SWREG = 2,
        SWWST = 3
    }

    /// <summary>The three sewer systems and the unspecified one.</summary>
    public enum ThreeSewerSystemType
    {
        Unspecified = 0,
        Combined = 1,
        Storm = 2,
        Sanitary = 3
    }
}
