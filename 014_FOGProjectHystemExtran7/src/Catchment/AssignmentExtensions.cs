/*
 * Lists the structure's elements that objects can be assigned to: the elements behind the runoff
 * dataset layers plus the catchment element names, deduplicated by internal name, with
 * SanitaryCatchment added.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Project;

namespace FOG.Project.HystemExtran7.Catchment
{
    public static class AssignmentExtensions
    {
        public static IEnumerable<IFogElement> GetAssignableElements(this IFogStructure structure)
        {
            var l =
                structure
                    .RunoffDataset
                    .Layers
                    .Select(layer => layer.Element.InternalName)
                    .Concat(structure.Catchment.FOGCatchmentElementNames)
                    .Distinct()
                    .ToList();
            
            // This is added after Distinct, so it appears twice if either source already names it.
            // Elements are looked up by name only when the result is enumerated.
            l.Add("SanitaryCatchment");

            return
                l
                    .Select(name => structure[name]);
        }
    }
}
