// Stands in for the ArcObjects libraries ESRI.ArcGIS.Display and ESRI.ArcGIS.ArcMapUI (IColorRamp.Color[index], IMxDocument.CurrentContentsView).
using ESRI.ArcGIS.esriSystem;

/// <summary>
/// Members of host interfaces that other implementers (the program's own classes, the host's
/// stand-in) do not carry themselves: the indexed Color[i] of a colour ramp, read through its
/// get_Color, and the contents view of a map document. In no namespace, so that every file sees
/// them.
/// </summary>
public static class EsriExtensionMembers
{
    extension(ESRI.ArcGIS.Display.IColorRamp ramp)
    {
        public IndexedProperty<int, ESRI.ArcGIS.Display.IColor> Color => new IndexedProperty<int, ESRI.ArcGIS.Display.IColor>(ramp.get_Color);
    }

    extension(ESRI.ArcGIS.ArcMapUI.IMxDocument document)
    {
        /// <summary>The table of contents' current view; null where the document keeps none.</summary>
        public ESRI.ArcGIS.ArcMapUI.IContentsView CurrentContentsView => (document as ESRI.ArcGIS.ArcMapUI.MxDocumentClass)?.CurrentContentsView;
    }
}
