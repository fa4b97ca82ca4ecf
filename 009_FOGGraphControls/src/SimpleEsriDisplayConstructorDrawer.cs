/*
 * Turns each shape drawn through the base drawer into an ArcGIS graphic element and adds it to
 * GraphicsContainer instead of rendering it. GraphicsContainer and GraphicConstructionSettings
 * must be set before the first draw. When grouping is enabled, the elements collect in one group
 * element, which is added to the container only on Dispose.
 */
#region

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using FOG.Common;

using FOG.Interfaces;

#endregion

namespace FOG.GraphControls
{
    public sealed class SimpleEsriDisplayConstructorDrawer : BaseEsriDisplayDrawer, ISimpleDrawer
    {
        public SimpleEsriDisplayConstructorDrawer(IDisplay display, IEnvelope extent)
            : base(display, extent)
        {
        }

        public IGraphicsContainer GraphicsContainer { get; set; }

        public IConvertToGraphicsSettings GraphicConstructionSettings { get; set; }

        private IGroupElement GroupElement { get; set; }

        #region SimpleDrawer Members

        /// <summary>
        /// The base class clips the polyline first, and a polyline left empty by clipping produces
        /// no element.
        /// </summary>
        protected override void DrawPolyline(IPolyline polyline, ILineSymbol lineSymbol)
        {
            ClipIfRequired(polyline);
            if (polyline.IsEmpty)
                return;
            IElement element = GraphicalUtils.CreateLineElement(polyline, lineSymbol);
            AddElement(element);
        }

        protected override void DrawPolygon(IPolygon polygon, IFillSymbol fillSymbol)
        {
            ClipIfRequired(polygon);
            if (polygon.IsEmpty)
                return;
            IElement element = GraphicalUtils.CreatePolygonElement(polygon, fillSymbol);
            AddElement(element);
        }

        /// <summary>
        /// Text and markers are not clipped; they are skipped when their location falls outside the
        /// clipping extent.
        /// </summary>
        protected override void DrawText(IPoint location, ITextSymbol textSymbol, string text)
        {
            if (!FitsClippingExtent(location))
                return;
            IElement element = GraphicalUtils.CreateTextElement(location, textSymbol, text);
            AddElement(element);
        }

        protected override void DrawPoint(IPoint point, IMarkerSymbol markerSymbol)
        {
            if (!FitsClippingExtent(point))
                return;
            IElement element = GraphicalUtils.CreateMarkerElement(point, markerSymbol);
            AddElement(element);
        }

        #endregion

        /// <summary>
        /// The group is created on the first element when grouping is enabled. Once it exists,
        /// every later element goes into it rather than into the container.
        /// </summary>
        private void AddElement(IElement element)
        {
            if (element == null)
                return;

            if (GraphicConstructionSettings.GroupGraphicsElements && GroupElement == null)
            {
                GroupElement = new GroupElementClass();
            }

            if (GroupElement != null)
            {
                GroupElement.AddElement(element);
            }
            else
            {
                GraphicsContainer.AddElement(element, 0);
            }
        }

        /// <summary>
        /// Adds the collected group to the container before base disposal; when there is no
        /// container, the group is not added anywhere.
        /// </summary>
        public override void Dispose()
        {            
            if (GraphicsContainer != null && GroupElement != null)
            {
                GraphicsContainer.AddElement((IElement) GroupElement, 0);
            }
            base.Dispose();
        }
    }
}
