// Stands in for the maker's library Evdania.Extran.Data.DataObjects (its enumerations).
namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Kind of a structure after DWA-A 166. The order counts: every kind up to
    /// RueckhaltebeckenOhneAbflussregelung is a combined-sewer structure.
    /// </summary>
    public enum EMWBauwerkArtDWAA166
    {
        Undefiniert = 0,
        Regenueberlauf,
        Regenbecken1D,
        Regenbecken2D,
        Drossel,
        Pumpwerktyp1,
        Pumpwerktyp3,
        Pumpwerktyp4,
        Pumpwerktyp5,
        BautenobereflaeClose,
        RueckhaltebeckenOhneAbflussregelung,
        Regenrueckhaltebecken1D,
        Regenrueckhaltebecken2D,
        Filtration,
        Klaerwerk,
        MischwasserUebergabestelle
    }

    /// <summary>Surface kind of a runoff parameter set; impervious is paved, pervious unpaved.</summary>
    public enum ETypFlaechenArt
    {
        Befestigt = 0,
        NichtDurchlaessig = 0,
        Unbefestigt = 1,
        Durchlaessig = 1,
        FlaecheNatuerlich = 2
    }

    /// <summary>Whether an area drains separately or into the combined sewer.</summary>
    public enum ETypFlaechenArt2
    {
        Nichtabgetrennt = 0,
        Abgetrennt = 1
    }

    /// <summary>Load category of an area.</summary>
    public enum EBelastungskategorie
    {
        Undefiniert = 0,
        A,
        B,
        C
    }

    /// <summary>How the storage constant of an area is found.</summary>
    public enum EBerechnungSpeicherkonstante
    {
        Konstant = 0,
        Euler,
        FlaechenabhaengigeWerte,
        EingabeFluesszeiten
    }

    /// <summary>What the infiltration water of a catchment refers to.</summary>
    public enum EInfiltrationBezug
    {
        Einwohner = 0,
        Flaeche = 1
    }
}
