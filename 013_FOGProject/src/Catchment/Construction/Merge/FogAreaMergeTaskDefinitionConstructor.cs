using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ExportImport.Core;
using FOG.Project.Objects.Row;

namespace FOG.Project.Catchment.Construction.Merge
{
    /// <summary>
    /// Builds a merge definition step by step: the names of the areas first, then, once the area to
    /// keep is chosen, their shapes and the parameters of the kept area.
    /// </summary>
    public class FogAreaMergeTaskDefinitionConstructor : IDisposable
    {
        public FogAreaMergeTaskDefinition Definition { get; private set; }

        public void InitializeConstruction()
        {
            Definition = new FogAreaMergeTaskDefinition();
        }

        /// <summary>
        /// Adds the area of the row as a component of the merge.
        /// </summary>
        public void AddNameFromRow(IFogRunoffSourceAreaType areaType, IRow row)
        {
            IFogElement element = areaType.Element;
            object idValue = GdbUtils.GetRowValue(row, element.Fields.IDField.ESRIIndex);
            string id = CommonUtils.IsNull(idValue) ? string.Empty : idValue.ToString();
            IFOGObjectName name = element.FogObjectGroup.CreateObjectName(id, row.OID);
            Definition.Components.Add(new FogAreaMergeComponentItem(areaType, name));
        }

        /// <summary>
        /// Unites the feature's shape with the shapes collected so far and lets the subclass take
        /// the parameters it needs. With requiresRowInfo the component also keeps all attributes of
        /// its row.
        /// </summary>
        public void AppendShapeAndParametersFromFeature(IFogRunoffSourceAreaType areaType, IFeature feature, bool requiresRowInfo)
        {
            IGeometry shape = feature.ShapeCopy;
            if (shape != null && !shape.IsEmpty)
            {
                Definition.CommonGeometry = Definition.CommonGeometry == null
                    ? shape
                    : GeometryUtils.GetUnion(Definition.CommonGeometry, shape);
            }

            if (requiresRowInfo)
            {
                FogAreaMergeComponentItem component = Definition.Components.GetItemByOid(areaType, feature.OID);
                if (component != null && !ReferenceEquals(component, Definition.ComponentToKeep))
                {
                    component.Parameters = CollectAllAttributesAsAreaParameters(areaType, feature);
                }
            }

            AppendParametersFromFeature(areaType, feature);
        }

        /// <summary>
        /// Closes the construction: the united shape is simplified so that it can be stored.
        /// </summary>
        public void CompleteConstruction()
        {
            if (Definition.CommonGeometry is ITopologicalOperator2 topologicalOperator)
            {
                topologicalOperator.IsKnownSimple_2 = false;
                topologicalOperator.Simplify();
            }
        }

        /// <summary>
        /// The kept area gives the merged area all of its attributes; other features add nothing.
        /// </summary>
        protected virtual void AppendParametersFromFeature(IFogRunoffSourceAreaType areaType, IFeature feature)
        {
            if (ReferenceEquals(areaType, Definition.TargetAreaType) && feature.OID == Definition.ComponentToKeep.Name.OID)
            {
                Definition.ComponentToKeep.Parameters = CollectAllAttributesAsAreaParameters(areaType, feature);
            }
        }

        /// <summary>
        /// Copies every attribute of the row, except its object id and shape, into construction
        /// parameters for a new area of the same type.
        /// </summary>
        protected IFogAreaConstructionParameters CollectAllAttributesAsAreaParameters(IFogRunoffSourceAreaType areaType, IRowBuffer feature)
        {
            IFogElement element = areaType.Element;
            object idValue = GdbUtils.GetRowValue(feature, element.Fields.IDField.ESRIIndex);
            var customValues = new FogPartialRowBuffer(new StringUniqueRowId
            {
                Id = CommonUtils.IsNull(idValue) ? string.Empty : idValue.ToString()
            });

            IFields fields = feature.Fields;
            for (int i = 0; i < fields.FieldCount; i++)
            {
                esriFieldType fieldType = fields.Field[i].Type;
                if (fieldType == esriFieldType.esriFieldTypeOID || fieldType == esriFieldType.esriFieldTypeGeometry)
                {
                    continue;
                }
                customValues[i] = fieldType == esriFieldType.esriFieldTypeBlob
                    ? GdbUtils.GetRowBlobValue(feature, i)
                    : GdbUtils.GetRowValue(feature, i);
            }

            return new FogAreaConstructionParameters { CustomValues = customValues };
        }

        public virtual void Dispose()
        {
        }
    }
}
