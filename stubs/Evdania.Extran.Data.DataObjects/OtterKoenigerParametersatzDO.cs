// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class OtterKoenigerParametersatzDO).
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A design-rain series parameter set.</summary>
    public class OtterKoenigerParametersatzDO : ModellObjektDO
    {
        public double? Wiederkehrzeit { get; set; }

        public double? MaxRegendauer { get; set; }

        public DateTime? Regenbeginn { get; set; }

        public EArtBestimmungNiederschlagshoehe ArtBestimmungNiederschlagshoehe { get; set; }

        public int AnzahlBatchdateien { get; set; }

        public string Batchdatei { get; set; }

        public string Extran { get; set; }

        public string Hystem { get; set; }

        public string KostraDatensatz { get; set; }

        public int Leerlaufzeit { get; set; }

        public string ModelldatenDatei { get; set; }

        public string ErgebnisAusgabedatei { get; set; }

        public bool Bildschirmausgabe { get; set; }

        /// <summary>The events of this parameter set, in model order.</summary>
        public EvdaniaBindingList<OtterKoenigerEreignisDO> GetEreignisListe()
        {
            return new EvdaniaBindingList<OtterKoenigerEreignisDO>(EvdaniaSystem == null ? new List<OtterKoenigerEreignisDO>() : EvdaniaSystem.GetEnum<OtterKoenigerEreignisDO>(e => e.OtterKoenigerParametersatz == Name));
        }
    }
}
