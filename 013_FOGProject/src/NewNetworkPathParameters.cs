/*
 * Collects the settings for a new network path and hands them out as per-pipe and per-manhole
 * parameter objects. Levels, slopes and depth start as NaN to mark them as unset. Assigning
 * ManholePrototype copies its BottomLevel into both StartLevel and EndLevel, so levels set before
 * the prototype are overwritten. Subclasses supply the concrete parameter objects through the
 * Instantiate methods.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project
{
  public class NewNetworkPathParameters : INewNetworkPathParameters
  {
    public NewNetworkPathParameters()
    {
      ManholeLevelsCollection = new List<IManholeLevels>();
      PipeLengths = new List<double>();
      TotalLength = 0;
      Diameter = 0;
      StartLevel = double.NaN;
      EndLevel = double.NaN;
      Type = 0;
      SubType = "";
      Design = false;
      BelowTerrain = double.NaN;
      Slope = double.NaN;
      PreciseSlope = double.NaN;
      CreateConnectionPoints = true;
    }

    public IList<IManholeLevels> ManholeLevelsCollection
    {
      get;
      private set;
    }

    public IList<double> PipeLengths
    {
      get;
      private set;
    }

    public double TotalLength { get; set; }

    public double Diameter { get; set; }

    public double StartLevel { get; set; }

    public double EndLevel { get; set; }

    public short Type { get; set; }

    public string SubType { get; set; }

    public bool Design { get; set; }

    public double BelowTerrain { get; set; }

    public double Slope { get; set; }

    public double PreciseSlope { get; set; }

    public bool CreateConnectionPoints { get; set; }

    IFogRow m_manholePrototype;
    public IFogRow ManholePrototype
    {
      get { return m_manholePrototype; }
      set 
      { 
        m_manholePrototype = value;
        OnManholePrototypeAssigned();
      }
    }

    protected virtual void OnManholePrototypeAssigned()
    {
      // A null prototype or a missing BottomLevel leaves both levels unchanged.
      var level = ManholePrototype?.GetNullableRowValue<double>("BottomLevel");
      if (level != null)
      {
        StartLevel = level.Value;
        EndLevel = level.Value;        
      }
    }

    public INewPipeParameters CreatePipeParameters(int pipeIndex)
    {
      INewPipeParameters newPipeParameters = InstantiatePipeParameters();

      // Every pipe gets the path's StartLevel and EndLevel as its To and From levels; only Length
      // differs per pipe.
      newPipeParameters.Diameter = Diameter;
      newPipeParameters.ToLevel = EndLevel;
      newPipeParameters.FromLevel = StartLevel;
      newPipeParameters.Type = Type;
      newPipeParameters.Slope = Slope;
      newPipeParameters.PreciseSlope = PreciseSlope;
      newPipeParameters.Design = Design;
      // pipeIndex must fall within PipeLengths, otherwise the list indexer throws
      // ArgumentOutOfRangeException.
      newPipeParameters.Length = PipeLengths[pipeIndex];

      return newPipeParameters;
    }

    public INewManholeParameters CreateManholeParameters()
    {
      INewManholeParameters newManholeParameters = InstantiateManholeParameters();

      newManholeParameters.Type = Type;
      // Level stays NaN, so the manhole level comes only from the prototype, if there is one.
      newManholeParameters.ManholePrototype = ManholePrototype;

      return newManholeParameters;
    }

    protected virtual INewManholeParameters InstantiateManholeParameters()
    {
      return new NewManholeParameters();
    }

    protected virtual INewPipeParameters InstantiatePipeParameters()
    {
      return new NewPipeParameters();
    }
  }
}
