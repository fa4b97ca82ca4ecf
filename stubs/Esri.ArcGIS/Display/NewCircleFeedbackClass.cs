// Stands in for the ArcObjects library ESRI.ArcGIS.Display (NewCircleFeedbackClass).
namespace ESRI.ArcGIS.Display
{
    public class NewCircleFeedbackClass : ESRI.ArcGIS.Display.INewCircleFeedback
    {
    }
}
