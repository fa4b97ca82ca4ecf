/*
 * A plugin method provider returning parameter sets for the given target parent list.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IParameterSetsProvider : IPluginMethodProvider
    {
        List<IFogParameterSet> GetListFogParameterSets(IFogParameterSets targetParentParametersetList);
    }
}
