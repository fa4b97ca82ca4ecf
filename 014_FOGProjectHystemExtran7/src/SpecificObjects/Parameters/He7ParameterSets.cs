/*
 * Collection of the parameter set kinds for this project type. The constructor creates one
 * instance of each of 22 set types, sets its Parent to this collection and adds it in a fixed
 * sequence. StartSimulation hands simulation parameters to the structure's simulation object,
 * which must implement IHe7Simulation.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Evaporations;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Extran;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groundclass2D;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Hystem;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Kostra;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.ModelGeneration;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Pollutants;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainRaster;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Raingauge;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RiskClass;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Rules;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Segmentclass2D;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Simulation2D;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.SoilType;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Streets;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Subcatchments;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Zebev;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DefaultRunoffParameters;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.CrossSectionLists;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters
{
  internal class He7ParameterSets : FogStandardParameterSets, IHe7ParameterSets
  {
    /// <summary>
    /// Every set gets Parent through an object initializer, so Parent is already set when Add
    /// receives it.
    /// </summary>
    public He7ParameterSets()
    {
      // Adding, removing or reordering one of these lines changes which sets this collection holds
      // and the sequence in which they are added.
      Add(new He7RunoffParameterSet { Parent = this });
      Add(new He7DefaultRunoffParameterSet { Parent = this });
      Add(new He7SettlementTypeParameterSet { Parent = this });
      Add(new He7SoilTypeParameterSet { Parent = this });
      Add(new He7EvaporationParameterSet { Parent = this });
      Add(new He7RaingaugeParameterSet { Parent = this });
      Add(new He7RainSerieParameterSet { Parent = this });
      Add(new He7RainRasterParameterSet { Parent = this });
      Add(new He7DryWeatherFlowParameterSet { Parent = this });
      Add(new He7PollutantParameterSet { Parent = this });
      Add(new He7KostraParameterSet { Parent = this });
      Add(new He7StreetsParameterSet { Parent = this });
      Add(new He7RulesParameterSet { Parent = this });
      Add(new He7CrossSectionListsParameterSet { Parent = this });
      Add(new HeRiskClassParameterSet { Parent = this });
      Add(new He7HystemParameterSet { Parent = this });
      Add(new He7ExtranParameterSet { Parent = this });
      Add(new He7ZebevParameterSet { Parent = this });
      Add(new He7Groundclass2DParameterSet { Parent = this });
      Add(new He7Segmentclass2DParameterSet { Parent = this });
      Add(new He7ModelGeneratorParameterSet { Parent = this });
      Add(new He7Simulation2DParameterSet { Parent = this });
    }

    /// <summary>
    /// Structure comes from the base class. If its Simulation is not an IHe7Simulation, the cast
    /// throws InvalidCastException and no simulation starts.
    /// </summary>
    public void StartSimulation(IHe7SimulationParameters parameters)
    {
      ((IHe7Simulation)Structure.Simulation).StartSimulation(parameters);
    }
  }
}
