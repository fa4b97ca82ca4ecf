namespace Fog.HystemExtran.Extension.Selection
{
  using System.Runtime.InteropServices;
  using Fog.Extension.Impl;
  using Fog.HystemExtran.Extension.Properties;

  /// <summary>
  ///   Menu for Selection items.
  /// </summary>
  [Guid("10D4C1E0-6368-4A8B-AFE2-A3D205F6F600")]
  [ComVisible(true)]
  [ProgId("Fog.HystemExtran.Extension.Selection.SelectionMenue")]
  [ClassInterface(ClassInterfaceType.None)]
  public class SelectionMenue : FogMenu
  {
    /// <summary>
    ///   Initializes a new instance of the <see cref="SelectionMenue" /> class.
    /// </summary>
    public SelectionMenue()
    {
      // Item order here is the menu order; each group call inserts a separator before the next
      // item.
      AddItem(typeof(CompleteSelectionCommand));
      AddItem(typeof(SelectionManagerCommand));
      AddItem(typeof(SelectEndPipesAndManholesCommand));
      BeginGroup();
      AddItem(typeof(FindStructureCommand));
      BeginGroup();
      AddItem(typeof(FogDisplayGroupOnMapCommand));
    }

    /// <summary>
    ///   <see cref="FogMenu.Caption" />
    /// </summary>
    public override string Caption
    {
      get
        {
        return Resources.SELECTION_TOOLBAR;
      }
    }

    /// <summary>
    ///   Gets the name of the menu: this is required by ArcMap.
    /// </summary>
    /// <value>The name.</value>
    public override string Name
    {
      get
        {
        // The host identifies the menu by this name, so it must stay unchanged.
        return "SelectionMenue";
      }
    }
  }
}
