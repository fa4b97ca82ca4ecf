// Stands in for the maker's library Evdania.Extran.Data.DataObjects (classes ElementDO and KanteDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A network element (node or link) with a comment.</summary>
    public class ElementDO : BusinessEntity
    {
        public string Kommentar { get; set; }
    }

    /// <summary>A link of the network (pipe, channel, pump, ...).</summary>
    public class KanteDO : ElementDO
    {
    }
}
