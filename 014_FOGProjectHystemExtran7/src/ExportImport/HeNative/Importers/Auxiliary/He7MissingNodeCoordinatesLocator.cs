/*
 * Computes placeholder coordinates for a node that has none: a point offset diagonally by a fixed
 * ground distance from a reference manhole, or from the far end of the node's first pipe.
 * Initialize must run after TargetSpatialReference is set and before any calculation, because it
 * fixes the offset.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using System.Linq;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary
{
    internal class He7MissingNodeCoordinatesLocator
    {
        private double m_coordinateDelta;

        public ISpatialReference TargetSpatialReference { get; set; }

        public double MissingX { get; private set; }
        public double MissingY { get; private set; }

        public void Initialize()
        {
            var targetUnitsToMeters = GeometryUtils.GetUnitsToMetersRatio(TargetSpatialReference);
            // Ten meters expressed in target units: with a ratio of 0.3048 the offset is about
            // 32.8.
            m_coordinateDelta = 10 / targetUnitsToMeters;
        }

        public void CalculateRelativeTo(IPoint2D manhole)
        {
            // A null reference point yields 0 for both values instead of an offset.
            MissingX = manhole?.X + m_coordinateDelta ?? 0;
            MissingY = manhole?.Y + m_coordinateDelta ?? 0;
        }

        public void DeriveViaPipe(KnotenDO manhole)
        {
            var pipe = manhole.GetKanten().FirstOrDefault();
            MissingX = 0;
            MissingY = 0;
            if (pipe == null)
            {
                return;
            }

            var otherManhole = pipe.SchachtOben == manhole.Name ? pipe.SchachtUntenRef : pipe.SchachtObenRef;
            IPoint2D otherCoordinates = null;
            if (otherManhole.XKoordinate != null &&
                otherManhole.YKoordinate != null)
            {
                otherCoordinates = new Point2D(otherManhole.XKoordinate.Value, otherManhole.YKoordinate.Value);
            }

            CalculateRelativeTo(otherCoordinates);
        }
    }
}
