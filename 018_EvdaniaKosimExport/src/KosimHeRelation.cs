/*
 * Holds, for one structure, its predecessor/successor links, its Kosim id, its Kosim type and its
 * helper.
 */
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Kosim.Export
{
    class KosimHeRelation
    {
        public List<BauwerkVorgaengerNachfolgerDO> VorgaengerNachfolger { get; set; }
        public int KosimID { get; set; }

        public KosimTypBw KosimTyp { get; set; }

        public BauwerkHelper BwH { get; set; }


    }
}
