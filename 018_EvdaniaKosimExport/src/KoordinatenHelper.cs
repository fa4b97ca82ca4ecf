/*
 * Maps real-world structure coordinates onto Kosim screen positions. Each UpdateMinKoord call
 * widens a static bounding box with a structure's coordinates and those of its catchment's outer
 * areas. SetXYPosition then shifts a row's GKK values by a per-object-type offset and scales them
 * relative to that box. All state is static and shared, so the box must hold every structure, and
 * NUMBEROFELEMENTS must be set, before positions are computed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Data.Inventory;



namespace Evdania.Kosim.Export
{
    class KoordinatenHelper
    {

        #region Offsets
        /// <summary>
        /// Selects the fixed screen offset for each kind of exported object.
        /// </summary>
        public enum EObjectOffset
        {
            Bauwerk, Gebiet, Flaeche, Einzeleinleiter, Aussengebiet
        }
        /// <summary>
        /// Lazily filled by Init on first use.
        /// </summary>
        static Dictionary<EObjectOffset, PointF> lstKoordOffset;
        #endregion

        #region Var
        /// <summary>
        /// Min and max start at opposite extremes, so the first point seen replaces them.
        /// </summary>
        static double MinY = double.MaxValue;
        static double MinX = double.MaxValue;
        static double MaxY = double.MinValue;
        static double MaxX = double.MinValue;
        static double dOffset = 0;
        #endregion

        #region Param
        /// <summary>
        /// Screen units per element; the total drawing width is NUMBEROFELEMENTS times this.
        /// </summary>
        const int OBJECTSIZE = 120;
        public static int NUMBEROFELEMENTS = 0;
        const double FontSize = 9;
        const int LABELORIENT = 3;
        const int TEXTORIENTATION = 0;
        const int LABELMODE = 1;
        #endregion

        #region Methods

        private static void Init()
        {
            if (lstKoordOffset == null)
            {
                lstKoordOffset = new Dictionary<EObjectOffset, PointF>();
                lstKoordOffset.Add(EObjectOffset.Bauwerk, new PointF(0, 0));
                // The offset is subtracted from the coordinates, placing a Gebiet 40 units to the
                // left of and 120 above its structure.
                lstKoordOffset.Add(EObjectOffset.Gebiet, new PointF(40, -120));
                lstKoordOffset.Add(EObjectOffset.Flaeche, new PointF(10, -10));
                lstKoordOffset.Add(EObjectOffset.Einzeleinleiter, new PointF(-10, -10));
                lstKoordOffset.Add(EObjectOffset.Aussengebiet, new PointF(0, 0));
            }
        }


        public static void UpdateMinKoord(BauwerkDO bw)
        {
            Init();
            if (bw.YKoordinate != null && bw.XKoordinate != null)
            {
                MinY = Math.Min(MinY, bw.YKoordinate.Value + dOffset);
                MinX = Math.Min(MinX, bw.XKoordinate.Value + dOffset);
                MaxY = Math.Max(MaxY, bw.YKoordinate.Value + dOffset);
                MaxX = Math.Max(MaxX, bw.XKoordinate.Value + dOffset);
            }
            else
            {
                // If explicit coordinates are missing, geometry coordinates are used; if there are
                // none, the box is left unchanged.
                var c = bw.GetGeometry2Coords();
                if (c != null)
                {
                    MinY = Math.Min(MinY, c.Value.Y + dOffset);
                    MinX = Math.Min(MinX, c.Value.X + dOffset);
                    MaxY = Math.Max(MaxY, c.Value.Y + dOffset);
                    MaxX = Math.Max(MaxX, c.Value.X + dOffset);

                }
            }

            // Outer areas of the catchment also widen the box.
            if (bw.EinzugsgebietRef != null)
            {
                foreach (var au in bw.EinzugsgebietRef.GetList<AussengebietDO>())
                {
                    UpdateMinKoord(au);
                }

            }
        }
        /// <summary>
        /// Outer areas have no geometry fallback, so without both coordinates they are ignored.
        /// </summary>
        static void UpdateMinKoord(AussengebietDO bw)
        {
            Init();
            if (bw.YKoordinate != null && bw.XKoordinate != null)
            {
                MinY = Math.Min(MinY, bw.YKoordinate.Value + dOffset);
                MinX = Math.Min(MinX, bw.XKoordinate.Value + dOffset);
                MaxY = Math.Max(MaxY, bw.YKoordinate.Value + dOffset);
                MaxX = Math.Max(MaxX, bw.XKoordinate.Value + dOffset);
            }
        }

        public static void DebugOut()
        {
        }

        public static void SetXYPosition(InventoryManager inventoryManager, DataRow row, EObjectOffset eObjectOffset)
        {
            try
            {
                Init();
                int maxObjektSize = NUMBEROFELEMENTS * OBJECTSIZE;

                double xKoordDiff = MaxX - MinX;
                double yKoordDiff = (MinY - MinY); // immer null
                double koordFactor = maxObjektSize / xKoordDiff;
                // With a non-zero width, factor = maxObjektSize / width, e.g. 10 elements → 1200,
                // width 600 → 2; with a zero width and zero yKoordDiff it is 1.
                if (xKoordDiff != 0)
                {
                    koordFactor = maxObjektSize / xKoordDiff;
                    if (yKoordDiff != 0 &&  (maxObjektSize / yKoordDiff) < koordFactor)
                    {
                        koordFactor = maxObjektSize / yKoordDiff;
                    }
                }
                else if (yKoordDiff != 0)
                {
                    koordFactor = (maxObjektSize / yKoordDiff);
                }
                else
                {
                    koordFactor = 1;
                }
                var koordOffset = lstKoordOffset[eObjectOffset];
                // GKKHoch is used as the screen x and GKKRechts as the screen y.
                var xKoordinate = ((double)row["GKKHoch"] - koordOffset.X);
                var yKoordinate = ((double)row["GKKRechts"] - koordOffset.Y);

                // x is measured from MinX and y downward from MaxY, e.g. MaxY 5000, y 4900 and
                // factor 2 give 200.
                var relCoords = new PointF(
                    (float)((xKoordinate - MinX) * koordFactor),
                    (float)(-1 * ((yKoordinate - MaxY)) * koordFactor));
                KosimSystemScreen.SetElevationData(ref inventoryManager, (int)row["Id"], relCoords, LABELORIENT, TEXTORIENTATION, FontSize, LABELMODE);
            }
            catch (Exception ex)
            {
                // Only the message text is logged; the row keeps no position, and the error is
                // counted.
                Evdania.IO.Logger.Log.Message(ex.Message);
                Export.ErrorCount++;
            }
        }
        #endregion
    }
}
