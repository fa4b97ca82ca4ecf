namespace Fog.HystemExtran.Extension.Selection
{
  using System;
  using System.Runtime.InteropServices;
  using FOG.Common;
  using Fog.Extension.Impl;
  using Fog.HystemExtran.Extension.Properties;
  using FOG.Interfaces;
  using FOG.Project.Objects.Row;

  /// <summary>
  ///   Extension of the Selection Manager for HystemExtran projects
  /// </summary>
  [Guid("96ff49b9-9154-4133-9e05-ea1b74809cc6")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Selection.SelectionManagerCommand")]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class SelectionManagerCommand : Fog.Extension.Selection.SelectionManagerCommand
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="SelectionManagerCommand" /> class.
    /// </summary>
    public SelectionManagerCommand()
    {
      // The command name distinguishes this manager from the base command in the host registry.
      CommandName = "Fog_HystemExtran_Extension_Selection_SelectionManagerCommand";
    }

    /// <summary>
    ///   <see cref="IsDialogOpeningCommand" />
    /// </summary>
    protected override bool IsDialogOpeningCommand
    {
      get
        {
        // The manager opens a window, so the base class treats the command as dialog opening.
        return true;
      }
    }
  }
}
