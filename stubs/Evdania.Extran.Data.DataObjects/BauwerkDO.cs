// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class BauwerkDO).
using System.Drawing;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A special structure of the network (overflow, tank, pumping station, plant, ...).</summary>
    public class BauwerkDO : BusinessEntity
    {
        public EMWBauwerkArtDWAA166 ArtDWAA166 { get; set; }

        public EinzugsgebietDO EinzugsgebietRef { get; set; }

        public double? XKoordinate { get; set; }

        public double? YKoordinate { get; set; }

        /// <summary>Position taken from the structure's geometry, when it has one.</summary>
        public PointF? Geometry { get; set; }

        public double VolumenBauwerk { get; set; }

        public double QtGesamt { get; set; }

        public double EinwohnerEinzugsgebiet { get; set; }

        public int Neigungsgruppe { get; set; }

        public double FliesszeitEinzugsgebiet { get; set; }

        public EInfiltrationBezug InfiltrationBezug { get; set; }

        public double AbflussFW { get; set; }

        public double Abflusskoeffizient { get; set; }

        /// <summary>The structure's position from its geometry, or null without one.</summary>
        public PointF? GetGeometry2Coords()
        {
            return Geometry;
        }
    }
}
