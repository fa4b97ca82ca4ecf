// Stands in for the ArcObjects library ESRI.ArcGIS.Display (INewPolygonFeedback).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface INewPolygonFeedback : IDisplayFeedback
    {
        void Start(IPoint Point);
        void AddPoint(IPoint Point);
        IPolygon Stop();
    }
}
