// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class StoffSiedlungstypDO).
using System.Collections.Generic;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A settlement type with its pollutant concentrations.</summary>
    public class StoffSiedlungstypDO : ModellObjektDO
    {
        public string Stoff { get; set; }

        public string Siedlungstyp { get; set; }

        public double Konzentration { get; set; }

        public string Zeitmuster { get; set; }

        public double Einwohnerdichte { get; set; }

        public double Wasserverbrauch { get; set; }

        public double Stundenmittel { get; set; }

        public double Fremdwasseranteil { get; set; }

        public List<StoffzuordnungDO> Stoffzuordnung { get; set; }
    }
}
