// Stands in for the ArcObjects library ESRI.ArcGIS.Display (INewCircleFeedback).
namespace ESRI.ArcGIS.Display
{
    public interface INewCircleFeedback
    {
    }
}
