/*
 * Copies one geodatabase dataset into another workspace using the ArcObjects GeoDBDataTransfer.
 * CopyPasteGeodatabaseData rejects file-system workspaces on either side and turns the source
 * dataset and the target workspace into name objects. It then builds a name mapping for that
 * single dataset and runs the transfer with it.
 */
using System;
using FOG.Common.Properties;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.ProjectManagement.Update.Subtasks
{
    class CopyPasteGDBData
    {
        public void CopyPasteGeodatabaseData(IDataset sourceDataset, IWorkspace targetWorkspace)
        {
            IWorkspace sourceWorkspace = sourceDataset.Workspace;

            // File-system workspaces, such as shapefile folders, are refused with an exception
            // before any transfer starts.
            if (sourceWorkspace.Type == esriWorkspaceType.esriFileSystemWorkspace
                || targetWorkspace.Type == esriWorkspaceType.esriFileSystemWorkspace)
            {
                throw new Exception(Resources.IN_OR_OUT_DATASET_TYPE_IS_WRONG);
            }

            IWorkspaceName targetWorkspaceName = GetTargetWorkspaceName(targetWorkspace);

            IDatasetName sourceDatasetName = GetSourceDatasetName(sourceDataset);

            Transfer(sourceDatasetName, targetWorkspaceName);
        }

        static void Transfer(IDatasetName datasetName, IWorkspaceName targetWorkspaceName)
        {
            IGeoDBDataTransfer geoDBDataTransfer = new GeoDBDataTransferClass();

            // The mapping is generated by the same transfer object that then performs the copy.
            IEnumNameMapping nameMapping = PrepareNameMapping(datasetName, targetWorkspaceName, geoDBDataTransfer);

            geoDBDataTransfer.Transfer(nameMapping, (IName)targetWorkspaceName);
        }

        static IEnumNameMapping PrepareNameMapping(IDatasetName datasetName, 
                                                   IWorkspaceName targetWorkspaceName, 
                                                   IGeoDBDataTransfer geoDBDataTransfer)
        {
            IEnumNameMapping nameMapping;

            // A one-item name enumerator is built because GenerateNameMapping takes a list of
            // source names.
            IEnumName sourceDatasetNames = new NamesEnumeratorClass();
            ((IEnumNameEdit)sourceDatasetNames).Add((IName)datasetName);

            geoDBDataTransfer.GenerateNameMapping(sourceDatasetNames, (IName)targetWorkspaceName, out nameMapping);

            return nameMapping;
        }

        static IWorkspaceName GetTargetWorkspaceName(IWorkspace targetWorkspace)
        {
            // A workspace object also implements IDataset, and its FullName is a workspace name
            // the transfer can use as its destination.
            IDataset dataset = (IDataset)targetWorkspace;
            return (IWorkspaceName)dataset.FullName;
        }

        static IDatasetName GetSourceDatasetName(IDataset sourceDataset)
        {
            return (IDatasetName)sourceDataset.FullName;
        }
    }
}
