// Stands in for the maker's library Evdania.Extran.Data.DataObjects (classes StoffgroesseDO, StoffgroesseParameterDO and StoffzuordnungDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A substance of the pollution model (e.g. CSB).</summary>
    public class StoffgroesseDO : BusinessEntity
    {
    }

    /// <summary>Pollution parameters of one substance for a runoff parameter set.</summary>
    public class StoffgroesseParameterDO : BusinessEntity
    {
        public string Stoffgroesse { get; set; }

        public double Regenwasserkonzentration { get; set; }

        public double Schmutzabtrag { get; set; }

        public double Abtragsrate { get; set; }

        public double SchmutzfrachtpotenzialMax { get; set; }

        public double Akkumulationsrate { get; set; }

        public double SchmutzfrachtpotenzialStart { get; set; }
    }

    /// <summary>Concentration of one substance in a sewage inflow.</summary>
    public class StoffzuordnungDO
    {
        public string Stoff { get; set; }

        public double Konzentration { get; set; }
    }
}
