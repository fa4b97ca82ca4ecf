/*
 * Wraps a geodatabase table for import and tags it with a content type. A feature class is
 * classified by its geometry, and any other table is classified as Table. The type is set only in
 * the constructors and is read-only afterwards.
 */
using ESRI.ArcGIS.Geometry;

using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.DataTransfer
{
    public class ImportedDataset
    {
        /// <summary>
        /// Feature classes that arrive as ITable are detected by a type test, so both constructors
        /// give a feature class the same geometry-based type.
        /// </summary>
        public ImportedDataset(ITable data)
        {
            if (data is IFeatureClass)
            {
                DataType = ConvertShapeType(((IFeatureClass)data).ShapeType);
            }
            else
            {
                DataType = ImportContentType.Table;
            }
            Data     = data;
        }

        public ImportedDataset(IFeatureClass featureClass)
        {
            Data     = (ITable)featureClass;
            DataType = ConvertShapeType(featureClass.ShapeType);
        }

        public ImportContentType DataType { get; private set; }
        public ITable                 Data     { get; private set; }

        /// <summary>
        /// Maps only the four simple geometry kinds. Any other geometry, for example a multipatch,
        /// yields None rather than an exception.
        /// </summary>
        public static ImportContentType ConvertShapeType(esriGeometryType shapeType)
        {
            switch (shapeType)
            {
                case esriGeometryType.esriGeometryMultipoint:
                    return ImportContentType.Multipoints;

                case esriGeometryType.esriGeometryPoint:
                    return ImportContentType.Points;

                case esriGeometryType.esriGeometryPolygon:
                    return ImportContentType.Polygons;

                case esriGeometryType.esriGeometryPolyline:
                    return ImportContentType.Polylines;

                default:
                    return ImportContentType.None;
            }
        }
    }
}
