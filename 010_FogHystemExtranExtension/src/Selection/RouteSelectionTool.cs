/*
 * Registers the route selection tool for Hystem Extran with COM; it keeps all behaviour of the
 * inherited tool and only gives it its own GUID, ProgId and command name.
 */
namespace Fog.HystemExtran.Extension.Selection
{
  using System;
  using System.Runtime.InteropServices;
  using ESRI.ArcGIS.Carto;
  using ESRI.ArcGIS.Display;
  using ESRI.ArcGIS.Editor;
  using ESRI.ArcGIS.Geodatabase;
  using ESRI.ArcGIS.Geometry;
  using FOG.Common;
  using FOG.Common.ArcGisSystem;
  using Fog.Extension.Impl;
  using FOG.Interfaces;
  using FOG.Project.HystemExtran7.GroupFiltering.NetworkViewFiltering;
  using Fog.HystemExtran.Extension.Properties;

  /// <summary>
  /// Implements <see cref="Fog.Extension.Selection.RouteSelectionTool" /> for
  /// Hystem Extran
  /// </summary>
  [Guid("d44cd234-e6c5-45fa-a2ee-b799263527f7")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Selection.RouteSelectionTool")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class RouteSelectionTool : Fog.Extension.Selection.RouteSelectionTool
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="RouteSelectionTool"/> class.
    /// </summary>
    public RouteSelectionTool()
    {
      // The command name is the ProgId with each dot turned into an underscore, like the other
      // selection tools here.
      CommandName = "Fog_HystemExtran_Extension_Selection_RouteSelectionTool";
    }
  }
}
