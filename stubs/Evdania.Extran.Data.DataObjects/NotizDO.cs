// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class NotizDO).
using System;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A note placed on the map or attached to an element.</summary>
    public class NotizDO : ModellObjektDO
    {
        public string ElementtypDisplay { get; set; }

        public ModellObjektDO ElementRef { get; set; }

        public double? XKoordinate { get; set; }

        public double? YKoordinate { get; set; }

        public string Elementtyp { get; set; }

        public string Element { get; set; }

        public ENotizTyp Typ { get; set; }

        public bool Erledigt { get; set; }

        public DateTime DatumKommentar1 { get; set; }

        public string BearbeiterKommentar1 { get; set; }

        public string TextKommentar1 { get; set; }

        public DateTime DatumKommentar2 { get; set; }

        public string BearbeiterKommentar2 { get; set; }

        public string TextKommentar2 { get; set; }
    }
}
