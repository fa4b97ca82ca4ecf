namespace Fog.HystemExtran.Extension.Selection
{
  using System.Runtime.InteropServices;

  /// <summary>
  ///   Implements <see cref="Fog.Extension.Selection.SelectAboveBelowCommand" /> for Hystem Extran
  /// </summary>
  [Guid("d63d3c1d-4b6b-4a53-850c-613f272ff73d")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Selection.SelectAboveBelowCommand")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class SelectAboveBelowCommand : Fog.Extension.Selection.SelectAboveBelowCommand
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="SelectAboveBelowCommand" /> class.
    /// </summary>
    public SelectAboveBelowCommand()
    {
      // Only the command name changes; upstream and downstream selection is inherited from the
      // base command.
      CommandName = "Fog_HystemExtran_Extension_Selection_SelectAboveBelowCommand";
    }
  }
}
