/*
 * Presses CancelButton whenever the repository reports a change of the current project.
 * Initialialize stores the repository and subscribes. CancelButton must be assigned before that
 * event fires, because the handler clicks it without a null check. Dispose unsubscribes and clears
 * both references. The finalizer only clears them and does not touch the repository.
 */
using FOG.Common;
using FOG.Interfaces;
using System;
using System.Windows.Forms;

namespace FOG.Project.GUI
{
    public class CancelOnProjectChangedMediator : IDisposable
    {
        private IFogProjectRepository m_repository;

        ~CancelOnProjectChangedMediator()
        {
            Dispose(false);
        }

        public Button CancelButton { get; set; }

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
                // A newly created delegate still removes the earlier subscription, because
                // delegate equality compares target and method. Any exception here is swallowed so
                // that disposal continues.
                m_repository.OnCurrentProjectChanged -= new IFOGProjectRepository_CurrentProjectChangedEventHandler(CurrentProjectChanged);
            }
            catch
            {
            }
        }

        private void CurrentProjectChanged()
        {
            CancelButton.PerformClick();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnbindCurrentProjectChangedEvent();
                GC.SuppressFinalize(this);
            }

            m_repository = null;
            CancelButton = null;
        }

    }
}
