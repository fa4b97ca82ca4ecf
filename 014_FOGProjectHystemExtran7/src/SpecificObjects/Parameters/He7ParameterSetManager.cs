/*
 * Parameter set manager for this project type. The constructor installs a container whose
 * InstantiateParameterSets returns He7ParameterSets, and it builds the native assistants factory
 * from the same structure.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Assistants;
using FOG.Project.SpecificObjects.Parameters;
using FogHeInterfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters
{
  internal class He7ParameterSetManager : FogParameterSetManager, IHe7ParameterSetManager, IHe7NativeAssistantsFactoryProvider
  {
    public He7ParameterSetManager(IFogStructure structure)
      : base(structure)
    {
      m_parameterSetsContainer = new He7ParameterSetsContainer(structure);
      NativeAssistantsFactory = new He7NativeAssistantsFactory(structure);
    }

    /// <summary>
    /// This casts the inherited ParameterSets, so an InvalidCastException results if that object is
    /// not an IHe7ParameterSets.
    /// </summary>
    IHe7ParameterSets IHe7ParameterSetManager.ParameterSets => (IHe7ParameterSets)ParameterSets;

    public IHe7NativeAssistantsFactory NativeAssistantsFactory { get; private set; }

    private class He7ParameterSetsContainer : ParameterSetsContainer
    {
      public He7ParameterSetsContainer(IFogStructure structure)
        : base(structure)
      {
      }

      protected override IFogParameterSets InstantiateParameterSets()
      {
        return new He7ParameterSets();
      }
    }
  }
}
