/*
 * Sets up a project that is not yet marked as initialized. It applies the project's stored spatial
 * reference to the focus map and zooms the default map to the combined extent of the manhole layer
 * and the catchment element layers. It then marks the metadata as initialized and saves the map
 * document. Repository and Context must be set before InitializeCurrentProject is called, and the
 * configuration manager is read through Repository. A project that is already initialized is left
 * untouched.
 */
using System;
using System.IO;
using Evdania.Logger;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.ProjectManagement
{
    class FogCurrentProjectInitializer
    {
        public IFogProjectRepository Repository { get; set; }
        public ApplicationContext Context { get; set; }

        private IFogConfigurationManager ConfigurationManager
        {
            get { return Repository.ConfigurationManager; }
        }

        /// <summary>
        /// A null project returns without any validation. For any other project, a missing
        /// Repository or Context throws InvalidOperationException, even when the project is already
        /// initialized, because Validate runs before the Initialized check.
        /// </summary>
        public void InitializeCurrentProject(IFogProject currentProject)
        {
            if (currentProject == null)
            {
                return;
            }

            Validate();

            if (!currentProject.Metadata.Initialized)
            {
                InitializeMapAndMetadataForNewlyCreatedProject(currentProject);
            }
        }

        private void Validate()
        {
            if (Repository == null)
            {
                throw new InvalidOperationException("Repository is null");
            }

            if (Context == null)
            {
                throw new InvalidOperationException("Context is null");
            }
        }

        /// <summary>
        /// The map update and zoom run inside a try block whose errors are only logged. If the
        /// reprojection or the extent reading fails, the metadata is still marked as initialized
        /// and the document is still saved. Errors from the final save steps are not caught here.
        /// </summary>
        private void InitializeMapAndMetadataForNewlyCreatedProject(IFogProject project)
        {
            try
            {
                var projection = project.Metadata.MapSpatialReference;
                UpdateMapBySpatialReference(project, projection);

                // The manhole layer's envelope is the base extent. If it is null or empty, no zoom
                // happens and the catchment layers are never read.
                var extent = GdbUtils.GetCommonEnvelope(project.Structure["Manhole"].ESRIFeatureClass);
                if (!GeometryUtils.IsNullOrEmpty(extent))
                {
                    foreach (var name in project.Structure.Catchment.FOGCatchmentElementNames)
                    {
                        var tempExtent = GdbUtils.GetCommonEnvelope(project.Structure[name].ESRIFeatureClass);
                        if (!GeometryUtils.IsNullOrEmpty(tempExtent))
                        {
                            // Each catchment envelope is projected into the manhole envelope's
                            // reference before the union. It is checked again after projecting so
                            // that only a non-empty result is merged.
                            GeometryUtils.Project(tempExtent, extent.SpatialReference);
                            if (!GeometryUtils.IsNullOrEmpty(tempExtent))
                            {
                                extent.Union(tempExtent);
                            }
                        }
                        // Each temporary envelope is released on every pass, including the ones
                        // that were skipped as empty.
                        CommonUtils.ReleaseComObject(tempExtent);
                    }
                    extent.Project(Context.FocusMap.SpatialReference);
                    Context.DefaultMapContext.SetMapExtent(extent, 5);
                    Context.DefaultMapContext.Refresh();
                }

                CommonUtils.ReleaseComObject(extent);
            }
            catch (Exception ex)
            {
                Logger.Log.Error("An error occurred while setting new map extent. Reason: {0}", ex);
            }
            project.Metadata.Initialized = true;
            project.Metadata.SaveLastModifiedNow(false);

            // The read-only flag is cleared by XOR only when it is set, so the save call can write
            // the document file. All other attributes are kept.
            FileInfo mxdInfo = new FileInfo(ConfigurationManager.CurrentMxdFile);
            if ((mxdInfo.Attributes & FileAttributes.ReadOnly) != 0)
            {
                mxdInfo.Attributes = mxdInfo.Attributes ^ FileAttributes.ReadOnly;
            }
            ConfigurationManager.Application.SaveDocument(ConfigurationManager.CurrentMxdFile);
        }

        /// <summary>
        /// Pending edits in the project workspace are saved with UI before the map reference
        /// changes. Any failure, including one from that save, is rethrown wrapped in a plain
        /// Exception, which the caller catches and logs.
        /// </summary>
        private void UpdateMapBySpatialReference(IFogProject project, ISpatialReference mapSpatialReference)
        {
            try
            {
                var editorContext = new FogEditorContext(Context.Editor);
                if (editorContext.IsWorkspaceInEditState(project.Structure.Workspace))
                {
                    editorContext.SaveWithUi(Context.ApplicationWnd);
                }

                // A locked map reference is never overwritten; equal non-zero factory codes count as
                // the same system and skip the change, while code zero is compared in full.
                if (!Context.FocusMap.SpatialReferenceLocked && (mapSpatialReference.FactoryCode != Context.FocusMap.SpatialReference.FactoryCode
                    || (mapSpatialReference.FactoryCode == 0 && !((IClone)mapSpatialReference).IsEqual((IClone)Context.FocusMap.SpatialReference))))
                {
                    Context.FocusMap.SpatialReference = mapSpatialReference;
                    // Distance units follow the kind of coordinate system: decimal degrees for a
                    // geographic system and meters for a projected one. For an unknown system, map
                    // units are also forced to meters. Any other kind leaves the units unchanged.
                    if (mapSpatialReference is IGeographicCoordinateSystem)
                    {
                        Context.FocusMap.DistanceUnits = esriUnits.esriDecimalDegrees;
                    }
                    else if (mapSpatialReference is IProjectedCoordinateSystem)
                    {
                        Context.FocusMap.DistanceUnits = esriUnits.esriMeters;
                    }
                    else if (mapSpatialReference is IUnknownCoordinateSystem)
                    {
                        Context.FocusMap.MapUnits = esriUnits.esriMeters;
                        Context.FocusMap.DistanceUnits = esriUnits.esriMeters;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Could not set specified coordinate system.\r\nDefault coordinate system will be used.", ex);
            }
        }
    }
}
