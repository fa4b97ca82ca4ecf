/*
 * Extends a validation definition with two object-editing warning flags and its list of object
 * validators.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogObjectValidationDefinition : IFogAnyValidationDefinition
    {
        bool IsObjectEditingWarningConfigurable { get; set; }
        bool IsObjectEditingWarningsOn { get; set; }

        IList<IFogObjectValidator> Validators { get;}
    }
}
