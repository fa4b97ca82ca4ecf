/*
 * Runs the global unique-id check but reports manholes, supports and basins as unsupported, so the
 * base validator leaves those elements out.
 */
using FOG.Interfaces;
using FOG.Project.Validation;
using FOG.Project.Validation.Layers;

namespace FOG.Project.HystemExtran7.Validation.UniqueId
{
    [FogUniqueIdValidator(IsGlobal = true)]
    internal class HeNotUniqueGlobalIdValidator : FogNotUniqueGlobalIdValidator
    {
        public HeNotUniqueGlobalIdValidator(IFogStructure structure)
            : base(structure)
        {
        }

        protected override bool IsUnsupportedElement(IFogElement element)
        {
            return element.ClassType == ObjectClassType.Manholes 
                || element.ClassType == ObjectClassType.Support
                || element.ClassType == ObjectClassType.Basin;
        }
    }
}
