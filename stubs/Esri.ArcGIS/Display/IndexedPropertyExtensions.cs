// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IndexedPropertyExtensions).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Display
{
    /// <summary>
    /// The indexed properties (Color[i] and the like) of interfaces the program itself implements,
    /// read through their get_ methods.
    /// </summary>
    public static class IndexedPropertyExtensions
    {
        extension(IColorRamp ramp)
        {
            public IndexedProperty<int, IColor> Color => new IndexedProperty<int, IColor>(ramp.get_Color);
        }
    }
}
