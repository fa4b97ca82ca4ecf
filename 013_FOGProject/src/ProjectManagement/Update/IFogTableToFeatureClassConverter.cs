/*
 * Converts a named table into a feature class in a target workspace.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.ProjectManagement.Update
{
    public interface IFogTableToFeatureClassConverter
    {
        void ConvertTableToFeatureClass(string tableName, IWorkspace targetWorkspace, IDataset sourceDataset);
    }
}
