// Stands in for the ArcObjects library ESRI.ArcGIS.Display (INewCircleFeedback).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface INewCircleFeedback : IDisplayFeedback
    {
        void Start(IPoint Point);
        IGeometry Stop();
    }
}
