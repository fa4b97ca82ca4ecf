/*
 * Exposes the rule items of this parameter set as an IFogUniqueIdRowProviderDataset of IHe7Rule.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RuleParameterSet : IFogParameterSet
    {
        IFogUniqueIdRowProviderDataset<IHe7Rule> Dataset { get; }
    }
}
