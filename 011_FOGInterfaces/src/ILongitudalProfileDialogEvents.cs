/*
 * Declares the dialog's events: physical extent changes, accepting or declining a change, editing
 * a pipe or a manhole, surface picture changes and object selection. Accept and decline share one
 * delegate type, as do the pipe and manhole edit events.
 */
using FOG.Interfaces;

namespace FOG.Interfaces
{
    public interface ILongitudalProfileDialogEvents
    {
        event OnPhysicalExtentChanged PhysicalExtentChanged;
        
        event OnChangeEvents OnChangeAccept;
        
        event OnChangeEvents OnChangeDecline;

        event OnEditObject OnEditPipe;

        event OnEditObject OnEditManhole;

        event OnChangePicture OnChangeSurfacePicture;

        event OnSelectObject OnSelectObjects;
    }
}
