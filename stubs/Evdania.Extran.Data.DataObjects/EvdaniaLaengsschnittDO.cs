// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class EvdaniaLaengsschnittDO).
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A longitudinal section: its path through the network and its display settings.</summary>
    public class EvdaniaLaengsschnittDO : ModellObjektDO
    {
        public double? AbweichStationierung { get; set; }

        public string HgLsDef { get; set; }

        public double HgLsOffsetLinks { get; set; }

        public double HgLsOffsetRechts { get; set; }

        public double ReferenzHoehe { get; set; }

        public bool UseReferenzHoehe { get; set; }

        public bool ShowAnschlHaltungen { get; set; }

        public bool ShowKreuzendeHaltungen { get; set; }

        public bool ShowProfilLegende { get; set; }

        public bool ShowRechenlaufLegende { get; set; }

        public bool VerbindeDeckelhoehen { get; set; }

        public bool VerbindeGelaendehoehen { get; set; }

        public bool UseRechenlaufMaximum { get; set; }

        public double HgLsBasis { get; set; }

        public bool HgLsInStranglaenge { get; set; }

        public string RL1Path { get; set; }

        public EEvdaniaLaengsschnittGanglinienType RL1GLType { get; set; }

        public bool RL1ImSchriftband { get; set; }

        public string RL2Path { get; set; }

        public EEvdaniaLaengsschnittGanglinienType RL2GLType { get; set; }

        public bool RL2ImSchriftband { get; set; }

        public string RL3Path { get; set; }

        public EEvdaniaLaengsschnittGanglinienType RL3GLType { get; set; }

        public bool RL3ImSchriftband { get; set; }

        public string RL4Path { get; set; }

        public EEvdaniaLaengsschnittGanglinienType RL4GLType { get; set; }

        public bool RL4ImSchriftband { get; set; }

        /// <summary>Drops links of the path that the model no longer holds; true when the path changed.</summary>
        public bool RepairPathChangedPath()
        {
            if (EvdaniaSystem == null || KantenNames == null) return false;
            var vorhanden = KantenNames.Where(k => EvdaniaSystem.GetByName<KanteDO>(k) != null).ToList();
            if (vorhanden.Count == KantenNames.Count) return false;
            KantenNames = vorhanden;
            return true;
        }

        public IList<string> KantenNames { get; set; }

        /// <summary>The manholes along the path: the upper one of its first link, then the lower one of each link.</summary>
        public IList<string> KnotenNames
        {
            get
            {
                var knoten = new List<string>();
                foreach (KanteDO kante in (KantenNames ?? new List<string>()).Select(k => EvdaniaSystem?.GetByName<KanteDO>(k)).Where(k => k != null))
                {
                    if (knoten.Count == 0) knoten.Add(kante.SchachtOben);
                    knoten.Add(kante.SchachtUnten);
                }
                return knoten;
            }
        }
    }
}
