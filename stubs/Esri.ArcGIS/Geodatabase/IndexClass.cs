// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IndexClass).
namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>An attribute index over one or more fields.</summary>
    public class IndexClass : IIndexEdit
    {
        public string Name { get; set; }
        public IFields Fields { get; set; } = new FieldsClass();
        public bool IsAscending { get; set; } = true;
        public bool IsUnique { get; set; }

        public string Name_2 { set => Name = value; }
        public IFields Fields_2 { set => Fields = value; }
        public bool IsAscending_2 { set => IsAscending = value; }
        public bool IsUnique_2 { set => IsUnique = value; }
    }
}
