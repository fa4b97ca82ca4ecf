/*
 * One inlet's static result row, identified by ID, holding its direct 2D runoff and direct 2D
 * inflow.
 */
namespace FOG.Project.HystemExtran7
{
  using FOG.Interfaces;

  public interface IHe7NativeInletStaticResults: IDistinguishable
  {
    string ID { get; set; }

    double? Runoff2DDirect { get; set; }

    double? Inflow2DDirect { get; set; }
  }
}
