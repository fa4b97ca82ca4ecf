/*
 * Unit labels for the X and Y axes of a special object.
 */
namespace FOG.Interfaces
{
  public interface IFogSpecialObjectVisualizationFormat
  {
    string UnitX { get; }
    string UnitY { get; }
  }
}
