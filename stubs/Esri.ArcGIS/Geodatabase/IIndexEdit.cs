// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IIndexEdit).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IIndexEdit : IIndex
    {
        new string Name { get; set; }
        new IFields Fields { get; set; }
        new bool IsAscending { get; set; }
        new bool IsUnique { get; set; }
        string Name_2 { set; }
        IFields Fields_2 { set; }
        bool IsAscending_2 { set; }
        bool IsUnique_2 { set; }
    }
}
