// Stands in for the maker's library Evdania.Extran.Data.DataObjects (classes ElementDO and KanteDO).
using NetTopologySuite.Geometries;
using System.Linq;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A network element (node or link) with a comment.</summary>
    public class ElementDO : ModellObjektDO
    {
        public EPlanungsstatus Planungsstatus { get; set; }

        public string Zusatztext1 { get; set; }

        public string Zusatztext2 { get; set; }
    }

    /// <summary>A link of the network (pipe, channel, pump, ...).</summary>
    public class KanteDO : ElementDO
    {
        public string SchachtOben { get; set; }

        public string SchachtUnten { get; set; }

        public SchachtDO SchachtObenRef { get; set; }

        public SchachtDO SchachtUntenRef { get; set; }

        public LineString Geometry { get; set; }

        public double KonstanterZufluss { get; set; }

        public bool Ereignisbilanzierung { get; set; }

        public bool EreignisIndividuell { get; set; }

        public double EreignisGrenzwertAnfang { get; set; }

        public double EreignisGrenzwertEnde { get; set; }

        public double EreignisTrenndauer { get; set; }

        public double HydraulischerRadius { get; set; } = double.NaN;

        /// <summary>Draws the link as a straight line between its two nodes when both have coordinates.</summary>
        public void UpdateGeometry()
        {
            if (SchachtObenRef?.XKoordinate != null && SchachtObenRef.YKoordinate != null && SchachtUntenRef?.XKoordinate != null && SchachtUntenRef.YKoordinate != null) Geometry = new LineString(new[] { new Coordinate(SchachtObenRef.XKoordinate.Value, SchachtObenRef.YKoordinate.Value), new Coordinate(SchachtUntenRef.XKoordinate.Value, SchachtUntenRef.YKoordinate.Value) });
        }

        /// <summary>The constant inflow of the link: the sum of the direct inflows of the point sources discharging into it.</summary>
        public double GetKonstantenZufluss()
        {
            return EvdaniaSystem == null ? 0.0 : EvdaniaSystem.GetEnum<EinzeleinleiterDO>(e => e.Rohr == Name).Sum(e => e.ZuflussDirekt ?? 0.0);
        }
    }
}
