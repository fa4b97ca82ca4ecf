/*
 * Disposable editing context: editor events and whether the current project is being edited.
 */
using System;

namespace FOG.Interfaces
{
    public interface IFogProjectEditingContext : IDisposable
    {
        IFogEditorEvents EditorEvents{get;}

        bool IsEditingCurrentProject { get;}
    }
}
