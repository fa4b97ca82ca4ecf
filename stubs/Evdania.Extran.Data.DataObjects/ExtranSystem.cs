// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class ExtranSystem).
using System.Linq;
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

        /// <summary>Display name of the height reference system, e.g. "m NN".</summary>
        public string HoehenbezugssystemDisplay { get; set; } = "m NN";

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
                kante.SchachtObenRef = GetByName<KnotenDO>(kante.SchachtOben);
                kante.SchachtUntenRef = GetByName<KnotenDO>(kante.SchachtUnten);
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
