using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.Objects
{
  /// <summary>
  /// Base class that is aimed to illustrate relation between particular objects ande concrete tabular data types.
  /// In other words, defines curves that should be attached to particular objects.
  /// Different particular types must be defined as subclasses.
  /// </summary>
  internal abstract class He7DependentTabularDataBindingDefinition : He7DependentTableBasedBindingDefinition<TabularDataTypes>
  {
  }
}
