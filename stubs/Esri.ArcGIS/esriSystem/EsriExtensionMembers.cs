// Stands in for the ArcObjects libraries ESRI.ArcGIS.Display, ESRI.ArcGIS.ArcMapUI and ESRI.ArcGIS.Geometry (IColorRamp.Color[index], IMxDocument.CurrentContentsView, the optional before/after of the Add methods).
using ESRI.ArcGIS.esriSystem;

/// <summary>
/// Members of host interfaces that other implementers (the program's own classes, the host's
/// stand-in) do not carry themselves: the indexed Color[i] of a colour ramp, read through its
/// get_Color, the contents view of a map document, and the Add methods of the geometry
/// collections called without their optional before/after. In no namespace, so that every file
/// sees them.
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

    public static void AddPoint(this ESRI.ArcGIS.Geometry.IPointCollection points, ESRI.ArcGIS.Geometry.IPoint inPoint)
    {
        object missing = System.Type.Missing;
        points.AddPoint(inPoint, ref missing, ref missing);
    }

    public static void AddGeometry(this ESRI.ArcGIS.Geometry.IGeometryCollection geometries, ESRI.ArcGIS.Geometry.IGeometry inGeometry)
    {
        object missing = System.Type.Missing;
        geometries.AddGeometry(inGeometry, ref missing, ref missing);
    }

    public static void AddSegment(this ESRI.ArcGIS.Geometry.ISegmentCollection segments, ESRI.ArcGIS.Geometry.ISegment inSegment)
    {
        object missing = System.Type.Missing;
        segments.AddSegment(inSegment, ref missing, ref missing);
    }
}
