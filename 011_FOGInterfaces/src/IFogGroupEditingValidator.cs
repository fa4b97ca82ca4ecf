/*
 * Validates the objects of a group-editing context and exposes the individual results and an
 * overall result type.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogGroupEditingValidator
    {
        void ValidateObjects(IFogGroupEditingContext groupEditingFactory);
        IList<IFogObjectValidationResult> ValidationResults { get; }
        FogObjectValidationResultTypes ResultSummary { get; }
    }
}
