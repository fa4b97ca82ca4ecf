/*
 * Chooses, for one runoff area, the nearest connection point among the per-sewer-type candidates
 * and stores its id as the area's inlet id.
 */
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic
{
  internal class He7ConnectionPointChoiceStrategy
  {
    public void SuggestNewAssignment(
      He7SimplifiedConnectionPointDistancesByType connectionPointDistancesByType,
      IHe7SingleRunoffAreaAssignment areaAssignment)
    {
      // CanAssign is checked for each candidate. When it is true, the nearest candidate is used
      // and the loop stops; when it is false, every candidate is passed over and the assignment is
      // left unchanged.
      foreach (IHe7SimplifiedConnectionPointDistance pointDistance in connectionPointDistancesByType.GetSorted())
      {
        if (areaAssignment.CanAssign)
        {
          this.AddConnection(areaAssignment, pointDistance);
          break;
        }
      }
    }

    private void AddConnection(
      IFogSingleConnectionRunoffAreaAssignment assignment,
      IHe7SimplifiedConnectionPointDistance connectionPointDistance) => assignment.InletId = connectionPointDistance.Id;
  }
}
