// Stands in for the maker's library Evdania.Extran.Data.DataObjects (classes RohrDO and TeileinzugsgebietDO).
using System.Collections.Generic;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A pipe; single dischargers into it are in ListRefs.</summary>
    public class RohrDO : BusinessEntity
    {
        public TeileinzugsgebietDO TeileinzugsgebietRef { get; set; }

        /// <summary>Catchment value of the pipe (e.g. area or population) the specific sewage flow refers to.</summary>
        public double Einzugsgebiet { get; set; }
    }

    /// <summary>Settlement type of a sub-catchment: specific sewage flow and its substances.</summary>
    public class TeileinzugsgebietDO : BusinessEntity
    {
        private readonly List<StoffzuordnungDO> _stoffzuordnung = new List<StoffzuordnungDO>();

        public double Schmutzwasserabfluss { get; set; }

        public List<StoffzuordnungDO> Stoffzuordnung
        {
            get { return _stoffzuordnung; }
        }
    }
}
