// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class AussengebietDO).
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Outer (natural) catchment; Tabelle holds curve number and area pairs.</summary>
    public class AussengebietDO : ModellObjektDO
    {
        private List<EvdaniaKeyValuePair<double, double>> _tabelle = new List<EvdaniaKeyValuePair<double, double>>();

        public double? XKoordinate { get; set; }

        public double? YKoordinate { get; set; }

        public double FliessLaenge { get; set; }

        public double HoeheOben { get; set; }

        public double HoeheUnten { get; set; }

        public double BasisZufluss { get; set; }

        public List<EvdaniaKeyValuePair<double, double>> Tabelle
        {
            get { return _tabelle; }
            set { _tabelle = value; }
        }

        public string Schacht { get; set; }

        public KnotenDO SchachtRef { get; set; }

        public string Regenschreiber { get; set; }

        public string Zeitmuster { get; set; }

        public EAussengebietVerfahren Verfahren { get; set; }

        public double Gesamtflaeche { get; set; }

        /// <summary>Places the area at its manhole when it has no coordinates of its own (or always when forced).</summary>
        public void CalcPosition(bool force)
        {
            if (SchachtRef != null && (force || XKoordinate == null)) { XKoordinate = SchachtRef.XKoordinate; YKoordinate = SchachtRef.YKoordinate; }
        }

        public List<StoffzuordnungDO> Stoffzuordnung { get; } = new List<StoffzuordnungDO>();

        /// <summary>
        /// Gives the area one pollutant assignment per pollutant of the model, at the pollutant's
        /// dry weather concentration; with nurFehlende the existing assignments stay and only the
        /// missing pollutants are added. nurRegenwasser leaves out pollutants without a rain water
        /// concentration.
        /// </summary>
        public void ResetStoffgroesse(bool nurFehlende, bool nurRegenwasser, List<StoffgroesseDO> stoffgroessen)
        {
            var auswahl = nurRegenwasser ? stoffgroessen.FindAll(s => s.Regenwasserkonzentration > 0) : stoffgroessen;
            StoffzuordnungReset.Reset(this, Stoffzuordnung, nurFehlende, auswahl, z => { }, () => new StoffzuordnungDO());
        }
    }
}
