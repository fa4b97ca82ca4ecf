// Stands in for the maker's library Evdania.HE_Editor.Core (the interfaces through which its dialogs ask the network view for a selection).
using System.Collections.Generic;

namespace Evdania.HE_Editor.Core
{
    /// <summary>Gives the links a longitudinal section path is extended by.</summary>
    public interface INetzansichtULF
    {
        List<string> GetAdjacentEdges(List<string> existingSelection);
    }

    /// <summary>Gives the node and the link selected in the network view.</summary>
    public interface INetzansichtSelectedNodeAndLink
    {
        string GetSelectedNodeName();

        string GetSelectedLinkName();
    }
}
