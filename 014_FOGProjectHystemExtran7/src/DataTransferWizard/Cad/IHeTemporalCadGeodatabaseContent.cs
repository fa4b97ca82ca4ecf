/*
 * Interface for temporary CAD geodatabase content that creates a virtual CAD feature class and
 * maps original field names to full or qualified names.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Cad
{
    internal interface IHeTemporalCadGeodatabaseContent
    {
        IFeatureClass CreateVirtualCadFeatureClass();

        string GetFullFieldName(string originalFieldName);
        string GetQualifiedFieldName(string originalFieldName);

    }
}
