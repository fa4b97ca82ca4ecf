// Stands in for the ArcObjects library ESRI.ArcGIS.Display (INewLineFeedback).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface INewLineFeedback : IDisplayFeedback
    {
        esriLineConstraints Constraint { get; set; }
        void Start(IPoint Point);
        void AddPoint(IPoint Point);
        IPolyline Stop();
    }
}
