// Stands in for the ArcObjects library ESRI.ArcGIS.Display (NewLineFeedbackClass).
namespace ESRI.ArcGIS.Display
{
    public class NewLineFeedbackClass : ESRI.ArcGIS.Display.INewLineFeedback
    {
    }
}
