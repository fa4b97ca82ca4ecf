// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class ExtranSystem).
using System.Collections.Generic;
using System.Linq;
using DotSpatial.Projections;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// The in-memory model of one sewer system: every entity of the model, in creation order.
    /// Model objects that join it know it through EvdaniaObjektDO.EvdaniaSystem.
    /// </summary>
    public class ExtranSystem : EvdaniaSystem
    {
        private readonly Fehlerkriterien _fehlerkriterien = new Fehlerkriterien();

        private readonly Dictionary<string, string> _variablen = new Dictionary<string, string>();

        /// <summary>Display name of the height reference system, e.g. "m NN".</summary>
        public string HoehenbezugssystemDisplay { get; set; } = "m NN";

        /// <summary>The coordinate system of the model's coordinates.</summary>
        public ProjectionInfo Koordinatenbezugssystem { get; set; }

        /// <summary>Sets a named value of the model (e.g. "Kommentar", "Zeitbezugssystem").</summary>
        public void SetVariable(string name, string wert)
        {
            _variablen[name] = wert;
        }

        /// <summary>A named value of the model; null when it is not set.</summary>
        public string GetVariable(string name)
        {
            string wert;
            return _variablen.TryGetValue(name, out wert) ? wert : null;
        }

        /// <summary>Which findings the validation reports.</summary>
        public Fehlerkriterien Fehlerkriterien
        {
            get { return _fehlerkriterien; }
        }

        protected override void OnEntityAdded(BusinessEntity entity)
        {
            EvdaniaObjektDO modelObject = entity as EvdaniaObjektDO;
            if (modelObject != null)
            {
                modelObject.EvdaniaSystem = this;
            }
        }

        /// <summary>Resolves the names the objects refer to into the objects of this model.</summary>
        public override void CheckAllReferences()
        {
            foreach (KanteDO kante in GetList<KanteDO>())
            {
                kante.SchachtObenRef = GetByName<SchachtDO>(kante.SchachtOben);
                kante.SchachtUntenRef = GetByName<SchachtDO>(kante.SchachtUnten);
            }
            foreach (RohrDO rohr in GetList<RohrDO>())
            {
                rohr.SonderprofilbezeichnungRef = string.IsNullOrEmpty(rohr.Sonderprofilbezeichnung) ? null : GetByName<SonderprofilDO>(rohr.Sonderprofilbezeichnung);
            }
            foreach (FlaecheDO flaeche in GetList<FlaecheDO>())
            {
                flaeche.HaltungRef = string.IsNullOrEmpty(flaeche.Haltung) ? null : GetByName<RohrDO>(flaeche.Haltung);
            }
            foreach (EinzeleinleiterDO einleiter in GetList<EinzeleinleiterDO>())
            {
                einleiter.RohrRef = string.IsNullOrEmpty(einleiter.Rohr) ? null : GetByName<RohrDO>(einleiter.Rohr);
            }
            foreach (AussengebietDO aussengebiet in GetList<AussengebietDO>())
            {
                aussengebiet.SchachtRef = string.IsNullOrEmpty(aussengebiet.Schacht) ? null : GetByName<KnotenDO>(aussengebiet.Schacht);
            }
            foreach (MetagruppenzuordnungDO zuordnung in GetList<MetagruppenzuordnungDO>())
            {
                zuordnung.GruppeRef = string.IsNullOrEmpty(zuordnung.Gruppe) ? null : GetByName<GruppeDO>(zuordnung.Gruppe);
            }
            foreach (BauwerkKnotenDO zuordnung in GetList<BauwerkKnotenDO>())
            {
                zuordnung.BauwerkRef = string.IsNullOrEmpty(zuordnung.Bauwerk) ? null : GetByName<BauwerkDO>(zuordnung.Bauwerk);
            }
            foreach (BauwerkKanteDO zuordnung in GetList<BauwerkKanteDO>())
            {
                zuordnung.BauwerkRef = string.IsNullOrEmpty(zuordnung.Bauwerk) ? null : GetByName<BauwerkDO>(zuordnung.Bauwerk);
            }
            foreach (GruppenzuordnungDO zuordnung in GetList<GruppenzuordnungDO>())
            {
                zuordnung.CheckElementRef();
            }
        }
    }

    /// <summary>Switches for the findings of the model validation.</summary>
    public class Fehlerkriterien
    {
        /// <summary>Whether a length finding is reported as information.</summary>
        public bool LaengeInfo { get; set; } = true;
    }
}
