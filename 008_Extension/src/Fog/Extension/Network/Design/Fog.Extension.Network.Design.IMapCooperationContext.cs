using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;

namespace Fog.Extension.Network.Design
{
   /// <summary>
   /// Read-only map properties, kept separate from the drawing members of IMapCooperationContext.
   /// </summary>
   public interface IWeakMapCooperationContext
   {
      /// <summary>
      /// Gets the map spatial reference.
      /// </summary>
      /// <value>The map spatial reference.</value>
      ISpatialReference MapSpatialReference { get; }

      /// <summary>
      /// Gets the map units.
      /// </summary>
      /// <value>The map units.</value>
      esriUnits MapUnits { get; }
   }

   /// <summary>
   /// Adds drawing into the active view, with settable manhole and pipe symbols.
   /// </summary>
   public interface IMapCooperationContext : IWeakMapCooperationContext
   {
      void DrawGeometryInActiveView(IGeometry geometry, ISymbol symbol);

      ISymbol ManholeSymbol { get; set; }

      ISymbol PipeSymbol { get; set; }

      void UpdateScreen();
   }
}
