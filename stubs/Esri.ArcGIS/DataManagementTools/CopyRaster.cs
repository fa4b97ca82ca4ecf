// Stands in for the ArcObjects library ESRI.ArcGIS.DataManagementTools (CopyRaster).
using System.IO;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessor;

namespace ESRI.ArcGIS.DataManagementTools
{
    /// <summary>Copy Raster: writes the input raster (a path or a raster dataset) as a new raster at the output path.</summary>
    public class CopyRaster : GPToolBase
    {
        public object in_raster { get; set; }
        public object out_rasterdataset { get; set; }

        public override string ToolboxDirectory => "Data Management Tools";
        public override string ToolboxName => "Data Management Tools.tbx";
        public override string ToolName => "CopyRaster";

        public override void Run(GPToolRun run)
        {
            MemoryRaster source = in_raster as MemoryRaster ?? MemoryRaster.ReadAsciiGrid(FileOf(System.Convert.ToString(in_raster)), null);
            string target = System.Convert.ToString(out_rasterdataset);
            // A name without extension is stored as an ASCII grid, which the raster folders find by that name.
            if (string.IsNullOrEmpty(Path.GetExtension(target))) target += ".asc";
            if (File.Exists(target) && !run.Overwrite) throw new IOException("The raster " + target + " exists already.");
            run.CheckCancel();
            string folder = Path.GetDirectoryName(target);
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            source.WriteAsciiGrid(target);
            run.Output(target);
        }

        private static string FileOf(string path)
        {
            if (File.Exists(path) || !File.Exists(path + ".asc")) return path;
            return path + ".asc";
        }
    }
}
