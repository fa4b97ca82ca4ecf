/*
 * Builds the renderer constructor for cumulative NVIS rain rasters, with a colour-spectrum ramp
 * constructor attached. Each call returns new instances.
 */
using FOG.Project.HystemExtran7.Structure;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster.Rendering;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Hystem
{
  class NvisRasterRendererConstructorFactory
  {
    /// <summary>
    /// The cumulative constructor is returned under its base type NvisRasterRendererConstructor.
    /// </summary>
    public NvisRasterRendererConstructor CreateConstructor()
    {
      var colorRampConstructor = new NvisColorspectraRampConstructor();
      var rasterRendererConstructor = new NvisCummulativeRasterRendererConstructor()
        {
          ColorRampConstructor = colorRampConstructor,
        };

      return rasterRendererConstructor;
    }
  }
}
