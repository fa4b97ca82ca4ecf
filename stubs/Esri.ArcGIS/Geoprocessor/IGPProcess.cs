// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (IGPProcess).
namespace ESRI.ArcGIS.Geoprocessor
{
    public interface IGPProcess
    {
        string Alias { get; set; }
        object[] ParameterInfo { get; }
        string ToolboxDirectory { get; }
        string ToolboxName { get; }
        string ToolName { get; }
    }
}
