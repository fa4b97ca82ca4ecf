// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ISpatialReferenceFactory).
namespace ESRI.ArcGIS.Geometry
{
    public interface ISpatialReferenceFactory
    {
        IGeographicCoordinateSystem CreateGeographicCoordinateSystem(int gcsType);
        IProjectedCoordinateSystem CreateProjectedCoordinateSystem(int pcsType);
        ISpatialReference CreateESRISpatialReferenceFromPRJFile(string prjFile);
        void ExportESRISpatialReferenceToPRJFile(string prjFile, ISpatialReference spatialReference);
    }
}
