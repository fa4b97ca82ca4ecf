// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class ZeitmusterDO).
using System.Collections.Generic;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A dry weather time pattern: hourly, weekend, weekday and monthly factors.</summary>
    public class ZeitmusterDO : ModellObjektDO
    {
        public List<double> FaktorStunde { get; set; }

        public List<double> FaktorStundeWochenende { get; set; }

        public List<double> FaktorWochentag { get; set; }

        public List<double> FaktorMonat { get; set; }
    }
}
