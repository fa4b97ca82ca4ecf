namespace Fog.HystemExtran.Extension.Selection
{
  using System.Runtime.InteropServices;

  /// <summary>
  ///   Command to perform <see cref="FOG.HystemExtran.Selection.HystemExtranPipeAndManholeSelector.SelectCompletePipe" />
  /// </summary>
  [Guid("28d69275-de42-4773-a074-2afa2d8ea2ff")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Selection.CompleteSelectionCommand")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class CompleteSelectionCommand : Fog.Extension.Selection.CompleteSelectionCommand
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="CompleteSelectionCommand" /> class.
    /// </summary>
    public CompleteSelectionCommand()
    {
      // Only the command name differs from the base command; the selection behaviour comes from
      // the base class.
      CommandName = "Fog_HystemExtran_Extension_Selection_CompleteSelectionCommand";
    }

    /// <summary>
    ///   <see cref="Fog.Extension.Impl.FogBaseCommand.IsDialogOpeningCommand" />
    /// </summary>
    protected override bool IsDialogOpeningCommand
    {
      get
        {
        // Reporting a dialog opening command lets the base class treat the click as one that opens
        // a window.
        return true;
      }
    }
  }
}
