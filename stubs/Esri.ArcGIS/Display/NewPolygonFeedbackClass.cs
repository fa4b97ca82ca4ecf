// Stands in for the ArcObjects library ESRI.ArcGIS.Display (NewPolygonFeedbackClass).
namespace ESRI.ArcGIS.Display
{
    public class NewPolygonFeedbackClass : ESRI.ArcGIS.Display.INewPolygonFeedback
    {
    }
}
