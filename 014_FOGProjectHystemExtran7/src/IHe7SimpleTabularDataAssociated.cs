/*
 * Gives an object read-only access to one dependent tabular data binding on that object.
 */
using FOG.Project.HystemExtran7.Objects;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7SimpleTabularDataAssociated
    {
        He7DependentTabularDataBindingOnObject TabularDataBinding { get; }
    }
}
