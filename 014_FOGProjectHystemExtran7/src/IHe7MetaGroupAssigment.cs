/*
 * A buffer row that links one group to one meta group by their ids.
 */
namespace FOG.Project.HystemExtran7
{
  public interface IHe7MetaGroupAssigment : FOG.Interfaces.IFogParameterBuffer
  {
    string MetaGroupId { get; set; }

    string GroupId { get; set; }
  }
}
