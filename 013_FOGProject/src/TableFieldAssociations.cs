/*
 * Holds the per-field converters for importing one external table into one target element, and
 * copies a single source row into a target buffer. Converters sit in a dictionary keyed by target
 * field internal name and are created on demand through the indexer or the Add overloads.
 * CopyFeatureValues reads source values by the indices a field mapping supplies, runs each through
 * the converter of its target field, and writes the result. For feature rows it then projects,
 * clips and fits the geometry to the target feature class and its Z and M support.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;

namespace FOG.Project
{
    /// <summary>
    /// Class to map single tables
    /// </summary>
    public class TableFieldAssociations : ITableFieldAssociations
    {
        /// <summary>
        /// The target element is resolved from the structure here and again later if this first
        /// lookup gives null.
        /// </summary>
        public TableFieldAssociations(string fogTableName, string extTableName, IFogStructure structure)
        {
            Structure = structure;
            m_fogElement = Structure[fogTableName];
            m_fieldRules = new Dictionary<string, FieldDataConverter>();
            m_fogTableName = fogTableName;
            ExternalTableName = extTableName;
        }

        protected IFogStructure Structure { get; private set; }

        protected readonly string m_fogTableName;

        /// <summary>
        /// Holds the target element once resolved; FogElement fills it lazily from the structure.
        /// </summary>
        protected IFogElement m_fogElement;

        protected IFogElement FogElement
        {
            get
            {
                if (m_fogElement == null)
                {
                    m_fogElement = Structure[m_fogTableName];
                }
                return m_fogElement;
            }
        }

        /// <summary>
        /// Keyed by target field internal name; each converter carries the matching logic and value
        /// conversion for that field.
        /// </summary>
        protected readonly IDictionary<string, FieldDataConverter> m_fieldRules;

        /// <summary>
        /// Lists fields that have a converter, including ones created merely by reading the
        /// indexer.
        /// </summary>
        public IEnumerable<string> DefinedMappingTargets
        {
            get
            {
                return m_fieldRules.Keys;
            }
        }

        public string ExternalTableName { get; private set; }

        public FieldDataConverter this[string fogFieldName]
        {
            get
            {
                FieldDataConverter convertingRule;
                if (m_fieldRules.TryGetValue(fogFieldName, out convertingRule) == false)
                {
                    // Creates an empty converter on first access, so reading an unknown name adds
                    // an entry to DefinedMappingTargets. Resolves the element through FogElement,
                    // which retries the lookup if it was not resolved.
                    m_fieldRules[fogFieldName] = convertingRule = new FieldDataConverter(FogElement.Fields[fogFieldName]);
                }
                return convertingRule;
            }
            set
            {
                m_fieldRules[fogFieldName] = value;
            }
        }

        /// <summary>
        /// Copies attribute values and geometry from an external row into a buffer.
        /// </summary>
        /// <param name="extFeature"></param>
        /// <param name="fogFBuffer">Buffer should be not associated with table</param>
        /// <param name="fieldMapping"></param>
        /// <param name="options"></param>
        public void CopyFeatureValues(IRow extFeature, IRowBuffer fogFBuffer,
                                      IFogFieldMapping fieldMapping, IFogImportOptions options)
        {
            // Identical schemas take a bulk copy path without any per-field conversion or geometry
            // handling: the shape (which the field map leaves out) is taken as it is.
            if (options.IsEqualTables)
            {
                var copier = new RowValueCopier();
                copier.InitializeMappingFromExisting(fieldMapping);
                copier.CopyValues(extFeature, fogFBuffer);
                if (extFeature is IFeature extShaped && fogFBuffer is IFeatureBuffer fogShaped) fogShaped.Shape = extShaped.ShapeCopy;
                return;
            }

            // Source and target are read by the indices in the field mapping, so the mapping must
            // be built against these same two field sets.
            IFields extFields = extFeature.Fields;
            IFields fogFFields = fogFBuffer.Fields;

            // Копирование атрибутов
            foreach (var fogTargetFieldIdx in fieldMapping.MappedTargetIndices)
            {
                // Only targets the mapping marks as mapped are written; all other buffer fields
                // keep their current values.
                IField fieldFBuffer = fogFFields.Field[fogTargetFieldIdx];

                int extSourceFieldIndex = fieldMapping.GetSourceIndex(fogTargetFieldIdx);
                IField extSourceField = extFields.Field[extSourceFieldIndex];

                object extFeatureValue = GdbUtils.GetRowValue(extFeature, extSourceFieldIndex);

                // Конвертация значений атрибутов
                extFeatureValue = this[FogElement.Fields[fogTargetFieldIdx].InternalName]
                    .ConvertFieldValue(extFeatureValue, extSourceField, fieldFBuffer, options.ConvertValues);

                // A converted result that is empty or whitespace is written as null.
                string extFeatureAsString = extFeatureValue as string;
                if(extFeatureAsString != null && string.IsNullOrWhiteSpace(extFeatureAsString))
                {
                    extFeatureValue = null;
                }

                GdbUtils.SetRowValue(fogFBuffer, fogTargetFieldIdx, extFeatureValue);
            }

            // обработка геометрий
            var extOFeature = extFeature as IFeature;
            var fogFBOFeature = fogFBuffer as IFeatureBuffer;
            if (extOFeature != null && fogFBOFeature != null)
            {
                IGeometry extGeometry = extOFeature.ShapeCopy;

                if (extGeometry != null)
                {
                    // Multipoint geometries skip spatial reference assignment, projection and
                    // clipping, but still get the shape type and Z/M handling below.
                    if (extGeometry.GeometryType != esriGeometryType.esriGeometryMultipoint)
                    {
                        // A geometry without a spatial reference takes the one from the import
                        // options, otherwise the structure's calculation reference, so projection
                        // has a source system.
                        if (extGeometry.SpatialReference == null && options.OriginalSpatialReference != null)
                        {
                            extGeometry.SpatialReference = options.OriginalSpatialReference;
                        }
                        else if (extGeometry.SpatialReference == null)
                        {
                            extGeometry.SpatialReference = Structure.CalculationSpatialReference;
                        }

                        GeometryUtils.Project(extGeometry, FogElement.ESRISpatialReference);

                        // Clipping keeps the projected geometry inside the target reference's
                        // domain before it is stored.
                        var topoOp = extGeometry as ITopologicalOperator2;
                        if (topoOp != null)
                        {
                            topoOp.ClipToDomain();
                        }
                    }

                    // Shape types are compared at the class level, so a matching pair keeps the
                    // geometry whatever it contains.
                    if (FogElement.ESRIFeatureClass.ShapeType
                         != ((IFeatureClass)extFeature.Table).ShapeType) // if shape type mismatch
                    {
                        // convert polyline into point by its start point
                        if (extGeometry.GeometryType == esriGeometryType.esriGeometryPolyline &&
                            FogElement.ESRIFeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                        {
                            var polyline = extGeometry as IPolyline;
                            // A polyline going into a point class keeps only its start point.
                            extGeometry = polyline.FromPoint;
                        }
                        else // ignore geometry
                        {
                            // Any other mismatch stores an empty geometry of the target shape
                            // type, so the row is still imported without a shape.
                            extGeometry = GeometryUtils.CreateEmptyGeometry(FogElement.ESRIFeatureClass.ShapeType);
                        }
                    }

                    // Runs after the shape type change, so a substituted point or empty geometry
                    // is also stripped of unsupported Z or M.
                    ConvertGeometryDimensionIfRequired(extGeometry, options);

                    // Snapping fits coordinates to the precision of the geometry's spatial
                    // reference.
                    extGeometry.SnapToSpatialReference();
                }

                // A null source shape is written as null.
                fogFBOFeature.Shape = extGeometry;
            }
        }

        /// <summary>
        /// Turns off Z or M awareness only when the output lacks support; geometries already
        /// without them are left as they are.
        /// </summary>
        public static void ConvertGeometryDimensionIfRequired(IGeometry geometry, IFogImportOptions options)
        {
            if (((IZAware)geometry).ZAware && options.OutputSupportsZ == false)
            {
                ((IZAware)geometry).DropZs();
                ((IZAware)geometry).ZAware = false;
            }
            if (((IMAware)geometry).MAware && options.OutputSupportsM == false)
            {
                ((IMAware)geometry).DropMs();
                ((IMAware)geometry).MAware = false;
            }
        }

        /// <summary>
        /// Returns the existing converter when one is present; otherwise creates and stores one for
        /// the named target field.
        /// </summary>
        public FieldDataConverter Add(string fogFieldName)
        {
            FieldDataConverter convertingRule;
            if (m_fieldRules.TryGetValue(fogFieldName, out convertingRule) == false)
            {
                m_fieldRules[fogFieldName] = convertingRule = new FieldDataConverter(FogElement.Fields[fogFieldName]);
            }
            return convertingRule;
        }

        /// <summary>
        /// Keeps an existing converter and ignores the one passed in, returning whichever is
        /// stored.
        /// </summary>
        public FieldDataConverter Add(string fogFieldName, FieldDataConverter fieldConverter)
        {
            FieldDataConverter convertingRule;
            if (m_fieldRules.TryGetValue(fogFieldName, out convertingRule) == false)
            {
                m_fieldRules[fogFieldName] = convertingRule = fieldConverter;
            }
            return convertingRule;
        }

        /// <summary>
        /// The source field names go to the new converter only; an existing converter is returned
        /// unchanged.
        /// </summary>
        public FieldDataConverter Add(string fogFieldName, params string[] extFieldNames)
        {
            FieldDataConverter convertingRule;
            if (m_fieldRules.TryGetValue(fogFieldName, out convertingRule) == false)
            {
                m_fieldRules[fogFieldName] = convertingRule
                    = new FieldDataConverter(FogElement.Fields[fogFieldName], extFieldNames);
            }
            return convertingRule;
        }
    }
}
