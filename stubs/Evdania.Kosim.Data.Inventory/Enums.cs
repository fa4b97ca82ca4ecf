// Stands in for the maker's library Evdania.Kosim.Data.Inventory (its enumerations).
namespace Evdania.Kosim.Data.Inventory
{
    public enum DatenKind { Neu = 0, Planung = 1, KosimBearbeitungslauf = 2 }

    public enum TransporttypKind { Transportstrecke = 0, Gebiet = 1 }

    public enum KosimTypTranslationKind { Translation = 0, Schmutzwasserabfluss = 1 }

    public enum KosimTypWasserverbrauchKind { konstant = 0, Ganglinie = 1 }

    public enum FlaechentypParamKind { Dach = 0, Strasse = 1, Parkplatz = 2, Sonstige = 3 }

    /// <summary>Preset runoff parameter sets that a new inventory holds.</summary>
    public enum TypVorbelegungParametersatzAbflussKind { Bauanschlusskanal = 0, Belastungskategorie_A = 1, Belastungskategorie_B = 2, Belastungskategorie_C = 3 }

    public enum TypUnbefestigteFlaechenKind { Sand = 0, Lehm = 1, Ton = 2, Sonstiges = 3 }

    public enum StoffRWModusKind { Konzentration = 0, DUP = 1, Null = 2 }

    public enum MischwasserbauwerktypKind { Knoten = 0, Drossel = 1, Pumpwerk = 2, MRE = 3, RKB_1 = 4, RKB_2 = 5, VorfluterOderKlaeranlage = 6 }

    public enum KosimMischwasserbauwerkTypDrosselabflussKind { Konstant = 0, Kennlinie = 1 }

    public enum KosimArtDrosselKind { Konstant = 0, Kennlinie = 1 }

    public enum KosimTypAblaufleistungKind { Konstant = 0, Kennlinie = 1 }

    public enum TypUeberlaufRegenwasserbehandlungKind { Keiner = 0, Beckenueberlauf = 1 }

    /// <summary>Table format of the written inventory.</summary>
    public enum Formattyp { DBF3 = 0, DBF4 = 1 }
}
