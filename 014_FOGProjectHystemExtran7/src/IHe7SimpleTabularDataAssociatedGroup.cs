/*
 * Gives an object group read-only access to one dependent tabular data binding.
 */
using FOG.Project.HystemExtran7.Objects;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SimpleTabularDataAssociatedGroup
    {
        He7DependentTabularDataBinding TabularDataBinding { get; }
    }
}
