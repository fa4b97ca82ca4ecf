/*
 * Reads the given rows of the StormwaterTreatment table and returns each treatment id mapped to
 * its InletID. Ids with no row get no key, and a null InletID is kept as a null value.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
  internal static class StormwaterPipeAssignmentHelper
  {
    public static Dictionary<string, string> GetStormwaterTreatmentPipeAssignmentsForIds(IFogStructure structure, string[] ids)
    {
      Dictionary<string, string> result = new Dictionary<string, string>();

      // An empty id list returns an empty map without running a query.
      if (!ids.Any())
      {
        return result;
      }

      var element = structure["StormwaterTreatment"];
      // Filters on the table's id field, so only the requested treatments are read.
      string condition = FogQueryConstructor.IdFieldInList(element, element.Fields.IDFieldName, ids);
      IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, condition);

      using (var cursor = FOGCursor.MakeSearchCursor(element, filter))
      {
        foreach (IRow row in cursor.Rows)
        {
          var treatmentId = element.GetRowValue<string>(row, element.Fields.IDFieldName);
          // If an id appears in more than one row, the InletID of the last row read is the one
          // kept.
          if (result.ContainsKey(treatmentId))
          {
            result[treatmentId] = null;
          }
          var pipeId = element.GetRowValue<string>(row, "InletID");
          result[treatmentId] = pipeId;
        }
      }
      return result;
    }
  }
}
