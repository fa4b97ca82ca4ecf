// Stands in for the ArcObjects library ESRI.ArcGIS.Display (the Color[index] indexed property of IColorRamp).
using ESRI.ArcGIS.esriSystem;

/// <summary>
/// The indexed properties (Color[i] and the like) of interfaces the program itself implements,
/// read through their get_ methods; in no namespace, so that every file sees them.
/// </summary>
public static class EsriIndexedPropertyExtensions
{
    extension(ESRI.ArcGIS.Display.IColorRamp ramp)
    {
        public IndexedProperty<int, ESRI.ArcGIS.Display.IColor> Color => new IndexedProperty<int, ESRI.ArcGIS.Display.IColor>(ramp.get_Color);
    }
}
