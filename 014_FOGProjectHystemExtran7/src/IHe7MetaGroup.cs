/*
 * A meta group parameter row that adds only a comments field.
 */
namespace FOG.Project.HystemExtran7
{
  internal interface IHe7MetaGroup : FOG.Interfaces.IFogParameter
  {
    string Comments { get; set; }
  }
}
