/*
 * Copies one geodatabase dataset into another workspace with the geodatabase data-transfer object,
 * working on name objects rather than opened data. The FullName objects of the source dataset and
 * target workspace serve as the dataset and workspace names. A name mapping is generated for the
 * single source name, and the transfer runs with that mapping. A file-system workspace on either
 * side is rejected first.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;

namespace FOG.Project.ProjectManagement.Update.Subtasks.AuxiliaryTools
{
    class CopyPasteGdbDataViaGeoprocessing : IFogCopyPasteGdbData
    {
        public void CopyPasteGeodatabaseData(IDataset sourceDataset, IWorkspace targetWorkspace)
        {
            ValidateInput(sourceDataset, targetWorkspace);
            IWorkspaceName targetWorkspaceName = GetTargetWorkspaceName(targetWorkspace);
            IDatasetName sourceDatasetName = GetSourceDatasetName(sourceDataset);
            Transfer(sourceDatasetName, targetWorkspaceName);
        }

        private static void ValidateInput(IDataset sourceDataset, IWorkspace targetWorkspace)
        {
            if (sourceDataset.Workspace.Type == esriWorkspaceType.esriFileSystemWorkspace ||
                targetWorkspace.Type == esriWorkspaceType.esriFileSystemWorkspace)
            {
                throw new Exception(Common.Properties.Resources.IN_OR_OUT_DATASET_TYPE_IS_WRONG);
            }
        }

        /// <summary>
        /// Null names are rejected before a transfer object is created, so no mapping is generated
        /// for incomplete input.
        /// </summary>
        private void Transfer(IDatasetName datasetName, IWorkspaceName targetWorkspaceName)
        {
            if (datasetName == null)
            {
                throw new ArgumentNullException("datasetName");
            }
            if (targetWorkspaceName == null)
            {
                throw new ArgumentNullException("targetWorkspaceName");
            }
            IGeoDBDataTransfer transfer = new GeoDBDataTransferClass();
            IEnumNameMapping nameMapping = PrepareNameMapping(datasetName, targetWorkspaceName, transfer);
            transfer.Transfer(nameMapping, (ESRI.ArcGIS.esriSystem.IName)targetWorkspaceName);
        }

        /// <summary>
        /// GenerateNameMapping takes an enumeration of source names, so the single dataset name is
        /// wrapped in a one-element names enumerator. The returned mapping pairs that name with its
        /// name in the target workspace.
        /// </summary>
        private static IEnumNameMapping PrepareNameMapping(IDatasetName datasetName, IWorkspaceName targetWorkspaceName, IGeoDBDataTransfer geoDbDataTransfer)
        {
            IEnumNameMapping nameMapping;
            ESRI.ArcGIS.esriSystem.IEnumName sourceNames = new NamesEnumeratorClass();
            ((ESRI.ArcGIS.esriSystem.IEnumNameEdit)sourceNames).Add((ESRI.ArcGIS.esriSystem.IName)datasetName);
            geoDbDataTransfer.GenerateNameMapping(sourceNames, (ESRI.ArcGIS.esriSystem.IName)targetWorkspaceName, out nameMapping);
            return nameMapping;
        }

        /// <summary>
        /// The workspace is treated as a dataset to reach its FullName, which is then cast to a
        /// workspace name.
        /// </summary>
        private static IWorkspaceName GetTargetWorkspaceName(IWorkspace targetWorkspace)
        {
            return (IWorkspaceName)((IDataset)targetWorkspace).FullName;
        }

        private static IDatasetName GetSourceDatasetName(IDataset sourceDataset)
        {
            return (IDatasetName)sourceDataset.FullName;
        }
    }
}
