namespace Fog.HystemExtran.Extension.Selection
{
  using System.Runtime.InteropServices;

  /// <summary>
  ///   Implementation of the <see cref="Fog.Extension.Selection.FogCoordinateTool" /> class.
  /// </summary>
  [Guid("a92688c3-8b0f-49fd-b560-1e47c9dacb8e")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Selection.FogCoordinateTool")]
  [ClassInterface(ClassInterfaceType.None)]
  public class FogCoordinateTool : Fog.Extension.Selection.FogCoordinateTool
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="FogCoordinateTool" /> class.
    /// </summary>
    public FogCoordinateTool()
    {
      // Only the registered command name is changed; coordinate handling is inherited unchanged.
      this.CommandName = "Fog_HystemExtran_Extension_Selection_FogCoordinateTool";
    }
  }
}
