// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ILegendGroup).
namespace ESRI.ArcGIS.Carto
{
    public interface ILegendGroup
    {
        string Heading { get; set; }
        bool Visible { get; set; }
        bool Editable { get; set; }
        int ClassCount { get; }
        ILegendClass get_Class(int Index);
        void AddClass(ILegendClass LegendClass);
        void InsertClass(int Index, ILegendClass LegendClass);
        void RemoveClass(int Index);
        void ClearClasses();
    }
}
