using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Network.Construction.Naming;

namespace FOG.Project.Validation.Layers
{
    /// <summary>
    /// Ids must be unique across all the datasets checked together.
    /// </summary>
    public class FogGlobalDuplicatesCollector : FogDuplicatesCollector
    {
        protected override IEnumerable<IList<IFogElement>> GroupElements(IList<IFogElement> elements)
        {
            yield return elements;
        }
    }
}
