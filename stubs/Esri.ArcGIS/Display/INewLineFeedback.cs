// Stands in for the ArcObjects library ESRI.ArcGIS.Display (INewLineFeedback).
namespace ESRI.ArcGIS.Display
{
    public interface INewLineFeedback
    {
    }
}
