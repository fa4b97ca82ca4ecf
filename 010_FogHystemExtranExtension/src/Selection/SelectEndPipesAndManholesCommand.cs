namespace Fog.HystemExtran.Extension.Selection
{
  using System;
  using System.Runtime.InteropServices;
  using Fog.Extension.Impl;
  using Fog.HystemExtran.Extension.Properties;
  using FOG.Interfaces;

  /// <summary>
  ///   Implements <see cref="Fog.Extension.Selection.SelectEndPipesAndManholesCommand" /> for Hystem Extran
  /// </summary>
  [Guid("ba885105-2481-4cda-91a9-f43a5f5e4aa8")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Selection.SelectEndPipesAndManholesCommand")]
  [ClassInterface(ClassInterfaceType.None)]
  public class SelectEndPipesAndManholesCommand : Fog.Extension.Selection.SelectEndPipesAndManholesCommand
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="SelectEndPipesAndManholesCommand" /> class.
    /// </summary>
    public SelectEndPipesAndManholesCommand()
    {
      // The command name must be unique among registered commands; the end selection logic is
      // inherited.
      CommandName = "Fog_HystemExtran_Extension_Selection_SelectEndPipesAndManholesCommand";
    }

    /// <summary>
    ///   <see cref="Fog.Extension.Impl.FogBaseCommand.IsDialogOpeningCommand" />
    /// </summary>
    protected override bool IsDialogOpeningCommand
    {
      get
        {
        // The command shows a dialog, so it reports itself as dialog opening to the base class.
        return true;
      }
    }
  }
}
