/*
 * A disposable adapter that recognises a Windows Forms control and subscribes to its changes
 * through a control strategy. It reports those changes as events that a flag can make it ignore.
 */
using System;
using System.Windows.Forms;

namespace FOG.Project.Objects.ObjectControl.Events
{
    public interface IControlEventInterpreter : IDisposable
    {
        string Name { get; }

        bool CanHandle(Control control);

        void SubscribeToChangeEvent(FogDataControlStrategy controlStrategy);

        event EventHandler DataChanged;
        event EventHandler AdditionalEditorRequested;

        bool IgnoreAllChangeEvents { get; set; }
    }
}
