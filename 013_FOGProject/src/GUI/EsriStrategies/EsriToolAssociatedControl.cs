/*
 * Abstract base for a control tied to a map tool: subclasses report whether the tool should be
 * active and synchronize on deactivation, and they raise ToolSwitched through OnToolSwitched.
 */
using System;

namespace FOG.Project.GUI.EsriStrategies
{
    public abstract class EsriToolAssociatedControl : IDisposable
    {
        #region Tool Control Members

        public abstract void Initialize();

        public abstract Boolean ShouldToolBeActive { get; }

        public abstract void SynchronizeWithDeactivated();

        public event EventHandler ToolSwitched;

        protected void OnToolSwitched()
        {
            var handler = ToolSwitched;
            handler?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // The finalizer is suppressed only on explicit disposal, so Dispose(false) from
                // the finalizer never follows a Dispose call.
                GC.SuppressFinalize(this);
            }
        }

        #endregion

        ~EsriToolAssociatedControl()
        {
            Dispose(false);
        }


    }
}
