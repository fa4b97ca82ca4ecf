// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureWorkspace).
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// Unlike the ArcObjects IFeatureWorkspace, this declares no CreateRelationshipClass,
    /// OpenRelationshipQuery or OpenFeatureQuery.
    /// </summary>
    public interface IFeatureWorkspace
    {
        ITable OpenTable(string Name);
        IFeatureClass OpenFeatureClass(string Name);
        IFeatureDataset OpenFeatureDataset(string Name);
        ITable CreateTable(string Name, IFields Fields, UID CLSID, UID EXTCLSID, string ConfigKeyword);
        IFeatureClass CreateFeatureClass(string Name, IFields Fields, UID CLSID, UID EXTCLSID, esriFeatureType FeatureType, string ShapeFieldName, string ConfigKeyword);
        IFeatureDataset CreateFeatureDataset(string Name, ISpatialReference SpatialReference);
        IQueryDef CreateQueryDef();
        IRelationshipClass OpenRelationshipClass(string Name);
    }
}
