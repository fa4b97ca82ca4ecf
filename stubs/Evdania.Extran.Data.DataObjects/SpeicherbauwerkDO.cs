// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class SpeicherbauwerkDO).
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A storage structure (basin, storage manhole).</summary>
    public class SpeicherbauwerkDO : SchachtDO
    {
        public List<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }

        public double VolumenVollfuellung { get; set; }

        public double HoeheVollfuellung { get; set; }

        public double? Anfangswasserstand { get; set; }

        public double? Verdunstungsfaktor { get; set; }

        public bool? Remobilisierung { get; set; }

        public double? RemobilisierungSchwelle { get; set; }
    }
}
