/*
 * CanDetect reports through its out message why detection is not possible; Detect works on a
 * selection geometry.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces {
    public interface IConnectionPointAssignedItemDetector {
        bool CanDetect(out string message);

        void Detect(IGeometry selection);
    }
}
