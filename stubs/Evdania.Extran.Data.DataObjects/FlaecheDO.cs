// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class FlaecheDO).
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A runoff area.</summary>
    public class FlaecheDO : BusinessEntity
    {
        public double Groesse { get; set; }

        public EBerechnungSpeicherkonstante BerechnungSpeicherkonstante { get; set; }

        public int AnzahlSpeicher { get; set; }

        public double Schwerpunktlaufzeit { get; set; }

        public double? FliesszeitOberflaeche { get; set; }

        public AbflussParameterDO ParametersatzRef { get; set; }

        public ETypFlaechenArt2 Typ { get; set; }

        public EBelastungskategorie Belastungskategorie { get; set; }
    }
}
