// Stands in for the ArcObjects library ESRI.ArcGIS.Display (INewPolygonFeedback).
namespace ESRI.ArcGIS.Display
{
    public interface INewPolygonFeedback
    {
    }
}
