// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (FeatureLayer).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// A layer showing a feature class: its renderer draws the features that pass the definition
    /// expression, and it keeps a selection of them.
    /// </summary>
    public class FeatureLayer : LayerBase, IGeoFeatureLayer, IFeatureLayer2, IFeatureLayerDefinition2, IFeatureSelection,
        IDisplayTable, IDisplayRelationshipClass, ILayerFields, ILegendInfo, IDataset, IDataLayer
    {
        private IFeatureClass m_featureClass;
        private ISelectionSet m_selection;
        private RelQueryFeatureClass m_join;

        public IFeatureClass FeatureClass
        {
            get => m_featureClass;
            set
            {
                m_featureClass = value;
                m_selection = null;
                if (value != null && string.IsNullOrEmpty(Name)) Name = ((IDataset)value).Name;
            }
        }

        public override bool Valid => m_featureClass != null;
        public bool Selectable { get; set; } = true;
        public string DataSourceType { get; set; } = "Feature Class";
        public string DisplayField { get; set; }
        public bool ScaleSymbols { get; set; }
        public esriGeometryType ShapeType => m_featureClass?.ShapeType ?? esriGeometryType.esriGeometryNull;

        public override IEnvelope AreaOfInterest => m_featureClass is IGeoDataset geo ? geo.Extent : new EnvelopeClass();

        #region IGeoFeatureLayer

        public IFeatureRenderer Renderer { get; set; } = new SimpleRendererClass();
        /// <summary>The feature class joined with the table of the layer's join, while it has one.</summary>
        public IFeatureClass DisplayFeatureClass => m_join ?? m_featureClass;
        public IAnnotateLayerPropertiesCollection AnnotationProperties { get; set; } = new AnnotateLayerPropertiesCollectionClass();
        public bool DisplayAnnotation { get; set; }

        #endregion

        #region IFeatureLayerDefinition

        public string DefinitionExpression { get; set; } = string.Empty;
        public IRelationshipClass RelationshipClass { get; set; }

        public ISelectionSet DefinitionSelectionSet => null;

        /// <summary>
        /// joinTableNames is ignored in this stub, although ArcObjects joins the named tables into
        /// the new layer.
        /// </summary>
        public IFeatureLayer CreateSelectionLayer(string LayerName, bool useCurrentSelection, string joinTableNames, string Expression)
        {
            var layer = new FeatureLayerClass { Name = LayerName, FeatureClass = m_featureClass, Renderer = Renderer };
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(DefinitionExpression)) parts.Add("(" + DefinitionExpression + ")");
            if (!string.IsNullOrEmpty(Expression)) parts.Add("(" + Expression + ")");
            if (useCurrentSelection && m_selection != null)
            {
                var ids = new List<int>();
                var e = m_selection.IDs;
                for (int id = e.Next(); id != -1; id = e.Next()) ids.Add(id);
                parts.Add(m_featureClass.OIDFieldName + " IN (" + (ids.Count == 0 ? "-1" : string.Join(",", ids)) + ")");
            }
            layer.DefinitionExpression = string.Join(" AND ", parts);
            return layer;
        }

        /// <summary>The filter combined with the definition expression.</summary>
        internal IQueryFilter Restrict(IQueryFilter filter)
        {
            if (string.IsNullOrEmpty(DefinitionExpression)) return filter;
            IQueryFilter restricted;
            if (filter is ISpatialFilter spatial)
            {
                restricted = new SpatialFilterClass { Geometry = spatial.Geometry, GeometryField = spatial.GeometryField, SpatialRel = spatial.SpatialRel, SpatialRelDescription = spatial.SpatialRelDescription };
            }
            else
            {
                restricted = new QueryFilterClass();
            }
            restricted.SubFields = filter?.SubFields ?? "*";
            restricted.WhereClause = string.IsNullOrWhiteSpace(filter?.WhereClause)
                ? DefinitionExpression
                : "(" + DefinitionExpression + ") AND (" + filter.WhereClause + ")";
            return restricted;
        }

        #endregion

        public IFeatureCursor Search(IQueryFilter queryFilter, bool recycling)
        {
            return m_featureClass.Search(Restrict(queryFilter), recycling);
        }

        #region IFeatureSelection

        public ISelectionSet SelectionSet
        {
            get
            {
                if (m_selection == null && m_featureClass != null)
                    m_selection = m_featureClass.Select(null, esriSelectionType.esriSelectionTypeIDSet, esriSelectionOption.esriSelectionOptionEmpty, null);
                return m_selection;
            }
            set => m_selection = value;
        }

        /// <summary>
        /// BufferDistance is kept but never used by SelectFeatures in this stub, whereas ArcObjects
        /// buffers the search geometry by it.
        /// </summary>
        public double BufferDistance { get; set; }
        public esriSelectionResultEnum CombinationMethod { get; set; }
        public IColor SelectionColor { get; set; } = new RgbColorClass { Red = 0, Green = 255, Blue = 255 };
        public ISymbol SelectionSymbol { get; set; }
        public bool SetSelectionSymbol { get; set; }

        /// <summary>Raised by SelectionChanged.</summary>
        public event EventHandler SelectionChangedEvent;

        public void Add(IFeature Feature)
        {
            SelectionSet.Add(Feature.OID);
        }

        public void Clear()
        {
            m_selection = null;
        }

        public void SelectFeatures(IQueryFilter Filter, esriSelectionResultEnum Method, bool justOne)
        {
            var found = m_featureClass.Select(Restrict(Filter), esriSelectionType.esriSelectionTypeIDSet,
                justOne ? esriSelectionOption.esriSelectionOptionOnlyOne : esriSelectionOption.esriSelectionOptionNormal, null);
            ISelectionSet result;
            switch (Method)
            {
                case esriSelectionResultEnum.esriSelectionResultAdd:
                    SelectionSet.Combine(found, esriSetOperation.esriSetUnion, out result);
                    break;
                case esriSelectionResultEnum.esriSelectionResultSubtract:
                    SelectionSet.Combine(found, esriSetOperation.esriSetDifference, out result);
                    break;
                case esriSelectionResultEnum.esriSelectionResultAnd:
                    SelectionSet.Combine(found, esriSetOperation.esriSetIntersection, out result);
                    break;
                case esriSelectionResultEnum.esriSelectionResultXOR:
                    SelectionSet.Combine(found, esriSetOperation.esriSetSymDifference, out result);
                    break;
                default:
                    result = found;
                    break;
            }
            m_selection = result;
        }

        public void SelectionChanged()
        {
            SelectionChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region IDisplayTable, IDisplayRelationshipClass, ILayerFields

        public ITable DisplayTable => (ITable)DisplayFeatureClass;
        public ISelectionSet DisplaySelectionSet => SelectionSet;

        public ICursor SearchDisplayTable(IQueryFilter pQueryFilter, bool recycling)
        {
            return ((ITable)m_featureClass).Search(Restrict(pQueryFilter), recycling);
        }

        public esriJoinType JoinType { get; private set; }

        public void DisplayRelationshipClass(IRelationshipClass relClass, esriJoinType JoinType)
        {
            RelationshipClass = relClass;
            this.JoinType = JoinType;
            m_join = relClass == null ? null : new RelQueryFeatureClass(m_featureClass, relClass, JoinType);
        }

        /// <summary>
        /// This stub counts only the feature class's own fields, so fields joined in through
        /// DisplayRelationshipClass are left out; ArcObjects lists the joined fields as well.
        /// </summary>
        public int FieldCount => m_featureClass?.Fields.FieldCount ?? 0;
        public IField get_Field(int Index) => m_featureClass.Fields.get_Field(Index);
        public int FindField(string FieldName) => m_featureClass?.FindField(FieldName) ?? -1;

        #endregion

        #region ILegendInfo

        public int LegendGroupCount => Renderer is ILegendInfo info ? info.LegendGroupCount : 0;
        public ILegendItem LegendItem => null;
        public bool SymbolsAreGraduated { get; set; }
        public ILegendGroup get_LegendGroup(int Index) => (Renderer as ILegendInfo)?.get_LegendGroup(Index);

        #endregion

        #region IDataset (of the layer's feature class)

        public string BrowseName { get => Name; set => Name = value; }
        public string Category => ((IDataset)m_featureClass).Category;
        public IName FullName => ((IDataset)m_featureClass).FullName;
        string IDataset.Name => ((IDataset)m_featureClass).Name;
        public IEnumDataset Subsets => ((IDataset)m_featureClass).Subsets;
        public esriDatasetType Type => esriDatasetType.esriDTFeatureClass;
        public IWorkspace Workspace => ((IDataset)m_featureClass).Workspace;
        public bool CanCopy() => false;
        public bool CanDelete() => false;
        public bool CanRename() => false;
        public IDataset Copy(string copyName, IWorkspace copyWorkspace) => ((IDataset)m_featureClass).Copy(copyName, copyWorkspace);
        public void Delete() => throw new NotSupportedException("A layer cannot delete its data.");
        public void Rename(string Name) => this.Name = Name;

        public IName DataSourceName
        {
            get => FullName;
            set => FeatureClass = (IFeatureClass)value.Open();
        }

        #endregion

        /// <summary>
        /// This stub draws only in the geography phase, so selected features and labels are never
        /// drawn. ArcMap draws the selection in the selection phase and draws labels when
        /// DisplayAnnotation is set.
        /// </summary>
        public override void Draw(esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel)
        {
            if (!Visible || !Valid || DrawPhase != esriDrawPhase.esriDPGeography || Renderer == null) return;
            IQueryFilter filter = new QueryFilterClass();
            Renderer.PrepareFilter(m_featureClass, filter);
            Renderer.Draw(DisplayFeatureClass.Search(Restrict(filter), false), DrawPhase, Display, TrackCancel);
        }
    }
}
