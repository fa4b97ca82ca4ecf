namespace Fog.HystemExtran.Extension.Selection
{
  using System.Runtime.InteropServices;

  /// <summary>
  /// Implements <see cref="Fog.Extension.Selection.RectSelectionTool"/> for
  /// Hystem Extran
  /// </summary>
  [Guid("73ef8c41-48c7-4758-8784-56d829861696")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Selection.RectSelectionTool")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class RectSelectionTool : Fog.Extension.Selection.RectSelectionTool
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="RectSelectionTool"/> class.
    /// </summary>
    public RectSelectionTool()
    {
      // The combobox activates this tool by its type GUID, so the GUID must stay unchanged.
      CommandName = "Fog_HystemExtran_Extension_Selection_RectSelectionTool";
    }
  }
}
