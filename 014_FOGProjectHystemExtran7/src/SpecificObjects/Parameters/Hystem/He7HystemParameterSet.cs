/*
 * Hystem simulation parameter set that owns the Hystem dataset and a dependent rain-assignment
 * dataset. It also carries renames of other parameters into the fields that point to them.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.HystemRainAssignments;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Hystem
{
  internal sealed class He7HystemParameterSet : FogParentDatasetParameterSet<IHe7Hystem>,
    IHe7HystemParameterSet,
    IFogParameterSet
  {
    public He7HystemParameterSet()
    {
      ElementName = "HystemParameterSets";
      DisplayName = Resources.PARAMETERS_HYSTEM;
      Category = Resources.PARAMETERS_CATEGORY_SIMULATION_PARAMETERS;
    }

    public IFogDependentSpecificObjectDataset<IHe7HystemRainAssignment> RainAssignmentDataset { get; private set; }

    /// <summary>
    /// The base components are created first. Then the Hystem dataset and the rain-assignment
    /// dataset are built on the same Structure, and the second is registered as dependent.
    /// </summary>
    protected override void CreateEssentialComponents()
    {
      base.CreateEssentialComponents();
      Dataset = new He7HystemDataset(Structure);

      RainAssignmentDataset = new He7HystemRainDataset(Structure);

      AddDependentDataset(RainAssignmentDataset);
    }

    public override IFogParameterControl CreateControl()
    {
      return new He7HystemParametersControl();
    }

    /// <summary>
    /// Each element name is checked on its own, and each rename matches the exact, case-sensitive
    /// old name. Evaporation and RainRaster renames update Hystem items. Rainseries and Raingauge
    /// renames update rain assignments. For example, renaming raingauge "G1" to "G2" changes every
    /// assignment whose RaingaugeId is "G1". Any other element name leaves everything unchanged.
    /// </summary>
    public override void OnOtherParameterRenamed(string elementName, string oldName, string newName)
    {
      if (elementName == "Evaporation")
      {
        foreach (IHe7Hystem hystem in Dataset.Items)
        {
          if (hystem.Evaporation == oldName)
          {
            hystem.Evaporation = newName;
          }
        }
      }

      if (elementName == "RainRaster")
      {
        foreach (IHe7Hystem hystem in Dataset.Items)
        {
          if (hystem.RainRasterId == oldName)
          {
            hystem.RainRasterId = newName;
          }
        }
      }

      if (elementName == "Rainseries")
      {
        foreach (IHe7HystemRainAssignment hysRain in RainAssignmentDataset.Items)
        {
          if (hysRain.RainserieId == oldName)
          {
            hysRain.RainserieId = newName;
          }
        }
      }

      if (elementName == "Raingauge")
      {
        foreach (IHe7HystemRainAssignment hysRain in RainAssignmentDataset.Items)
        {
          if (hysRain.RaingaugeId == oldName)
          {
            hysRain.RaingaugeId = newName;
          }
        }
      }
    }

    /// <summary>
    /// The explicit interface member exposes the same Dataset under the unique-ID row-provider
    /// type.
    /// </summary>
    IFogUniqueIdRowProviderDataset<IHe7Hystem> IHe7HystemParameterSet.Dataset
    {
      get { return Dataset; }
    }
  }
}
