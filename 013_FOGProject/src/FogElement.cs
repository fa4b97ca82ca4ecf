/*
 * Wraps one described geodatabase table or feature class. The constructor copies names and flags
 * from an ElementDescription, opens the table, builds the field list and looks up the shape field
 * index once. Most other members compute their answers on each call from the opened table, the
 * owning structure or the map. Layer lookup, selection counts and refreshes all go through
 * FindFeatureLayer and do nothing, or give zero, when no matching layer is in the map. Row
 * accessors go through Fields to map internal field names to table columns. Destroy releases the
 * table and clears its references, so afterwards any member that reads Structure throws.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.SystemUI;
using FOG.Project.Structure;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Carto;

namespace FOG.Project
{
    /// <summary>
    /// The debugger steps over these members, and the debugger display shows DBName followed by the
    /// spatial reference name for a feature class, or "Table" otherwise.
    /// </summary>
    [DebuggerStepThrough]
    [DebuggerDisplay("Name: {DBName} | {IsFeatureClass ? ESRISpatialReference.Name : \"Table\"}")]
    internal sealed class FogElement :
        IFogElement
    {
        #region Members

        /// <summary>
        /// Built from the structure's application; it supplies the default map that layer lookups
        /// and refreshes use, and Destroy sets it to null.
        /// </summary>
        private ApplicationContext m_appContext;
        /// <summary>
        /// Holds the description's own prefix; while it is null, Prefix falls back to the project
        /// metadata prefix.
        /// </summary>
        private string m_prefix;
        /// <summary>
        /// Stays -1 when there are no field descriptions, no shape field name or no opened table,
        /// or when FindField does not find the name; EsriGeometryDefinition then returns null.
        /// </summary>
        private readonly int m_shapeFieldIndex = -1;
        private readonly ElementDescription m_elementDescription;

        #endregion

        #region Constructor & destructor
        public FogElement(
            ElementDescription elementDescription,
            IFogStructure structure)
        {
            Structure = structure;
            m_appContext = new ApplicationContext(structure.Application);
            m_elementDescription = elementDescription;

            FOGName = m_elementDescription.InternalName;
            DBName = m_elementDescription.DatabaseName;
            m_prefix = m_elementDescription.Prefix;
            LayerName = m_elementDescription.LayerName;
            IsAllowGroupEditing = m_elementDescription.IsAllowGroupEditing;
            ClassType = m_elementDescription.ClassType;
            GeometryType = m_elementDescription.GeometryType;
            IsSiteLayerEmbedded = m_elementDescription.IsSiteLayerEmbedded;

            // With no field descriptions, Fields stays null and no shape field name is read
            // below.
            if (m_elementDescription.Fields != null)
            {
                // Must run after the property copies above, because it reads ClassType,
                // IsSiteLayerEmbedded and DBName.
                InitializeAndValidateElementTable(structure);

                // Build up Fields list
                Fields = new FOGFields(this, m_elementDescription.Fields);
            }

            string shapeField = Fields != null ? Fields.ShapeFieldName : null;

            // ESRITable can still be null here for a runoff element whose site table was allowed
            // to be missing, so the index lookup is skipped in that case.
            if (!string.IsNullOrEmpty(shapeField) && ESRITable != null)
                m_shapeFieldIndex = ESRITable.FindField(shapeField);
        }

        /// <summary>
        /// Picks the workspace, opens the element's table and enforces that it exists. The site
        /// geodatabase is tried only for runoff elements whose site layer is not embedded. Any null
        /// workspace falls back to the structure's workspace.
        /// </summary>
        private void InitializeAndValidateElementTable(IFogStructure structure)
        {
            // ClassType is tested as a bit flag, so this is true whenever the RunoffExtension bit
            // is set, whatever other bits are present.
            bool isRunoffElement = (ClassType & ObjectClassType.RunoffExtension) == ObjectClassType.RunoffExtension;

            IWorkspace workspace = null;
            if (isRunoffElement && !IsSiteLayerEmbedded)
            {
                IFogProject project = structure.Project;

                // The site geodatabase is looked for at
                // SitePath/DefaultUrbanFolderName/GDBSiteFolderName.
                string sitePath = Path.Combine(project.Metadata.SitePath, project.ConfigurationManager.DefaultUrbanFolderName);
                string siteDatabasePath = Path.Combine(sitePath, project.ConfigurationManager.GDBSiteFolderName);
                if(!Directory.Exists(siteDatabasePath))
                {
                   // The alternate folder is used without checking that it exists; if it cannot be
                   // opened, the check below switches to the structure workspace.
                   siteDatabasePath = Path.Combine(sitePath, project.ConfigurationManager.GDBSiteAlternatingFolderName); 
                }

                workspace = GdbUtils.TryOpenWorkspaceFromFile(siteDatabasePath, WorkspaceType.Geodatabase);
            }

            if (workspace == null)
                workspace = structure.Workspace;

            // The feature class is tried first, so ESRITable implements IFeatureClass whenever
            // possible, which IsFeatureClass and ESRIFeatureClass depend on. A plain table is
            // tried only when no feature class opens.
            if ((ESRITable = GdbUtils.OpenFeatureClassFromWorkspace(workspace, DBName) as ITable) == null)
                ESRITable = GdbUtils.OpenTableFromWorkspace(workspace, DBName);

            // A missing table is tolerated only for a non-embedded runoff element, and only after
            // both the site and the structure workspaces have been tried.
            if(ESRITable == null)
            {
                // Site layer in urban runoff element allowed be absent
                if (!isRunoffElement || IsSiteLayerEmbedded)
                    throw new FogDataInconsistencyException(
                        string.Format(
                            "Can't open the table/feature class for the name '{0}'.",
                            DBName));
            }
        }

        /// <summary>
        /// Releases all resources held by the element.
        /// </summary>
        public void Destroy()
        {
            // The COM reference is released before the property is cleared, so every member that
            // reads ESRITable sees null afterwards.
            CommonUtils.ReleaseComObject(ESRITable);
            ESRITable = null;

            Structure = null;
            m_appContext = null;
            Fields = null;
        }

        #endregion

        #region Implementation of IElement

        #region -<Global>---------------------------------------------------------

        public IBelnoTra Extension
        {
            get { return Structure.Extension; }
        }

        public bool IsSiteLayerEmbedded { get; set; }

        public IFogProject Project
        {
            get { return Structure.Project; }
        }

        public IApplication Application
        {
            get { return Structure.Application; }
        }

        public IFogStructure Structure { get; private set; }

        /// <summary>
        /// Null when no table is open or the table does not implement IDataset.
        /// </summary>
        public IWorkspace Workspace
        {
            get
            {
                IDataset dataSet = ESRITable as IDataset;
                return dataSet == null ? null : dataSet.Workspace;
            }
        }

        public string FOGName { get; private set; }

        public string DBName { get; private set; }

        public string LayerName { get; private set; }

        public string Prefix
        {
            // Reads the project metadata on each call while the element's own prefix is null.
            get { return m_prefix ?? Structure.Project.Metadata.Prefix; }
            private set { m_prefix = value; }
        }

        public ObjectClassType ClassType { get; private set; }

        public GeometryType GeometryType { get; private set; }
        #endregion
        #region -<GroupEditing>---------------------------------------------------

        public bool IsAllowGroupEditing { get; private set; }

        #endregion
        #region -<Global>---------------------------------------------------------

        public ITable ESRITable { get; private set; }

        public int RowCount
        {
            get { return GdbUtils.GetRowCount(ESRITable); }
        }

        public IFogFields Fields { get; private set; }

        #endregion
        #region -<Feature class>--------------------------------------------------

        /// <summary>
        /// False when no table was opened.
        /// </summary>
        public bool IsFeatureClass
        {
            get { return ESRITable is IFeatureClass; }
        }

        public IFeatureClass ESRIFeatureClass
        {
            get { return ESRITable as IFeatureClass; }
        }

        public int FeatureCount
        {
            get { return GdbUtils.GetFeatureCount(ESRIFeatureClass); }
        }

        public bool IsEmpty
        {
            get { return GdbUtils.IsEmpty(ESRITable); }
        }

        public ISpatialReference ESRISpatialReference
        {
            get { return GdbUtils.GetSpatialReference(ESRIFeatureClass); }
        }

        /// <summary>
        /// Searches the map again on every access; returns null for plain tables and for elements
        /// that are not feature layers.
        /// </summary>
        public IFeatureLayer ESRIFeatureLayer
        {
            get
            {
                return IsFeatureClass && IsFeatureLayer ? FindFeatureLayer() : null;
            }
        }

        /// <summary>
        /// Keeps the valid layers of the default map whose feature class matches this element's. It
        /// returns the first of them whose name equals LayerName exactly (case-sensitive),
        /// otherwise the first match, and null when nothing matches. For example, for layers "Pipes
        /// copy" and "Pipes" on the same class with LayerName "Pipes", the second one is returned.
        /// </summary>
        private IFeatureLayer FindFeatureLayer()
        {
            var possibleMatches = m_appContext.DefaultMapContext.GetLayers(ArcMapLayerType.Feature)
                    .OfType<IFeatureLayer>()
                    .Where(layer => layer.Valid && layer.FeatureClass != null)
                    .Where(layer => GdbUtils.Equals(ESRIFeatureClass, layer.FeatureClass));

            using (var e = possibleMatches.GetEnumerator())
            {
                if (e.MoveNext())
                {
                    // The first match is remembered as the fallback before the loop moves the
                    // enumerator on.
                    IFeatureLayer bestMatch = e.Current;

                    do
                    {
                        if (string.Equals(e.Current.Name, LayerName))
                        {
                            return e.Current;
                        }
                    }
                    while (e.MoveNext());

                    return bestMatch;
                }
            }

            return null;
        }

        #endregion

        #region -<Feature layer>--------------------------------------------------

        /// <summary>
        /// True only when the element has a layer name and a geometry type other than None.
        /// </summary>
        public bool IsFeatureLayer
        {
            get
            {
                return !string.IsNullOrEmpty(LayerName) &&
                       GeometryType != GeometryType.None;
            }
        }

        public bool IsExistSelection
        {
            get
            {
                return SelectedFeatureCount > 0;
            }
        }

        /// <summary>
        /// Zero when no matching layer is in the map.
        /// </summary>
        public int SelectedFeatureCount
        {
            get
            {
                IFeatureLayer featureLayer = ESRIFeatureLayer;
                return featureLayer == null
                           ? 0
                           : CartoUtils.GetSelectedFeatureCount(featureLayer);
            }
        }

        #endregion

        #region -<Using>----------------------------------------------------------

        /// <summary>
        /// All three Refresh overloads do nothing when no matching layer is found.
        /// </summary>
        public void Refresh()
        {
            IFeatureLayer featureLayer = ESRIFeatureLayer;
            if (featureLayer != null)
                m_appContext.DefaultMapContext.Refresh(featureLayer);
        }

        public void Refresh(bool withSelection)
        {
            IFeatureLayer featureLayer = ESRIFeatureLayer;
            if (featureLayer != null)
                m_appContext.DefaultMapContext.Refresh(featureLayer, withSelection);
        }

        public void Refresh(esriViewDrawPhase type)
        {
            IFeatureLayer featureLayer = ESRIFeatureLayer;
            if (featureLayer != null)
                m_appContext.DefaultMapContext.Refresh(featureLayer, type);
        }

        public void RefreshTOC()
        {
            m_appContext.DefaultMapContext.RefreshTocSelectionView(null);
        }

        /// <summary>
        /// Checks the internal name against Fields before delegating and throws ArgumentException
        /// for an unknown name; GetRowValue does no such check.
        /// </summary>
        public void SetRowValue(IRowBuffer rowBuffer, string internalFieldName, object value)
        {
            int esriIndex = Fields.FindESRIIndex(internalFieldName);
            if (esriIndex < 0)
                throw new System.ArgumentException(
                    string.Format(
                        "Field with name {0} is not a member of the class",
                        internalFieldName),
                    "internalFieldName");

            GdbUtils.SetRowValue(rowBuffer, this, internalFieldName, value);
        }

        public object GetRowValue(IRowBuffer rowBuffer, string internalFieldName)
        {
            return GdbUtils.GetRowValue(rowBuffer, this, internalFieldName);
        }

        /// <summary>
        /// Reads the raw value through GetRowValue and converts it to T? with FogValuesConverter.
        /// </summary>
        public T? GetNullableRowValue<T>(IRowBuffer rowBuffer, string internalFieldName)
            where T : struct
        {
            object value = GetRowValue(rowBuffer, internalFieldName);
            return FogValuesConverter.ToNullableType<T>(value);
        }

        public T GetRowValue<T>(IRowBuffer rowBuffer, string internalFieldName)
            where T : class
        {
            object value = GetRowValue(rowBuffer, internalFieldName);
            // The typed null fixes T for the converter call.
            return FogValuesConverter.ToType(value, (T)null);

        }

        #endregion

        #region -<Group relation>-------------------------------------------------

        /// <summary>
        /// Looks the group up by FOGName on each access; nothing is cached.
        /// </summary>
        public IFogObjectGroup FOGObjectGroup
        {
            get { return Structure.ObjectGroupFactory.GetGroup(FOGName); }
        }

        #endregion

        #region -<Site layer specific>--------------------------------------------

        /// <summary>
        /// Queries the runoff dataset on each call through SiteLayer.
        /// </summary>
        public bool IsSiteLayer
        {
            get { return SiteLayer != null; }
        }

        public IFogSiteLayer SiteLayer
        {
            get { return Structure.RunoffDataset.GetLayer(FOGName); }
        }

        public SiteLayerType SiteLayerType
        {
            get
            {
                IFogSiteLayer layer = SiteLayer;
                // An element that is not a site layer reports Mixed.
                return layer == null ? SiteLayerType.Mixed : layer.LayerType;
            }
        }

        #endregion

        #region -<Rows>-----------------------------------------------------------

        public IFogRow CreateRow(int oid)
        {
            return new FogRow(this, oid);
        }

        public IFogRow CreateNewRow()
        {
            return new FogRow(this);
        }

        /// <summary>
        /// Fills the new row from a fresh row buffer of the table, so it starts with whatever
        /// values the buffer is created with.
        /// </summary>
        public IFogRow CreateNewRowInitializedWithDefaults()
        {
            IFogRow result = CreateNewRow();

            IRowBuffer rowBuffer = GdbUtils.CreateRowBuffer(ESRITable);
            result.FromRowBuffer(rowBuffer);

            return result;
        }

        public bool UsesOidAsId
        {
            // Compares the ID field's ESRI name with the OID field name using case-sensitive
            // ordinal equality.
            get { return Fields.IDField.ESRIName == Fields.OIDFieldName; }
        }

        public IGeometryDef EsriGeometryDefinition
        {
            get
            {
                if (m_shapeFieldIndex < 0)
                    return null;

                return ESRITable.Fields.Field[m_shapeFieldIndex].GeometryDef;
            }
        }

        #endregion

        #endregion
    }
}
