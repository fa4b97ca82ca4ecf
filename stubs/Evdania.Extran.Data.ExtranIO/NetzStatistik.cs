// Stands in for the maker's library Evdania.Extran.Data.ExtranIO (class NetzStatistik).
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>Key figures of a model's network: counts of nodes and links and the pipe length.</summary>
    public class NetzStatistik
    {
        public int AnzahlKnoten { get; private set; }

        public int AnzahlKanten { get; private set; }

        public int AnzahlHaltungen { get; private set; }

        /// <summary>Total length of the pipes [m].</summary>
        public double Gesamtlaenge { get; private set; }

        /// <summary>Counts the network of the system; the filter (names of links to count, null for all) narrows the links.</summary>
        public void CreateFromData(EvdaniaSystem system, System.Collections.Generic.ICollection<string> kanten)
        {
            var kantenListe = system.GetList<KanteDO>().Where(k => kanten == null || kanten.Contains(k.Name)).ToList();
            AnzahlKnoten = system.GetList<KnotenDO>().Count;
            AnzahlKanten = kantenListe.Count;
            AnzahlHaltungen = kantenListe.OfType<RohrDO>().Count();
            Gesamtlaenge = kantenListe.OfType<RohrDO>().Sum(r => r.Laenge);
        }
    }
}
