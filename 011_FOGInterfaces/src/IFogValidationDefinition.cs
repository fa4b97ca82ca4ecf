/*
 * Combines layer and object validation definitions and holds a list of validators that callers can
 * change.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogValidationDefinition: IFogLayerValidationDefinition, IFogObjectValidationDefinition
    {
        IList<IFogValidator> Validators { get;}
    }
}
