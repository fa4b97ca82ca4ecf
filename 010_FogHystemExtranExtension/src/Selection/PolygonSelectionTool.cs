namespace Fog.HystemExtran.Extension.Selection
{
  using System.Runtime.InteropServices;

  /// <summary>
  ///   Implements <see cref="Fog.Extension.Selection.PolygonSelectionTool" /> for
  ///   Hystem Extran
  /// </summary>
  [Guid("cd6a9647-fe7f-408c-bca1-76c0ff56259e")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Selection.PolygonSelectionTool")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class PolygonSelectionTool : Fog.Extension.Selection.PolygonSelectionTool
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="PolygonSelectionTool" /> class.
    /// </summary>
    public PolygonSelectionTool()
    {
      // The command name must stay unique among registered tools; polygon selection is inherited.
      CommandName = "Fog_HystemExtran_Extension_Selection_PolygonSelectionTool";
    }
  }
}
