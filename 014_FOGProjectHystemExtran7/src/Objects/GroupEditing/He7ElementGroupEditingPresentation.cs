/*
 * Gives the Pipe element's Width and Diameter fields profile width and height captions in group
 * editing; every other element and field pair keeps the base caption.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects.GroupEditing;

namespace FOG.Project.HystemExtran7.Objects.GroupEditing
{
    class He7ElementGroupEditingPresentation: FogElementGroupEditingPresentation
    {
        protected override string GetCaption(IFogElement element, string internalFieldName)
        {
            if ((element.InternalName == "Pipe") && 
                (internalFieldName == "Width"))
                return Resources.PROFILE_WIDTH;
            // Both checks must hold, so a Diameter field on any element other than Pipe keeps its
            // base caption.
            if ((element.InternalName == "Pipe") && (internalFieldName == "Diameter"))
                return Resources.PROFILE_HEIGHT;
            return base.GetCaption(element, internalFieldName);
        }
    }
}
