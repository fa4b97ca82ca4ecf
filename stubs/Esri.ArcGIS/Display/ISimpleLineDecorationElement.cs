// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ISimpleLineDecorationElement).
namespace ESRI.ArcGIS.Display
{
    public interface ISimpleLineDecorationElement : ILineDecorationElement
    {
        IMarkerSymbol MarkerSymbol { get; set; }
        bool Rotate { get; set; }
        bool FlipAll { get; set; }
        bool FlipFirst { get; set; }
        int PositionCount { get; }
        void AddPosition(double position);
        double get_Position(int index);
        void ClearPositions();
    }
}
