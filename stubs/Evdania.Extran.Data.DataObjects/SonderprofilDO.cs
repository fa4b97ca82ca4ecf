// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class SonderprofilDO).
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A special cross section given by its height/width table.</summary>
    public class SonderprofilDO : ModellObjektDO
    {
        public string Kurzbezeichnung { get; set; }

        public string Langbezeichnung { get; set; }

        public bool Geschlossen { get; set; }

        public double Profilhoehe { get; set; }

        public bool Normiert { get; set; }

        public double Profilbreite { get; set; }

        public List<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }
    }
}
