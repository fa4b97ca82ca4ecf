/*
 * Closes a form with a Cancel result whenever the repository reports that the current project
 * changed. Initialialize stores the repository and subscribes to that event. Dispose unsubscribes
 * and clears both references, while the finalizer path only clears them without unsubscribing.
 */
using System;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Project.GUI
{
    public class CloseOnProjectChangedMediator : IDisposable
    {
        private IFogProjectRepository m_repository = null;

        ~CloseOnProjectChangedMediator()
        {
            this.Dispose(false);
        }

        public Form Dialog
        {
            get;
            set;
        }

        /// <summary>
        /// Dialog must be set before the event can fire, since the handler uses it without a check.
        /// </summary>
        public void Initialialize(IFogProjectRepository repository)
        {
            m_repository = repository;
            BindCurrentProjectChangedEvent();
        }

        protected void BindCurrentProjectChangedEvent()
        {
            m_repository.OnCurrentProjectChanged += new IFOGProjectRepository_CurrentProjectChangedEventHandler(CurrentProjectChanged);
        }

        protected void UnbindCurrentProjectChangedEvent()
        {
            try
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the earlier subscription. Any exception here is swallowed.
                m_repository.OnCurrentProjectChanged -= new IFOGProjectRepository_CurrentProjectChangedEventHandler(CurrentProjectChanged);
            }
            catch
            {
                ;
            }
        }

        private void CurrentProjectChanged()
        {
            Dialog.DialogResult = DialogResult.Cancel;
            Dialog.Close();
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnbindCurrentProjectChangedEvent();
                // Finalization is suppressed only after an explicit Dispose, once the handler has
                // been detached.
                GC.SuppressFinalize(this);
            }
            m_repository = null;
            Dialog = null;
        }
        #endregion
    }
}
