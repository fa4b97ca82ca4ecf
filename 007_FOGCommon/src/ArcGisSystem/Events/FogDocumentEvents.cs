/*
 * Base class for document lifecycle events: new, open, close, before close, active view changed
 * and save. The void notifications share one pattern: they invoke subscribers when any exist and
 * trace exceptions instead of rethrowing them. Before-close collects a boolean from the handlers
 * instead. Save uses a standard EventHandler raised with this object as sender.
 */
using System;
using System.Diagnostics;
using FOG.Interfaces;

namespace FOG.Common.ArcGisSystem.Events
{
    public abstract class FogDocumentEvents
    {
        public event IFOGDocumentEvents_NewDocumentEventHandler NewDocument;

        public event IFOGDocumentEvents_OpenDocumentEventHandler OpenDocument;

        public event IFOGDocumentEvents_CloseDocumentEventHandler CloseDocument;

        public event IFOGDocumentEvents_BeforeCloseDocumentEventHandler BeforeCloseDocument;

        public event IFOGDocumentEvents_ActiveViewChangedEventHandler ActiveViewChanged;

        public event EventHandler SaveDocument;

        protected virtual void OnOpenDocument()
        {
            try
            {
                if (OpenDocument != null) OpenDocument();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        protected virtual void OnNewDocument()
        {
            try
            {
                if (NewDocument != null) NewDocument();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        protected virtual void OnCloseDocument()
        {
            try
            {
                if (CloseDocument != null) CloseDocument();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        protected virtual bool OnBeforeCloseDocument()
        {
            if (BeforeCloseDocument == null)
                return false;

            try
            {
                try
                {
                    var result = false;
                    // Each handler is called on its own, so one that throws does not stop the
                    // others and adds nothing to the result. Because || short-circuits, once a
                    // handler returns true the remaining handlers are not called. With handlers
                    // returning false, true and false, the third never runs and the result is
                    // true.
                    foreach (var action in BeforeCloseDocument.GetInvocationList())
                    {
                        try
                        {
                            result = result || (bool)action.DynamicInvoke();
                        }
                        catch
                        {
                            // ignored
                        }
                    }
                    return result;
                }
                catch
                {
                    // This fallback runs only if iterating fails. It calls the whole chain at
                    // once, which returns the last handler's value, and any exception there yields
                    // false.
                    return BeforeCloseDocument();
                }
            }
            catch
            {
                return false;
            }

        }

        protected virtual void OnActiveViewChanged()
        {
            try
            {
                if (ActiveViewChanged != null) ActiveViewChanged();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        public virtual void OnSaveDocument()
        {
            // Unlike the other raisers, this one is public and has no try/catch, so handler
            // exceptions reach the caller.
            SaveDocument?.Invoke(this, EventArgs.Empty);
        }
    }
}
