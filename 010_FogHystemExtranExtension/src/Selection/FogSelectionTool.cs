namespace Fog.HystemExtran.Extension.Selection
{
  using System.Runtime.InteropServices;
  using FOG.Interfaces;

  /// <summary>
  ///   Implements <see cref="Fog.Extension.Selection.FogSelectionTool" /> for
  ///   Hystem Extran
  /// </summary>
  [Guid("285afb38-5bad-4c84-9778-c5e9b91fa931")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Selection.FogSelectionTool")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class FogSelectionTool : Fog.Extension.Selection.FogSelectionTool
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="FogSelectionTool" /> class.
    /// </summary>
    public FogSelectionTool()
    {
      // Only the command name is set; the selection behaviour is inherited from the base tool.
      CommandName = "Fog_HystemExtran_Extension_Selection_FogSelectionTool";
    }
  }
}
