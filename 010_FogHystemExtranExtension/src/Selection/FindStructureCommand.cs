namespace Fog.HystemExtran.Extension.Selection
{
  using System.Runtime.InteropServices;

  /// <summary>
  ///   Implements <see cref="Fog.Extension.Selection.FindStructureCommand" /> for
  ///   Hystem Extran
  /// </summary>
  [Guid("d19f0a76-aef2-44ca-b2c3-eacf36a13d46")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Selection.FindStructureCommand")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class FindStructureCommand : Fog.Extension.Selection.FindStructureCommand
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="FindStructureCommand" /> class.
    /// </summary>
    public FindStructureCommand()
    {
      // The name must differ from the base command so both can be registered side by side.
      CommandName = "Fog_HystemExtran_Extension_Selection_FindStructureCommand";
    }

    /// <summary>
    ///   <see cref="Fog.Extension.Impl.FogBaseCommand.IsDialogOpeningCommand" />
    /// </summary>
    protected override bool IsDialogOpeningCommand
    {
      get
        {
        // Searching opens a dialog, so the base class treats this command as dialog opening.
        return true;
      }
    }
  }
}
