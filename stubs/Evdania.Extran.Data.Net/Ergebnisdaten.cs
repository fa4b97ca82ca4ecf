// Stands in for the maker's library Evdania.Extran.Data.Net (the row classes of a result database).
using System;
using System.Collections.Generic;

namespace Evdania.Extran.Data.Net
{
    /// <summary>Dry-weather and full-flow values of a pipe.</summary>
    public class StammdatenElement
    {
        public string bezeichnung;
        public double? qTrocken;
        public double? qVoll;
        public double? vTrocken;
        public double? vVoll;
    }

    /// <summary>Dry-weather water level of a node.</summary>
    public class StammdatenKnoten
    {
        public string bezeichnung;
        public double? hTrocken;
    }

    /// <summary>Peak values of a link.</summary>
    public class MaxDatenKante
    {
        public string bezeichnung;
        public double? durchfluss;
        public double? geschwindigkeit;
        public double? wasserstandOben;
        public double? wasserstandUnten;
        public int? stabilitaetsindex;
        public double? froude;
        public double? auslastungOben;
        public double? auslastungUnten;
        public double? zeitMitAblagerungProzent;
        public double? ganglinienvolumen;
    }

    /// <summary>Peak values of a node, with its 2D exchange.</summary>
    public class MaxDatenKnoten
    {
        public string bezeichnung;
        public double? wasserstand;
        public double? ueberstauvolumen;
        public double? ueberstauvolumenAmEnde;
        public double? ueberstaudauer;
        public double? einstaudauer;
        public double? risoBilaznOut;
        public double? risoBilaznIn;
        public double? risoBilanzDirectManholeOutflow;
        public double? risoBilanzDirectManholeInflow;
        public double? risoBilanzOutNetMax;
        public double? risoBilanzOutNetMin;
    }

    /// <summary>2D exchange of a street inlet.</summary>
    public class MaxDatenStrassenablauf
    {
        public string bezeichnung;
        public double? risoBilanzDirectInflow;
        public double? risoBilanzDirectOutflow;
    }

    /// <summary>Balance of a stormwater treatment.</summary>
    public class MaxDatenRegenwasserbehandlung
    {
        public string Bezeichnung { get; set; }
        public double? AbflussOberflaeche { get; set; }
        public double? Versickerung { get; set; }
        public double? Restvolumen { get; set; }
        public double? MaxVolumen { get; set; }
        public double? AbflussKanal { get; set; }
        public double? Zufluss { get; set; }
    }

    /// <summary>Long-term statistics of a node.</summary>
    public class LangzeitDatenKnoten
    {
        public string bezeichnung;
        public double? einstauHaeufigkeit;
        public double? ueberstauHaeufigkeit;
        public double? ueberflutungsHaeufigkeit;
        public double? zulaessigeUberstauHaeufigkeit;
        public int? zustandsKlasseUeberstau;
        public int? zustandsKlasseUeberflutung;
        public int? anzahlUeberstau;
        public int? anzahlUeberschreitungZulaessigesUeberstauvolumen;
        public double? maxUeberstauVolumen;
        public double? mittelUeberstauVolumen;
    }

    /// <summary>One time step of a node's curve (hydrograph).</summary>
    public class GanglinieKnoten
    {
        public string bezeichnung;
        public DateTime? zeitpunkt;
        public double? wasserstand;
    }

    /// <summary>One time step of a link's curve (hydrograph).</summary>
    public class GanglinieKante
    {
        public string bezeichnung;
        public DateTime? zeitpunkt;
        public double? durchfluss;
        public double? geschwindigkeit;
    }

    /// <summary>The peak values of all objects, by name.</summary>
    public class Bilanzdaten
    {
        public Dictionary<string, MaxDatenKante> listeKanten = new Dictionary<string, MaxDatenKante>();
        public Dictionary<string, MaxDatenKnoten> listeKnoten = new Dictionary<string, MaxDatenKnoten>();
        public Dictionary<string, MaxDatenStrassenablauf> listeStrassenablauf = new Dictionary<string, MaxDatenStrassenablauf>();
        public Dictionary<string, MaxDatenRegenwasserbehandlung> listeRegenwasserbehandlung = new Dictionary<string, MaxDatenRegenwasserbehandlung>();
    }

    /// <summary>The long-term statistics of all nodes.</summary>
    public class Langzeitdaten
    {
        public List<LangzeitDatenKnoten> listeKnoten = new List<LangzeitDatenKnoten>();
    }
}
