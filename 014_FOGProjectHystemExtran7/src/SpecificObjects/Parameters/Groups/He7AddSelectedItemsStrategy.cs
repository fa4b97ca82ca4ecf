/*
 * Gathers the network elements to add to a group, grouped by a string key. When map selection is
 * on, AddItems first widens the current network selection through a He7SelectionCompleter, using
 * the three Complete flags. It then hands the selection flag and SelectedElementNames to a
 * He7SelectionConstructor to collect the items. Structure and AppContext must be set before
 * AddItems is called.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Network;
using static FOG.Project.Network.Selection.FogSelectionConstructor;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups
{
  internal class He7AddSelectedItemsStrategy
  {    
    public bool UseMapSelection { get; set; }
    public bool CompleteNetworkSelection { get; set; }
    public bool CompleteAreaSelection { get; set; }
    public bool CompleteRaingaugeSelection { get; set; }
    public IList<string> SelectedElementNames { get; set; }
    public ApplicationContext AppContext { get; set; }
    /// <summary>
    /// Read from AppContext on every access, so it fails if AppContext is not set.
    /// </summary>
    public MapContext Map
    {
      get { return AppContext.DefaultMapContext; }
    }
    public IFogStructure Structure { get; set; }

    public IEnumerable<IGrouping<string, SelectionItem>> AddItems()
    {
      // Completion changes the shared network selection in place, so it has to finish before the
      // collector reads that selection.
      if (UseMapSelection)
      {
        DoCompleteMapSelection();
      } 

      return CollectSelectedItems();
    }

    private void DoCompleteMapSelection()
    {
      // The cast throws InvalidCastException unless the structure's selection is a
      // He7NetworkSelection.
      var network = (He7NetworkSelection)this.Structure.Network.Selection;

      var selectionCompleter = (He7SelectionCompleter)network.InstantiateSelectionCompleter();
      selectionCompleter.AddAreasAssignedToPipes = CompleteAreaSelection;
      // Connection points are never added. Manhole and pipe structures are always added.
      selectionCompleter.AddConnectionPointsRelatedToSelection = false;
      // CompleteNetworkSelection controls two steps: manholes at the ends of selected pipes, and
      // pipes between selected manholes.
      selectionCompleter.AddManholesConnectedToSelectedPipes = CompleteNetworkSelection;
      selectionCompleter.AddManholesStructures = true;
      selectionCompleter.AddPipesBetweenManholes = CompleteNetworkSelection;
      selectionCompleter.AddPipeStructures = true;
      selectionCompleter.AddRaingaugesAssignedFromAreas = CompleteRaingaugeSelection;
      selectionCompleter.Structure = this.Structure;
      selectionCompleter.MapContext = this.Map;
      selectionCompleter.CompleteSelection();
    }

    private IEnumerable<IGrouping<string, SelectionItem>> CollectSelectedItems()
    {
      var selectionCollector = new He7SelectionConstructor()
      {
        Structure = this.Structure, 
        UseSelection = UseMapSelection, 
        ElementNames = SelectedElementNames,
        AppContext = AppContext,
        IgnoreStructureBarers = true
      };

      return selectionCollector.CollectSelectedItems();
    }
  }
}
