/*
 * Holds one gauge's object ID, string Id and point location.
 */
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.SpecificObjects.Raingauge
{
    class RaingaugeToAssign
    {
        public int Oid { get; set; }
        public string Id { get; set; }
        public IPoint Point { get; set; }
    }
}
