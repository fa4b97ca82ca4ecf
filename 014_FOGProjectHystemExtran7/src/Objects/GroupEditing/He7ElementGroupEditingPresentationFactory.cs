/*
 * Hands out a new He7ElementGroupEditingPresentation on every call, so callers never share one
 * instance.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.GroupEditing
{
    class He7ElementGroupEditingPresentationFactory : IFogElementGroupEditingPresentationFactory
    {
        public IFogElementGroupEditingPresentation GetElementGroupEditingPresentation()
        {
            return new He7ElementGroupEditingPresentation();
        }
    }
}
