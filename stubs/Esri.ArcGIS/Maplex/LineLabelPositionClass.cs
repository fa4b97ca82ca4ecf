// Stands in for the ArcObjects library ESRI.ArcGIS.Maplex (LineLabelPositionClass).
namespace ESRI.ArcGIS.Maplex
{
    public class LineLabelPositionClass : ILineLabelPosition
    {
        public bool Above { get; set; } = true;
        public bool AtEnd { get; set; }
        public bool AtStart { get; set; }
        public bool Below { get; set; }
        public bool Horizontal { get; set; }
        public bool InLine { get; set; }
        public bool Left { get; set; }
        public bool OnTop { get; set; }
        public bool Parallel { get; set; } = true;
        public bool Perpendicular { get; set; }
        public bool ProduceCurvedLabels { get; set; }
        public bool Right { get; set; }
    }
}
