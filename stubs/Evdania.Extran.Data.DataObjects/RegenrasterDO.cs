// Stands in for the maker's library Evdania.Extran.Data.DataObjects (class RegenrasterDO).
using System;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>A rain radar raster.</summary>
    public class RegenrasterDO : ModellObjektDO
    {
        /// <summary>The files of the raster's directory, counted when the count is asked for again.</summary>
        public int AnzahlDateien { get; private set; }

        /// <summary>Counts the raster files in Verzeichnispfad (0 when it does not exist).</summary>
        public void GetRepositoryInfo(object repository, object progress, bool forceRecalculation = false)
        {
            if (forceRecalculation || AnzahlDateien == 0)
            {
                AnzahlDateien = !string.IsNullOrEmpty(Verzeichnispfad) && System.IO.Directory.Exists(Verzeichnispfad) ? System.IO.Directory.GetFiles(Verzeichnispfad).Length : 0;
            }
        }

        public String Verzeichnispfad { get; set; }

        public string Radarstandort { get; set; }

        public String Koordinatenreferenzsystem { get; set; }

        public double X_Koordinate { get; set; }

        public double Y_Koordinate { get; set; }

        public double? X_Verschiebung { get; set; }

        public double? Y_Verschiebung { get; set; }

        public int Spalten { get; set; }

        public int Reihen { get; set; }

        public double? Zellengroesse { get; set; }

        public DateTime? Beginn { get; set; }

        public Nullable<DateTime> Ende { get; set; }

        public double Extension { get; set; }

        public int RepoType { get; set; }

        public TimeSpan OffsetToUTC { get; set; }
    }
}
