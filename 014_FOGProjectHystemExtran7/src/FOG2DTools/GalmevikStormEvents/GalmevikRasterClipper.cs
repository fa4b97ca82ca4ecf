/*
 * Clips, or copies, twelve timestep GeoTIFF rasters for a scenario chosen in a dialog into a newly
 * created file geodatabase. ClipRasters reads the dialog's choices into instance fields, then
 * checks that the output folder exists, that the target geodatabase does not, and that every input
 * file is present. Only after those checks does it open the input workspace, create the
 * geodatabase, and process each timestep under a shared progress bar. GetListOfMissingFiles and
 * ClipTimestepRaster build file names with the same rule, so the two must stay in step.
 */
namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using FOG.Common;
    using FOG.Common.Controls;
    using FOG.Common.ProgressBars;
    using FOG.Interfaces;
    using FOG.Project.HystemExtran7.Properties;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.DataSourcesRaster;
    using ESRI.ArcGIS.Geodatabase;

    public class GalmevikRasterClipper
    {
        private readonly IFogStructure m_structure;

        private string m_inputDirectoryPath;
        private string m_outputDirectoryPath;
        private string m_outputGeodatabaseName;
        private string m_outputGeodatabasePath;
        /// <summary>
        /// Holds the user's clip layer or the "Boundaries" fallback; when it is null or has no
        /// features, rasters are copied unclipped.
        /// </summary>
        private IFeatureClass m_clipFeatureClass;

        private IRasterWorkspace m_inputRasterWorkspace;

        private EScenario m_scenario;
        private readonly ApplicationContext m_applicationContext;

        public GalmevikRasterClipper(IFogStructure structure)
        {
            m_structure = structure;
            m_applicationContext = new ApplicationContext(structure.Application);
        }

        public void ClipRasters()
        {
            using (var dialog = new GalmevikRasterClipperDialog(m_structure))
            {
                // On cancel the method returns before any field is set or anything is written to
                // disk.
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                m_scenario = dialog.Scenario.Value;
                m_inputDirectoryPath = dialog.InputDirectoryPath;
                m_outputDirectoryPath = dialog.OutputDirectoryPath;
                m_outputGeodatabaseName = dialog.OutputGeodatabaseName;

                if (dialog.UserDefinedClipLayer)
                {
                    // With no clip layer chosen, the null-conditional leaves this null, so the
                    // "Boundaries" class is used below.
                    m_clipFeatureClass = dialog.ClipLayer?.FeatureClass;
                }

                if (m_clipFeatureClass == null)
                {
                    m_clipFeatureClass = ((IFogDbContext<IFogElement>)m_structure)["Boundaries"].ESRIFeatureClass;
                }
            }

            if (!Directory.Exists(m_outputDirectoryPath))
            {
                throw new FogValidationException(
                    string.Format(
                        Resources.DIRECTORY_DOES_NOT_EXIST,
                        m_outputDirectoryPath));
            }

            // ChangeExtension swaps any extension already in the name for .gdb; for example
            // "Storm.v1" becomes "Storm.gdb".
            m_outputGeodatabasePath = Path.Combine(m_outputDirectoryPath, m_outputGeodatabaseName);
            m_outputGeodatabasePath = Path.ChangeExtension(m_outputGeodatabasePath, ".gdb");

            // An existing geodatabase is never overwritten; the run stops before creating
            // anything.
            if (Directory.Exists(m_outputGeodatabasePath))
            {
                throw new FogValidationException(
                    string.Format(
                        Resources.DIRECTORY_ALREADY_EXISTS,
                        m_outputGeodatabasePath));
            }

            // All absent inputs are reported in one message before any workspace is opened or
            // created, so a partial set writes nothing.
            var missingRasters = GetListOfMissingFiles();
            if (missingRasters.Any())
            {
                string missingRastersString = string.Join(", ", missingRasters);
                throw new FogValidationException(string.Format(Resources.THE_FOLLOWING_FILES_ARE_MISSING_FOR_THIS_OPERATION, missingRastersString));
            }

            m_inputRasterWorkspace = GdbUtils.OpenRasterWorkspace(m_inputDirectoryPath, false);
            var outputWorkspace = (IRasterWorkspaceEx)GdbUtils.CreateWorkspace(m_outputGeodatabasePath, WorkspaceType.FileGeodatabase);

            using (IFogProgressBar progressBar = new ArcMapProgressDialogProgressBar(m_applicationContext.ApplicationWnd.Handle.ToInt32()))
            {
                // Twelve equal shares, one per timestep; each CreateShareCoverer below drives one
                // share and is disposed when its timestep ends.
                progressBar.PrepareSimpleTaskSharing(12);
                progressBar.Message = Resources.CLIPPING_RASTER;
                for (int i = 0; i < 12; ++i)
                {
                    using (IFogProgressBar stepBar = progressBar.CreateShareCoverer())
                    {
                        ClipTimestepRaster(outputWorkspace, i, stepBar);
                    }
                }
            }
        }

        private void ClipTimestepRaster(IRasterWorkspaceEx workspace, int iTimestep, IFogProgressBar progressBar)
        {
            // The input prefix depends on both the scenario and the input directory, while the
            // output prefix comes only from the scenario.
            string rasterName = FlexibleRasterPrefixProvider.GetRasterPrefix(m_scenario, m_inputDirectoryPath);
            string outputName = GalmevikConstants.PrefixByScenario[m_scenario];

            // The suffix steps by five with two digits; iTimestep 0 gives "_05" and iTimestep 11
            // gives "_60".
            int x = (iTimestep + 1) * 5;

            string inputRasterFileName = $"{rasterName}_{x:D2}.tif";
            string rasterNameOutput = $"{outputName}_{x:D2}";

            IRasterDataset iRasterDataset;
            try
            {
                iRasterDataset = m_inputRasterWorkspace.OpenRasterDataset(inputRasterFileName);
            }
            catch
            {
                // Any open failure is rethrown as a validation error naming the file; the original
                // exception is not kept.
                throw new FogValidationException(string.Format(Resources.COULD_NOT_OPEN_RASTER, inputRasterFileName));
            }

            FogGeoprocessor gp = new FogGeoprocessor();
            IRasterDataset rasterDatasetResult;
            // FeatureCount(null) counts every feature; an empty clip class falls through to a
            // plain copy into the geodatabase.
            if (m_clipFeatureClass != null && m_clipFeatureClass.FeatureCount(null) > 0)
            {
                rasterDatasetResult = gp.ClipRaster(iRasterDataset, (IWorkspace)workspace, rasterNameOutput, m_clipFeatureClass, progressBar);
            }
            else
            {
                rasterDatasetResult = gp.CopyRaster(iRasterDataset, (IWorkspace)workspace, rasterNameOutput, progressBar);
            }
            // After all the gp processes it would seem that the nodata of the original raster has been lost
            int noDataValue = NoDataHelper.GetNoDataValue(GetRasterProps(iRasterDataset));
            ((IRasterProps)((IRasterBandCollection)rasterDatasetResult).Item(0)).NoDataValue = noDataValue;
        }

        /// <summary>
        /// Builds a raster layer from the dataset only to reach its raster properties, which
        /// NoDataHelper reads to restore the output's nodata value.
        /// </summary>
        private IRasterProps GetRasterProps(IRasterDataset rasterDataset)
        {
            var rasterLayerClass = new RasterLayerClass();
            rasterLayerClass.CreateFromDataset(rasterDataset);
            return (IRasterProps)rasterLayerClass.Raster;
        }

        /// <summary>
        /// Checks existence on disk with the same names ClipTimestepRaster opens and returns bare
        /// file names; an empty list means every input is present.
        /// </summary>
        private List<string> GetListOfMissingFiles()
        {
            string rasterName = FlexibleRasterPrefixProvider.GetRasterPrefix(m_scenario, m_inputDirectoryPath);
            var missingFiles = new List<string>();

            for (int i = 0; i < 12; ++i)
            {
                int x = (i + 1) * 5;
                string inputRasterFileName = $"{rasterName}_{x:D2}.tif";

                if (!File.Exists(Path.Combine(m_inputDirectoryPath, inputRasterFileName)))
                {
                    missingFiles.Add(inputRasterFileName);
                }
            }

            return missingFiles;
        }
    }
}
