/*
 * Carries export options. Three read-only flags skip areas or pipes that lack connections or
 * runoff parameters, and a read-only group filter applies. The node and edge filter lists of
 * strings are settable.
 */
using System.Collections.Generic;

using FOG.Project.HystemExtran7.GroupFiltering;

namespace FOG.Project.HystemExtran7
{
    public interface IHe7SpecialExportOptions
    {
        bool IgnoreAreasWithoutConnection { get; }

        bool IgnoreAreasWithoutRunoffParameter { get; }
        
        bool IgnorePipesWithoutConnectionPoints { get; }

        IHe7GenericGroupFilter GroupFilter { get; }

        IEnumerable<string> NodeFilterList { get; set; }
        
        IEnumerable<string> EdgeFilterList { get; set; }
    }
}
