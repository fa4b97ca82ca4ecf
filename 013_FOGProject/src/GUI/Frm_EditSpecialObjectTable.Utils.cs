/*
 * Closes Dialog with a Cancel result just before the repository closes its project. Initialialize
 * stores the repository and subscribes to OnBeforeProjectClosed through the bind method. Dialog
 * must be assigned before that event fires. Dispose unsubscribes and clears both references, while
 * the finalizer only clears them.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.GUI
{
    public class CloseOnProjectClosedMediator : IDisposable
    {
        private IFogProjectRepository m_repository;

        ~CloseOnProjectClosedMediator()
        {
            Dispose(false);
        }

        public Form Dialog { get; set; }

        public void Initialialize(IFogProjectRepository repository)
        {
            m_repository = repository;
            BindCurrentProjectChangedEvent();
        }

        protected void BindCurrentProjectChangedEvent()
        {
            m_repository.OnBeforeProjectClosed += new IFOGProjectRepository_BeforeProjectClosedEventHandler(OnBeforeProjectClosed);
        }

        protected void UnbindCurrentProjectChangedEvent()
        {
            try
            {
                m_repository.OnBeforeProjectClosed -= new IFOGProjectRepository_BeforeProjectClosedEventHandler(OnBeforeProjectClosed);
            }
            catch
            {
            }
        }

        private void OnBeforeProjectClosed()
        {
            // DialogResult is set before Close, so a caller showing the dialog modally receives
            // Cancel.
            Dialog.DialogResult = DialogResult.Cancel;
            Dialog.Close();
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
            Dialog = null;
        }

    }
}
