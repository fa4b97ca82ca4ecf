/*
 * Sets up the runoff dataset's site layers for this project type and the symbols used to draw
 * them. The constructor registers six layers in a fixed order, five storm layers and one separate
 * layer. It then records which element names act as point sources and as virtual areas.
 */
using ESRI.ArcGIS.Display;
using FOG.Project.Site;
using FOG.Interfaces;
using FOG.Common;
using FogHeInterfaces;

namespace FOG.Project.HystemExtran7.Structure
{
    public class He7RunoffDataset : FogRunoffDataset, IHe7RunoffDataset
    {
        public He7RunoffDataset(IBelnoTra extension) : base(extension)
        {
            // Each symbol factory is a delegate, so its symbol is built whenever the delegate is
            // invoked and not here; buildings get a solid fill of RGB 0,0,255 with a solid outline
            // of width 1.
            AddSiteLayer(new FogStormSiteLayer("Building", () =>
                                                                  {
                                                                      return GraphicalUtils.CreateSimpleFillSymbol(
                                                                          esriSimpleFillStyle.esriSFSSolid,
                                                                          GraphicalUtils.GetRGBColor(0, 0, 255),
                                                                          GraphicalUtils.CreateSimpleLineSymbol(
                                                                              esriSimpleLineStyle.esriSLSSolid, 1, 0));
                                                                  }, extension));

            AddSiteLayer(new FogStormSiteLayer("Road", () =>
                                                                {
                                                                    return GraphicalUtils.CreateSimpleFillSymbol(
                                                                        esriSimpleFillStyle.esriSFSSolid,
                                                                        GraphicalUtils.GetRGBColor(0, 255, 255),
                                                                        GraphicalUtils.CreateSimpleLineSymbol(
                                                                            esriSimpleLineStyle.esriSLSSolid, 1, 0));
                                                                }, extension));

            // Water has no symbol factory and a default pervious level of 1.0. Green and
            // VirtualArea get the same level, while Building and Road do not set one.
            AddSiteLayer(new FogStormSiteLayer("Water", null, extension) { DefaultPerviousLevel = 1.0 });

            AddSiteLayer(new FogStormSiteLayer("Green", () =>
                                                                 {
                                                                     return GraphicalUtils.CreateSimpleFillSymbol(
                                                                         esriSimpleFillStyle.esriSFSSolid,
                                                                         GraphicalUtils.GetRGBColor(255, 0, 255),
                                                                         GraphicalUtils.CreateSimpleLineSymbol(
                                                                             esriSimpleLineStyle.esriSLSSolid, 1, 0));
                                                                 }, extension) { DefaultPerviousLevel = 1.0 });

            AddSiteLayer(new FogStormSiteLayer("VirtualArea", null, extension) { DefaultPerviousLevel = 1.0 });

            // Point sources use FogSeparateSiteLayer instead of a storm layer and have no symbol
            // factory.
            AddSiteLayer(new FogSeparateSiteLayer("PointSource", null, extension));

            // These names must equal the layer names registered above, so renaming a layer means
            // changing the matching property as well.
            PointSourceElementName = "PointSource";
            VirtualAreaElementName = "VirtualArea";
        }

        /// <summary>
        /// Default graphic symbol: a solid fill of RGB 0,255,0 with the same width 1 solid outline
        /// as the layer symbols.
        /// </summary>
        protected override ISymbol CreateDefaultGraphicSymbol()
        {
            return GraphicalUtils.CreateSimpleFillSymbol(esriSimpleFillStyle.esriSFSSolid,
                                                         GraphicalUtils.GetRGBColor(0, 255, 0),
                                                         GraphicalUtils.CreateSimpleLineSymbol(
                                                             esriSimpleLineStyle.esriSLSSolid, 1, 0));
        }

        /// <summary>
        /// Both names are set only in the constructor, through private setters.
        /// </summary>
        public string PointSourceElementName { get; private set; }
        public string VirtualAreaElementName { get; private set; }
    }
}
