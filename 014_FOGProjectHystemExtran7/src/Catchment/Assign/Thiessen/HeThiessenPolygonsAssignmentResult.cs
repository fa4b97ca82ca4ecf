/*
 * Holds what one Thiessen split produces: the resulting polygons, the object ids the builder
 * excluded, and one partial assignment per connection point line keyed by object id.
 */
using System.Collections.Generic;
using Thiessen;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Thiessen
{
   internal class HeThiessenPolygonsAssignmentResult
   {
      public HeThiessenPolygonsAssignmentResult()
      {
         ConnectionPointAssignmentByOid = new Dictionary<int, IHe7PartialAreaAssignment>();
      }

      public IThiessenResultPolygonsCollection Polygons { get; set; }
      
      public HashSet<int> ExcludedOids { get; set; }

      public Dictionary<int, IHe7PartialAreaAssignment> ConnectionPointAssignmentByOid { get; private set; }

      public void AddInputLineAssignment(HeThiessenInputLine inputLine)
      {
         // A repeated Oid overwrites the earlier entry. Each assignment gets an empty id and takes
         // the line's Id as its inlet, along with the line's sewer type.
         ConnectionPointAssignmentByOid[inputLine.Oid] = new He7PartialRunoffAreaAssignment(string.Empty)
         {
            InletId = inputLine.Id,
            ConnectionPointType = inputLine.SewerType
         };
      }
   }
}
