// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class SegmentklasseDO).
using System;
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A 2D segment class.</summary>
    public class SegmentklasseDO : ModellObjektDO
    {
        public double? Wert { get; set; }

        public ESegmentklasse? Typ { get; set; }

        public List<EvdaniaKeyValuePair<TimeSpan, double>> Zeitreihe { get; set; }
    }
}
