// Stands in for the ArcObjects library ESRI.ArcGIS.Output (PrintAndExportClass).
namespace ESRI.ArcGIS.Output
{
    public class PrintAndExportClass
    {
    }
}
