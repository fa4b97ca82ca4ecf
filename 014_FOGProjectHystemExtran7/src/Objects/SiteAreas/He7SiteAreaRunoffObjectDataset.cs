/*
 * Sets the runoff-connection rules for site areas. Combined, sanitary and storm sewers are all
 * allowed as connection targets, an area counts as independently assignable through its flags, and
 * it counts as assigned once it has an inlet.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.RunoffSource;
using FOG.Project.HystemExtran7.Objects.VirtualArea;
using Evdania.Extran.Data.DataObjectsEnums;

namespace FOG.Project.HystemExtran7.Objects.SiteAreas
{
  internal class He7SiteAreaRunoffObjectDataset : He7SiteRunoffObjectDataset
  {
    public He7SiteAreaRunoffObjectDataset(IFogStructure structure) : base(structure)
    {
    }

    public override System.Collections.Generic.IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTarget(IFogObject fogObject, string targetField)
    {
      // The object and field are ignored, and the same three types are returned as the field
      // overload below.
      return new[]
      {
        HeSewerType.Combined,
        HeSewerType.Sanitary,
        HeSewerType.Storm,
      };
    }

    public override System.Collections.Generic.IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTargetField(string targetField)
    {
      return new[]
      {
        HeSewerType.Combined,
        HeSewerType.Sanitary,
        HeSewerType.Storm,
      };
    }

    /// <summary>
    /// For example, a He7VirtualAreaObject with a non-zero VirtualLocation counts as independent
    /// even when its IndependentAssignment flag is false.
    /// </summary>
    public override bool IsIndependentlyAssignable(IFogObject fogObject)
    {
      if (fogObject is He7VirtualAreaObject && FogValuesConverter.ToBoolean(fogObject.GetValue("VirtualLocation")))
      {
        return true;
      }
      return FogValuesConverter.ToBoolean(fogObject.GetValue("IndependentAssignment"));
    }

    public override bool IsAssigned(IFogObject fogObject)
    {
      // A null inlet and an empty string both count as unassigned.
      return !string.IsNullOrEmpty((string)fogObject.GetValue("StormInletID"));
    }
  }
}
