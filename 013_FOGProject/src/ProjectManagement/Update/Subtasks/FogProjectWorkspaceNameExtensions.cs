/*
 * Opens the dataset in a target workspace that has the same name and type as a given template
 * dataset. A dataset that does not exist yields null. A dataset that exists but cannot be opened
 * or read raises CantAccessDatasetException, which carries the template dataset's name.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.ProjectManagement.Update.Abstract;

namespace FOG.Project.ProjectManagement.Update.Subtasks {
    public static class FogProjectWorkspaceNameExtensions {

        /// <summary>
        /// The Name read only checks that the dataset is accessible; a missing dataset
        /// returns null before that check, so no null reference is wrapped as
        /// CantAccessDatasetException.
        /// </summary>
        public static IDataset FindCorrespondentTargetDataset(this IFogProjectWorkspaceName workspaceName, IDataset templateDataset) {
            var targetDataset = FindTargetDatasetNoValidation(templateDataset, workspaceName.Workspace);
            if (targetDataset == null) {
                return null;
            }
            try {
                string targetName = targetDataset.Name;
            }
            catch (Exception ex) {
                throw new CantAccessDatasetException(ex) {DatasetName = templateDataset.Name};
            }

            return targetDataset;
        }

        private static IDataset FindTargetDatasetNoValidation(IDataset templateDataset, IWorkspace targetWorkspace) {
            // Checks the name for this dataset type first, so an absent dataset returns null
            // instead of failing inside an open call.
            if (!((IWorkspace2)targetWorkspace).get_NameExists(templateDataset.Type, templateDataset.Name)) {
                return null;
            }

            try {
                var featureWorkspace = (IFeatureWorkspace)targetWorkspace;
                // Feature classes are opened as feature classes; every other type is opened as a
                // table.
                if (templateDataset.Type == esriDatasetType.esriDTFeatureClass) {
                    var featureClass = featureWorkspace.OpenFeatureClass(templateDataset.Name);
                    return (IDataset)featureClass;
                }
                else {
                    var table = featureWorkspace.OpenTable(templateDataset.Name);
                    return (IDataset)table;
                }
            }
            catch (System.Runtime.InteropServices.SEHException ex) {
                throw new CantAccessDatasetException(ex) {DatasetName = templateDataset.Name};
            }
        }

    }
}
