// Stands in for the ArcObjects library ESRI.ArcGIS.Geoprocessor (GPToolBase).
namespace ESRI.ArcGIS.Geoprocessor
{
    /// <summary>A tool: its parameters are its properties, Run does the work.</summary>
    public abstract class GPToolBase : IGPProcess
    {
        public string Alias { get; set; } = string.Empty;
        public object[] ParameterInfo => new object[0];
        public abstract string ToolboxDirectory { get; }
        public abstract string ToolboxName { get; }
        public abstract string ToolName { get; }

        public abstract void Run(GPToolRun run);
    }
}
