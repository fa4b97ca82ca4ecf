/*
 * Adds a map layer for each newly created feature class. ProjectContext must be set, and an empty
 * NewDatasetNames returns before the map is opened. If OpenMap gives no map, the task returns
 * silently. Each new feature class that is not a multipoint gets a layer, and the map is saved
 * once at the end. Only a FogValidationException is logged, as a warning, so the
 * InvalidOperationException for a missing context still reaches the caller.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    public class UpdateMapContentTask : ProjectUpdateSubTask
    {
        public IList<AddMissingDatasetsTask.DatasetName> NewDatasetNames { get; set; }

        public override string TaskName
        {
            get { return Resources.ADD_MISSING_DATASETS_TO_MAP_TASK; }
        }

        public FogProjectUpdaterProjectContext ProjectContext { get; set; }

        protected override void DoPerform(IFogProjectWorkspaceName workspaceName)
        {
            try
            {
                if (ProjectContext == null)
                {
                    throw new InvalidOperationException("ProjectContext is null");
                }
                if (NewDatasetNames.Count == 0)
                {
                    return;
                }
                var featureWorkspace = (IFeatureWorkspace)workspaceName.Workspace;
                IMap map = ProjectContext.OpenMap(workspaceName);
                // Returning here skips SaveMap, so nothing is written.
                if(map == null) return;

                foreach (AddMissingDatasetsTask.DatasetName datasetName in NewDatasetNames)
                {
                    if (datasetName.Type == esriDatasetType.esriDTFeatureClass)
                    {
                        var featureClass = featureWorkspace.OpenFeatureClass(datasetName.Name);
                        // Multipoint feature classes are opened but get no layer.
                        if (featureClass.ShapeType != esriGeometryType.esriGeometryMultipoint)
                        {
                            IFeatureLayer layer = CartoUtils.CreateFeatureLayer(featureClass);
                            map.AddLayer(layer);
                        }
                    }
                }
                // The map is saved even when no layer was added, for example when every new
                // dataset was a table.
                ProjectContext.SaveMap();
            }
            catch (FogValidationException exception)
            {
                Log.AddEntry(TaskName, exception.Message, EventType.Warning);
            }
        }
    }
}
