/*
 * Returns a new, uninitialized presentation on every call; the caller must run Initialize with the
 * element.
 */
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
    internal class FogElementGroupEditingPresentationFactory : IFogElementGroupEditingPresentationFactory
    {
        public IFogElementGroupEditingPresentation GetElementGroupEditingPresentation()
        {
            return new FogElementGroupEditingPresentation();
        }
    }
}
