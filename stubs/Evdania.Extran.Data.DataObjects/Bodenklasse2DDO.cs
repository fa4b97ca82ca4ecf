// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class Bodenklasse2DDO).
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A 2D ground class.</summary>
    public class Bodenklasse2DDO : ModellObjektDO
    {
        public double ManningStricklerBeiwert { get; set; }

        public bool IstTiefenabhaengig { get; set; }

        public List<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }
    }
}
