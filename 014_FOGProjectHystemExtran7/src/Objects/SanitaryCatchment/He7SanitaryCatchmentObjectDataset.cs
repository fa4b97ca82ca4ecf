/*
 * Connection rules for sanitary catchments in the runoff dataset. For any object and field,
 * combined, sanitary and storm sewers are all offered as connection targets. Every object may be
 * assigned, and an object counts as assigned once its InletID is non-empty.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.SanitaryCatchment;

internal class He7SanitaryCatchmentObjectDataset : He7RunoffObjectDataset
{
    public He7SanitaryCatchmentObjectDataset(IFogStructure structure) : base(structure)
    {
    }

    public override IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTarget(IFogObject fogObject, string targetField)
    {
        // The object plays no part; the result depends only on the field, and that method ignores
        // the field too.
        return GetCompatibleConnectionTypesForSearchTargetField(targetField);
    }

    public override IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTargetField(string targetField)
    {
        return new[]
        {
            HeSewerType.Combined, HeSewerType.Sanitary, HeSewerType.Storm
        };
    }

    public override bool CanAssign(IFogObject fogObject)
    {
        //Bei der Suche dürfen auch Flächen ohne Anbindungsinformation angezeigt werden
        return true;
    }

    public override bool IsAssigned(IFogObject fogObject)
    {
        // A null InletID casts to null and counts as unassigned, the same as an empty string.
        var inletId = (string)fogObject.GetValue("InletID");
        return !string.IsNullOrEmpty(inletId);
    }
}
