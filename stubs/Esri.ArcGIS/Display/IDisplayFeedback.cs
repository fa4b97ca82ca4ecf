// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IDisplayFeedback).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface IDisplayFeedback
    {
        IScreenDisplay Display { get; set; }
        ISymbol Symbol { get; set; }
        void MoveTo(IPoint Point);
        void Refresh(int hDC);
    }
}
