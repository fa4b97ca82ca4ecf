/*
 * Gathers change notifications from many kinds of WinForms controls into one ControlChanged event
 * and one AdditionalEditorRequested event. The constructor builds a set of interpreters and
 * subscribes to each interpreter's events. SubscribeControl then gives each control strategy to an
 * interpreter that accepts its control, and that interpreter hooks the control's own change event.
 * Ignoring works at two levels: the interpreters stop raising DataChanged, and this class drops
 * both kinds of event while its flag is set. Dispose unhooks and disposes every interpreter.
 */
using System;
using System.Windows.Forms;

namespace FOG.Project.Objects.ObjectControl.Events
{
    class PropertyControlEvents : IDisposable
    {
        private readonly ControlEventInterpreterCollection m_controlInterpretors;

        public PropertyControlEvents()
        {
            m_controlInterpretors = new ControlEventInterpreterCollection();
            // When more than one interpreter accepts a control, the order of this list can decide
            // which one gets it.
            m_controlInterpretors.AddRange(new IControlEventInterpreter[]
            {
                new CheckBoxControlEventInterpreter(),
                new RadioButtonControlEventInterpreter(),
                new FogDomainControlEventInterpreter(),
                new NumericUpDownControlEventInterpreter(), 
                new TextBoxControlEventInterpreter(),
                new FogTableFieldControlInterpreter(),
                new DefaultControlEventInterpretor()
            });

            foreach (IControlEventInterpreter interpretor in m_controlInterpretors)
            {
                interpretor.DataChanged += OnInternalControlChanged;
                interpretor.AdditionalEditorRequested += OnInternalRequestForAdditionalEditor;
            }
        }

        ~PropertyControlEvents()
        {
            Dispose(false);
        }

        public void SubscribeControl(FogDataControlStrategy controlStrategy)
        {
            IControlEventInterpreter interpretor = m_controlInterpretors.FirstOrDefaultInterpretorForControl(controlStrategy.Control);
            // A null result means no interpreter accepted this control type, so the call fails
            // rather than leaving the control unwatched.
            if(interpretor == null)
            {
                throw new InvalidOperationException("No interpretor for control strategy with control type " + controlStrategy.Control.GetType());
            }
            interpretor.SubscribeToChangeEvent(controlStrategy);
        }

        public void SetIgnoreAllChangeEvents()
        {
            // The local flag also blocks editor requests, which the interpreters' own flag does
            // not filter.
            IgnoreAllChangeEvents = true;
            m_controlInterpretors.SetIgnoreAllChangeEvents();
        }

        public void ListenToAllChangeEvents()
        {
            IgnoreAllChangeEvents = false;
            m_controlInterpretors.ListenToAllChangeEvents();
        }

        private bool IgnoreAllChangeEvents { get; set; }

        private void OnInternalControlChanged(object sender, EventArgs e)
        {
            if(IgnoreAllChangeEvents)
            {
                return;
            }

            // Interpreters raise events with the control as the sender, so this cast relies on
            // that convention.
            OnControlChanged((Control)sender);
        }

        public event EventHandler ControlChanged;
        
        private void OnControlChanged(Control control)
        {
            ControlChanged?.Invoke(control, EventArgs.Empty);
        }

        private void OnInternalRequestForAdditionalEditor(object sender, EventArgs e)
        {
            if (IgnoreAllChangeEvents)
            {
                return;
            }

            OnAdditionalEditorRequested((Control)sender);
        }

        public event EventHandler AdditionalEditorRequested;
        protected void OnAdditionalEditorRequested(Control sender)
        {
            AdditionalEditorRequested?.Invoke(sender, EventArgs.Empty);
        }

        #region Dispose Implementation
        
        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Handlers are removed before each interpreter is disposed, so a late event cannot
                // reach this object.
                foreach (IControlEventInterpreter interpretor in m_controlInterpretors)
                {
                    interpretor.DataChanged -= OnInternalControlChanged;
                    interpretor.AdditionalEditorRequested -= OnInternalRequestForAdditionalEditor;
                    interpretor.Dispose();
                }
                GC.SuppressFinalize(this);
            }
            // This runs on both paths, so the finalizer also empties the collection; unhooking and
            // disposing happen only on an explicit Dispose.
            m_controlInterpretors.Clear();
        }

        #endregion
    }
}
