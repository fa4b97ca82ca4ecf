/*
 * Copies a raster dataset into a target folder with the geoprocessing CopyRaster tool and shows
 * progress on a progress bar. Callers set the dataset, the target folder and name, and optionally
 * the progress bar and whether outputs are added to the map, then call Copy. Copy checks these
 * settings, builds the source and target paths, sizes the progress bar from the pixel count, runs
 * the tool and turns error messages into an exception.
 */
using System;
using System.IO;

namespace FOG.Project
{
    using global::ESRI.ArcGIS.Geodatabase;
    using global::ESRI.ArcGIS.esriSystem;
    using global::ESRI.ArcGIS.Geoprocessor;
    using global::ESRI.ArcGIS.DataSourcesRaster;
    using global::ESRI.ArcGIS.DataManagementTools;
    using global::ESRI.ArcGIS.Geoprocessing;

    using FOG.Common;
    using FOG.Common.ProgressBars;
    using FOG.Interfaces;
    using FOG.Common.Utilities;
    public class RasterCopier
    {
        public IFogProgressBar ProgressBar { get; set; }
        public IRasterDataset RasterDataset { get; set; }
        public string TargetRasterWorkspacePath { get; set; }
        public string TargetRasterName { get; set; }
        public bool AddToMap { get; set; }

        public void Copy()
        {
            if (RasterDataset == null)
            {
                throw new InvalidOperationException("Raster dataset is not set");
            }
            // A missing folder causes a failure here; the folder is not created.
            DirectoryInfo targetWorkspaceInfo = new DirectoryInfo(TargetRasterWorkspacePath);
            if (!targetWorkspaceInfo.Exists)
            {
                throw new InvalidOperationException("Target raster workspace path is not set");
            }
            if (string.IsNullOrEmpty(TargetRasterName))
            {
                throw new InvalidOperationException("Target raster name is not specified");
            }
            // A dummy progress bar is used when none is set, so later calls need no null checks.
            if (ProgressBar == null)
            {
                ProgressBar = new DummyProgressBar();
            }
            var trimmedTargetRasterName = TargetRasterName;
            // Only the bare name is kept: dem.tif becomes dem, and any directory part is dropped
            // as well.
            if (Path.HasExtension(trimmedTargetRasterName))
            {
                trimmedTargetRasterName = Path.GetFileNameWithoutExtension(trimmedTargetRasterName);
            }

            IDataset rasterDataset = (IDataset)RasterDataset;
            string sourceRasterPath = Path.Combine(rasterDataset.Workspace.PathName, rasterDataset.Name);
            string targetRasterPath = Path.Combine(targetWorkspaceInfo.FullName, trimmedTargetRasterName);
            var copyRaster = new CopyRaster()
            {
                in_raster = sourceRasterPath,
                out_rasterdataset = targetRasterPath
            };

            var enumBand = ((IRasterBandCollection)RasterDataset).Bands;
            IRasterProps props;
            int totalPixelsCount = 0;
            // Sums width times height over all bands, so three bands of 100 by 200 give 60000.
            while ((props = enumBand.Next() as IRasterProps) != null)
            {
                totalPixelsCount += props.Width * props.Height;
            }
            FOG.Common.CommonUtils.ReleaseComObject(enumBand);

            // When no pixels are counted, a fixed total is used; 122000 divided by 610 gives a
            // progress maximum of 200.
            if (totalPixelsCount == 0)
            {
                totalPixelsCount = 122000;
            }

            ProgressBar.Initialize(string.Empty, totalPixelsCount / 610d);

            // The progress bar must implement ITrackCancelProvider. Clicks and key presses are set
            // not to cancel the copy.
            ITrackCancel cancelTracker = ((ITrackCancelProvider)ProgressBar).CreateCancelTracker();
            cancelTracker.CancelOnClick = cancelTracker.CancelOnKeyPress = false;

            var geoProcessor = new Geoprocessor()
            {
                AddOutputsToMap = AddToMap
            };
            geoProcessor.Validate(copyRaster, true, false);

            IGeoProcessorResult result = (IGeoProcessorResult) geoProcessor.Execute(copyRaster, cancelTracker);
            ValidateToolExecution(result);
        }

        /// <summary>
        /// A null result passes. Throws only when the worst severity is above warning and there is
        /// error text, so warnings alone never throw.
        /// </summary>
        private void ValidateToolExecution(IGeoProcessorResult geoprocessorResult)
        {
            if (geoprocessorResult == null)
            {
                return;
            }

            if (geoprocessorResult.MaxSeverity > (int)esriGPMessageSeverity.esriGPMessageSeverityWarning)
            {
                var msg = geoprocessorResult.GetMessages((int)esriGPMessageSeverity.esriGPMessageSeverityError);
                if (!string.IsNullOrEmpty(msg))
                    throw new FogGeoprocessingException(msg);
            }
        }
    }
}
