/*
 * Base class for objects that watch a WinForms control and report its edits. Derived classes raise
 * the DataChanged and AdditionalEditorRequested events through the protected helpers, passing the
 * control as the sender. While IgnoreAllChangeEvents is set, DataChanged is suppressed but editor
 * requests still go out.
 */
using System;
using System.Windows.Forms;

namespace FOG.Project.Objects.ObjectControl.Events
{
    abstract class ControlEventInterpreter : IControlEventInterpreter, IDisposable
    {
        public abstract bool CanHandle(Control control);
        public abstract void SubscribeToChangeEvent(FogDataControlStrategy controlStrategy);

        protected ControlEventInterpreter(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            Name = name;
        }

        protected ControlEventInterpreter()
        {
            // Without an explicit name, the runtime type's full name is used, so each subclass
            // gets a distinct name.
            Name = GetType().FullName;
        }

        ~ControlEventInterpreter()
        {
            Dispose(false);
        }

        public string Name { get; private set; }

        public bool IgnoreAllChangeEvents { get; set; }

        public event EventHandler DataChanged;

        protected void OnDataChanged(Control control)
        {
            if(IgnoreAllChangeEvents)
            {
                return;
            }

            DataChanged?.Invoke(control, EventArgs.Empty);
        }

        public event EventHandler AdditionalEditorRequested;

        protected void OnAdditionalEditorRequested(Control control)
        {
            AdditionalEditorRequested?.Invoke(control, EventArgs.Empty);
        }

        #region Dispose Implementation

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases nothing itself; called from Dispose, it only stops the finalizer from running
        /// later.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
        }

        #endregion
    }
}
