/*
 * Lazily yields raster datasets found directly inside one directory. If the directory has any
 * subdirectories, each one is opened as a dataset named after it and files are ignored; otherwise
 * each file is opened by its file name. Every entry opens a raster workspace on its containing
 * folder, and entries that fail or give null are traced and skipped rather than ending the
 * iteration.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Common.Utilities
{
    public class FogRasterDatasetIterator
    {
        public IEnumerable<IRasterDataset> ReadRasterDatasets(string directory)
        {
            // Because this is an iterator, the check runs only once enumeration starts, not when
            // the method is called.
            if(directory == null)
            {
                throw new ArgumentNullException("directory");
            }

            DirectoryInfo info = new DirectoryInfo(directory);

            DirectoryInfo[] subDirectories = info.GetDirectories();
            if(subDirectories.Length > 0)
            {
                foreach(DirectoryInfo subDirectory in subDirectories)
                {
                    IRasterDataset rasterLayer = TryToObtainRasterLayer(subDirectory);
                    if(rasterLayer != null)
                    {
                        yield return rasterLayer;
                    }
                }
            }
            else
            {
                FileInfo[] files = info.GetFiles();
                if(files.Length > 0)
                {
                    foreach(FileInfo fileInfo in files)
                    {
                        IRasterDataset rasterLayer = TryToObtainRasterLayer(fileInfo);
                        if(rasterLayer != null)
                        {
                            yield return rasterLayer;
                        }
                    }
                }
            }

        }

        private IRasterDataset TryToObtainRasterLayer(DirectoryInfo directoryInfo)
        {
            try
            {
                // The workspace is the subdirectory's parent, which is the scanned directory
                // itself.
                IRasterWorkspace rasterWorkspace = GdbUtils.OpenRasterWorkspace(Path.GetDirectoryName(directoryInfo.FullName), false);
                    
                // Subdirectories named info, in any letter case, are skipped.
                if(directoryInfo.Name.ToLower() != "info")
                {
                    return OpenRasterDataset(rasterWorkspace, directoryInfo.Name);
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed so one unreadable entry does not stop the
                // scan.
                Trace.WriteLine(e.ToString());
            }
            return null;
        }

        private IRasterDataset OpenRasterDataset(IRasterWorkspace rasterWorkspace, string name)
        {
            // A null workspace gives null, which the callers filter out.
            if(rasterWorkspace == null)
            {
                return null;
            }
           
            return rasterWorkspace.OpenRasterDataset(name);
        }
 
        private IRasterDataset TryToObtainRasterLayer(FileInfo fileInfo)
        {
            try
            {
                IRasterWorkspace rasterWorkspace =  GdbUtils.OpenRasterWorkspace(Path.GetDirectoryName(fileInfo.FullName), false);

                // The name includes the extension, as FileInfo.Name does.
                return OpenRasterDataset(rasterWorkspace, fileInfo.Name);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            return null;
        }
    }

}
