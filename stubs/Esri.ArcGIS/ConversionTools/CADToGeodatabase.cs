// Stands in for the ArcObjects library ESRI.ArcGIS.ConversionTools (CADToGeodatabase).
using System;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Geoprocessor;

namespace ESRI.ArcGIS.ConversionTools
{
    /// <summary>CAD To Geodatabase: reading CAD drawings needs the host's CAD reader, which the stand-in does not have; the run fails with that message.</summary>
    public class CADToGeodatabase : GPToolBase
    {
        public CADToGeodatabase()
        {
        }

        public CADToGeodatabase(object inputCadDatasets, object outGdbPath, object outDatasetName, object referenceScale)
        {
            input_cad_datasets = inputCadDatasets;
            out_gdb_path = outGdbPath;
            out_dataset_name = outDatasetName;
            reference_scale = referenceScale;
        }

        public object input_cad_datasets { get; set; }
        public object out_gdb_path { get; set; }
        public object out_dataset_name { get; set; }
        public object reference_scale { get; set; }
        public object spatial_reference { get; set; }

        public override string ToolboxDirectory => "Conversion Tools";
        public override string ToolboxName => "Conversion Tools.tbx";
        public override string ToolName => "CADToGeodatabase";

        public override void Run(GPToolRun run)
        {
            throw new NotSupportedException("CAD drawings cannot be read here: " + input_cad_datasets);
        }
    }
}
