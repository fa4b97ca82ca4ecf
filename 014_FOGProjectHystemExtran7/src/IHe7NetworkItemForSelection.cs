/*
 * A selectable network item, flagged as a node or not, with a read-only id and a planning state.
 */
namespace FOG.Project.HystemExtran7
{
  internal interface IHe7NetworkItemForSelection
  {
    string Comments { get; set; }

    bool IsNode { get; set; }

    string ItemId { get; }

    PlanningState Planning { get; set; }

    string PlanningName { get; set; }
  }
}
