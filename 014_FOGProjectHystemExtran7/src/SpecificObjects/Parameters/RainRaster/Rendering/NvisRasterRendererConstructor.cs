/*
 * Base for classes that build a raster renderer and attach it to a map layer.
 * AssignRendererToLayer sends the renderer to the renderer property that matches the layer's
 * interface and rejects any other kind of layer.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster.Rendering
{
    internal abstract class NvisRasterRendererConstructor
    {
        public abstract void AssignRasterRenderer(ILayer layer);

        protected void AssignRendererToLayer(ILayer layer, IRasterRenderer renderer)
        {
            // The checks run in order, so a layer that implements more than one of these
            // interfaces gets its renderer through the first match.
            if (layer is IRasterLayer)
            {
                ((IRasterLayer)layer).Renderer = renderer;
            }
            else if (layer is IRasterCatalogLayer)
            {
                ((IRasterCatalogLayer)layer).Renderer = renderer;
            }
            else if (layer is IGdbRasterCatalogLayer)
            {
                // This layer kind takes a collection of renderers, so the single renderer is
                // wrapped in a one-item array.
                IArray arrRasterRenderer = new ArrayClass();
                arrRasterRenderer.Add(renderer);
                ((IGdbRasterCatalogLayer)layer).Renderers = arrRasterRenderer;
            }
            else
            {
                // Layers that are neither raster nor raster catalog layers are refused rather than
                // silently ignored.
                throw new InvalidOperationException("Unexpected layer type");
            }
        }
    }
}
