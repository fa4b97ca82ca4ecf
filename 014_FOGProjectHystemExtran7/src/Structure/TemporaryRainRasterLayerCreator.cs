/*
 * Writes a cumulative rain raster for the simulation period into a RainRaster folder under the
 * project and shows it on the focused map. CreateLayer picks an unused file name, clears old
 * files, and has the rain raster produce the grid and a histogram. It then writes a matching .prj
 * from the project's map spatial reference and opens the file as a raster layer. The layer gets a
 * classified renderer fed by the histogram and is placed, alone, in a dedicated group layer that
 * is created on first use.
 */
using System;
using System.IO;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Customization;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Hystem;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster;
using IBelnoTra = FOG.Interfaces.IBelnoTra;
using ESRI.ArcGIS.ArcMapUI;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster.Rendering;

namespace FOG.Project.HystemExtran7.Structure
{
    internal class TemporaryRainRasterLayerCreator
    {
        private const string RAIN_RASTER_DIRECTORY = "RainRaster";
        private const string RAIN_RASTER_FILE_TEMPLATE = @"RainRaster_{0}.asc";
        private const string PRJ_EXTENSION = @".prj";
        
        private readonly IBelnoTra m_extension;
        private readonly IFogProject m_project;
        private readonly IHe7RainRaster m_rainRaster;
        private readonly IHe7Hystem m_hystem;

        private readonly NvisRasterRendererConstructorFactory m_rasterRendererConstructorFactory = new NvisRasterRendererConstructorFactory();

        public TemporaryRainRasterLayerCreator(IBelnoTra extension, IHe7RainRaster rainRaster, IHe7Hystem hystem)
        {
            m_extension = extension;
            // The project is read from the extension's repository once, when this object is built.
            m_project = ((IFogRepository)extension.ProjectRepository).CurrentProject;
            m_rainRaster = rainRaster;
            m_hystem = hystem;
        }

        public void CreateLayer()
        {
            DateTime simulationStart = m_hystem.SimulationStart.Value;
            DateTime simulationEnd = m_hystem.SimulationEnd.Value;

            string rasterDirectory = Path.Combine(m_project.ProjectPath, RAIN_RASTER_DIRECTORY);
            if (!Directory.Exists(rasterDirectory))
                Directory.CreateDirectory(rasterDirectory);

            // The name is chosen before the folder is cleared, so it also avoids any old file that
            // cannot be deleted.
            string rasterFileName = GetNewRainRasterFileName(rasterDirectory);

            // Delete failures are ignored, so files still in use stay behind.
            TryClearRasterFileDirectory(rasterDirectory);
            
            // Missing X and Y shifts are passed on as 0.0.
            DynamicResultHystogram result = 
                (m_rainRaster as He7RainRaster).CreateCumulativeRaster(
                rasterDirectory, 
                rasterFileName, 
                simulationStart, 
                simulationEnd,
                m_rainRaster.XShift ?? 0.0,
                m_rainRaster.YShift ?? 0.0);

            ISpatialReferenceFactory spatialReferenceFactory =
                new SpatialReferenceEnvironment();

            // The .prj shares the raster's base name, for example RainRaster_0.prj beside
            // RainRaster_0.asc.
            spatialReferenceFactory.ExportESRISpatialReferenceToPRJFile(Path.Combine(rasterDirectory,
                                                   Path.ChangeExtension(rasterFileName, PRJ_EXTENSION)), m_project.Metadata.MapSpatialReference);

            IRasterDataset rasterDataset = GdbUtils.GetRasterDataset(rasterDirectory, rasterFileName);
            // If the raster cannot be opened, the map is left unchanged, though the written files
            // remain.
            if (rasterDataset == null)
                return;

            IRasterLayer rasterLayer = new RasterLayer();
            rasterLayer.CreateFromDataset(rasterDataset);
            rasterLayer.Name = Resources.RAINRASTER_LAYER_NAME;
            ((ILayerEffects) rasterLayer).Transparency = 60;

            // The histogram must be set before AssignRasterRenderer, because computing the class
            // breaks reads it.
            NvisCummulativeRasterRendererConstructor renderer = (NvisCummulativeRasterRendererConstructor)CreateRasterRendererConstructor();
            renderer.Hystogram = result;
            renderer.AssignRasterRenderer(rasterLayer);

            IMxDocument mxDocument = (IMxDocument)m_extension.Application.Document;
            IMap map = mxDocument.FocusMap;
            MapContext mapContext = new ApplicationContext(m_extension.Application).GetMapContext(map);
            IGroupLayer groupLayer = mapContext.FindGroupLayer(Resources.RAINRASTER_GROUP_NAME);
            if (groupLayer == null)
            {
                groupLayer = CartoUtils.CreateGroupLayer(Resources.RAINRASTER_GROUP_NAME, true, true);
                mapContext.Map.AddLayer(groupLayer);
            }
            else
            {
                // An existing group is emptied, so the group only ever holds the newest rain
                // raster layer.
                groupLayer.Clear();
            }

            groupLayer.Add(rasterLayer);

            // Refreshes the document's table of contents so the new layer appears.
            mxDocument.UpdateContents();
        }

        private NvisRasterRendererConstructor CreateRasterRendererConstructor()
        {
            return m_rasterRendererConstructorFactory.CreateConstructor();
        }

        /// <summary>
        /// Counts suffixes up from 0 until neither RainRaster_n.asc nor its .prj exists. For
        /// example, if only RainRaster_0.asc exists, the result is RainRaster_1.asc. Only the file
        /// name is returned, not the full path.
        /// </summary>
        private string GetNewRainRasterFileName(string rasterDirectory)
        {
            int suffix = 0;

            string rasterFileName;
            string rasterFullName;
            string prjFileName;

            do
            {
                rasterFileName = string.Format(RAIN_RASTER_FILE_TEMPLATE, suffix);
                rasterFullName = Path.Combine(rasterDirectory, string.Format(RAIN_RASTER_FILE_TEMPLATE, suffix));
                prjFileName = Path.ChangeExtension(rasterFullName, PRJ_EXTENSION);
                suffix++;
            }

            while (FileSystemContext.Default.FileExists(rasterFullName) || FileSystemContext.Default.FileExists(prjFileName));
            return rasterFileName;
        }

        /// <summary>
        /// Tries to delete each file directly in the folder, leaving subfolders alone; any failure
        /// is swallowed and the loop moves on.
        /// </summary>
        private void TryClearRasterFileDirectory(string rasterDirectory)
        {
            DirectoryInfo tempRainRasterDirectory = new DirectoryInfo(rasterDirectory);
            foreach (FileInfo fileInfo in tempRainRasterDirectory.GetFiles())
            {
                try
                {
                    FileSystemContext.Default.DeleteFile(fileInfo.FullName);

                }
                catch (Exception)
                {
                }
            }
        }
    }
}
