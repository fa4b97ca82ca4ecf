/*
 * Builds a raster layer for a project's terrain from the dataset name and workspace path in its
 * metadata, and returns null when either is empty. It first tries the path as a raster workspace.
 * When that opens nothing, it tries the path as a geodatabase raster workspace, each handled by
 * its own OpenRasterLayer overload.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Structure.Core
{
    internal class TerrainRasterLocator
    {
        public IRasterLayer ReadRaster(IFogProject project)
        {
            if (project == null)
                throw new ArgumentNullException("project");

            if (!string.IsNullOrEmpty(project.Metadata.RasterDatasetName)
                && !string.IsNullOrEmpty(project.Metadata.RasterDatasetWorkspacePath))
            {
                return OpenPredefinedRasterLayer(project);
            }

            return null;
        }

        private IRasterLayer OpenPredefinedRasterLayer(IFogProject project)
        {
            IRasterWorkspace rasterWorkspace = GdbUtils.OpenRasterWorkspace(
                project.Metadata.RasterDatasetWorkspacePath, false);

            if (rasterWorkspace != null)
            {
                return OpenRasterLayer(rasterWorkspace, project.Metadata.RasterDatasetName);
            }

            // Reached only when the plain raster workspace is null; if the geodatabase workspace
            // is also null, the result is null.
            IRasterWorkspaceEx rt =
                    GdbUtils.OpenGeodatabaseBasedRaterWorkspace(project.Metadata.RasterDatasetWorkspacePath);
            return OpenRasterLayer(rt, project.Metadata.RasterDatasetName);
        }

        private IRasterLayer OpenRasterLayer(IRasterWorkspace rasterWorkspace, string name)
        {
            if (rasterWorkspace == null)
                return null;

            return ToRasterLayerSafe(rasterWorkspace.OpenRasterDataset(name));
        }

        /// <summary>
        /// Any exception while creating the layer from the dataset becomes a null result.
        /// </summary>
        private static IRasterLayer ToRasterLayerSafe(IRasterDataset rasterDataset)
        {
            try
            {
                IRasterLayer rl = new RasterLayerClass();
                rl.CreateFromDataset(rasterDataset);

                return rl;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the plain overload, this one does not catch exceptions from opening the dataset
        /// or creating the layer; they reach the caller.
        /// </summary>
        private IRasterLayer OpenRasterLayer(IRasterWorkspaceEx rasterWorkspaceEx, string name)
        {
            if (rasterWorkspaceEx == null)
                return null;

            IRasterDataset rd = rasterWorkspaceEx.OpenRasterDataset(name);

            IRasterLayer rl = new RasterLayerClass();
            rl.CreateFromDataset(rd);

            return rl;
        }
    }
}
