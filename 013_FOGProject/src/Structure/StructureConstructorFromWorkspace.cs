/*
 * Builds a StructureDescription from existing geodatabase tables, or one element from a raw field
 * set, producing one ElementDescription per table. Each element uses the given name as both
 * database and internal name, the TableClass class type, the prefix "Des_", and a geometry type
 * taken from the feature class or the named shape field. Fields are translated one by one into
 * FieldDescription objects carrying their name and a mapped type. Object-id and geometry fields
 * are left out, and ESRI types without a mapping become None.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.Structure.Descriptions;

namespace FOG.Project.Structure
{
    public class StructureConstructorFromWorkspace
    {
        public StructureDescription Construct(IEnumerable<ITable> tables)
        {
            // Tables are added in enumeration order; an empty sequence yields a description with
            // no elements.
            StructureDescription result = new StructureDescription();

            foreach ( ITable table in tables )
                result.Elements.Add( ConstructElement( table ) );

            return result;
        }

        private ElementDescription ConstructElement(ITable table)
        {
            // Every table passed in must also be an IDataset, otherwise this cast throws
            // InvalidCastException.
            string name = ((IDataset) table).Name;

            // ClassType is TableClass even for feature classes; only GeometryType tells the two
            // kinds apart.
            ElementDescription elementDescription = new ElementDescription
                                                        {
                                                            DatabaseName = name,
                                                            ClassType = ObjectClassType.TableClass,
                                                            InternalName = name,
                                                            Prefix = "Des_"
                                                        };

            // Feature classes take their shape type, and plain tables get GeometryType.None.
            if (table is IFeatureClass)
            {
                IFeatureClass featureClass = (IFeatureClass) table;
                elementDescription.GeometryType = ConvertEsriGeometryTypeToStructureType( featureClass.ShapeType );
            }
            else
                elementDescription.GeometryType = FOG.Interfaces.GeometryType.None;
            

            // elementDescription.Fields is already non-null here because the ElementDescription
            // constructor creates it.
            for (int i = 0; i < table.Fields.FieldCount; ++i)
            {
                FieldDescription fieldDescription = ConstructFieldDescription( table.Fields.Field[i] );

                // Null means the field was an object-id or geometry field and is skipped.
                if ( fieldDescription != null )
                    elementDescription.Fields.Fields.Add( fieldDescription );
            }

            return elementDescription; 
        }

        /// <summary>
        /// Variant for a name and field set without a table. A null or empty shapeName gives
        /// GeometryType.None; otherwise the geometry type is read from that field's GeometryDef.
        /// </summary>
        public ElementDescription ConstructElement( string name, IFields fields, string shapeName )
        {
            ElementDescription elementDescription = new ElementDescription
                                                        {
                                                            DatabaseName = name,
                                                            ClassType = ObjectClassType.TableClass,
                                                            InternalName = name,
                                                            Prefix = "Des_"
                                                        };

            if ( !string.IsNullOrEmpty( shapeName ) )
            {
                int index = fields.FindField( shapeName );
                IField field = fields.Field[index];
                elementDescription.GeometryType = ConvertEsriGeometryTypeToStructureType( field.GeometryDef.GeometryType );
            }
            else
                elementDescription.GeometryType = FOG.Interfaces.GeometryType.None;


            for ( int i = 0; i < fields.FieldCount; ++i )
            {
                FieldDescription fieldDescription = ConstructFieldDescription( fields.Field[i] );

                if ( fieldDescription != null )
                    elementDescription.Fields.Fields.Add( fieldDescription );
            }

            return elementDescription;
        }

        /// <summary>
        /// Only polyline, point, polygon and multipoint have counterparts; any other ESRI geometry
        /// type, such as multipatch, maps to None.
        /// </summary>
        private GeometryType ConvertEsriGeometryTypeToStructureType(esriGeometryType esriType)
        {
            switch ( esriType )
            {
                case esriGeometryType.esriGeometryPolyline:
                    return GeometryType.Polyline;
                case esriGeometryType.esriGeometryPoint:
                    return GeometryType.Point;
                case esriGeometryType.esriGeometryPolygon:
                    return GeometryType.Polygon;
                case esriGeometryType.esriGeometryMultipoint:
                    return GeometryType.Multipoint;
                default:
                    return GeometryType.None;
            }
        }

        /// <summary>
        /// Only the name and mapped type are filled in. Length, alias, required flag and the other
        /// settings keep their FieldDescription defaults, such as DecimalPlaces -1.
        /// </summary>
        private FieldDescription ConstructFieldDescription(IField field)
        {
            if ( field.Type == esriFieldType.esriFieldTypeOID || field.Type == esriFieldType.esriFieldTypeGeometry )
                return null;

            FieldDescription fieldDdescription = new FieldDescription
                                                     {
                                                         DatabaseName = field.Name,
                                                         InternalName = field.Name,
                                                         StructureFieldType = ConvertEsriTypeToStructureType( field.Type )
                                                     };

            return fieldDdescription;
        }

        /// <summary>
        /// Single maps to Double, Integer to Long and SmallInteger to Short; GUID, raster and every
        /// other unlisted type give None.
        /// </summary>
        private StructureFieldType ConvertEsriTypeToStructureType(esriFieldType esriType)
        {
            switch ( esriType )
            {
                case esriFieldType.esriFieldTypeDate:
                    return StructureFieldType.Date;
                case esriFieldType.esriFieldTypeDouble:
                    return StructureFieldType.Double;
                case esriFieldType.esriFieldTypeInteger:
                    return StructureFieldType.Long;
                case esriFieldType.esriFieldTypeSmallInteger:
                    return StructureFieldType.Short;
                case esriFieldType.esriFieldTypeSingle:
                    return StructureFieldType.Double;
                case esriFieldType.esriFieldTypeString:
                    return StructureFieldType.String;
                case esriFieldType.esriFieldTypeBlob:
                    return StructureFieldType.Blob;
                default:
                    return StructureFieldType.None;
            }
        }
    }
}
