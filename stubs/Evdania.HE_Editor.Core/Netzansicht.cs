// Stands in for the maker's library Evdania.HE_Editor.Core (interface INetzansichtULF, through which its dialogs ask the network view for links).
using System.Collections.Generic;

namespace Evdania.HE_Editor.Core
{
    /// <summary>Gives the links a longitudinal section path is extended by.</summary>
    public interface INetzansichtULF
    {
        List<string> GetAdjacentEdges(List<string> existingSelection);
    }
}
