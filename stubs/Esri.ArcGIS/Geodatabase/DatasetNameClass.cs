// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (DatasetNameClass).
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>The name of a table or feature class; Open returns the dataset.</summary>
    public class DatasetNameClass : IDatasetName, IFeatureClassName, IName
    {
        private readonly MemoryTable m_table;

        internal DatasetNameClass(MemoryTable table)
        {
            m_table = table;
            Name = table.Name;
            WorkspaceName = new WorkspaceNameClass { PathName = table.MemoryWorkspace.PathName, Workspace = table.MemoryWorkspace };
            if (table is MemoryFeatureClass fc)
            {
                ShapeType = fc.ShapeType;
                ShapeFieldName = fc.ShapeFieldName;
                FeatureType = fc.FeatureType;
            }
        }

        public string Name { get; set; }
        public esriDatasetType Type => m_table.Type;
        public string Category => m_table.Category;
        public IWorkspaceName WorkspaceName { get; set; }
        public IEnumDatasetName SubsetNames => new EnumDatasetNameClass(new System.Collections.Generic.List<IDatasetName>());
        public IDatasetName FeatureDatasetName { get; set; }
        public esriFeatureType FeatureType { get; set; }
        public esriGeometryType ShapeType { get; set; }
        public string ShapeFieldName { get; set; }
        public string NameString { get; set; }

        public object Open()
        {
            // If no dataset of this name is in the workspace, this falls back to the table the
            // name was made from, where ArcObjects fails to open a missing dataset.
            return m_table.MemoryWorkspace.FindTable(Name) ?? (object)m_table;
        }
    }
}
