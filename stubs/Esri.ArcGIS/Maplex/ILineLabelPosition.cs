// Stands in for the ArcObjects library ESRI.ArcGIS.Maplex (ILineLabelPosition).
namespace ESRI.ArcGIS.Maplex
{
    public interface ILineLabelPosition
    {
        bool Above { get; set; }
        bool AtEnd { get; set; }
        bool AtStart { get; set; }
        bool Below { get; set; }
        bool Horizontal { get; set; }
        bool InLine { get; set; }
        bool Left { get; set; }
        bool OnTop { get; set; }
        bool Parallel { get; set; }
        bool Perpendicular { get; set; }
        bool ProduceCurvedLabels { get; set; }
        bool Right { get; set; }
    }
}
