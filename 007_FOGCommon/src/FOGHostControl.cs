using System;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;

namespace FOG.Common
{
    /// <summary>
    /// A push button on a form that stands for a host command, found by its ProgID: a click runs
    /// the command; the program's button manager sets whether it is checked and enabled.
    /// </summary>
    public class FOGHostControl : CheckBox, IFOGHostControl
    {
        private IApplication m_application;

        public event EventHandler ActivationStateChanged;

        public FOGHostControl()
        {
            Appearance = Appearance.Button;
            AutoCheck = false;
        }

        /// <summary>
        /// ProgID of the command the button stands for.
        /// </summary>
        [DefaultValue(null)]
        public string ProgID { get; set; }

        public void Initialize(IApplication app)
        {
            m_application = app;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            RaiseActivationStateChanged();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            RaiseActivationStateChanged();
        }

        private void RaiseActivationStateChanged()
        {
            var handler = ActivationStateChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs the command, when the button knows the host and the host knows the command.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (m_application == null || string.IsNullOrEmpty(ProgID))
            {
                return;
            }
            UID uid = new UIDClass();
            uid.Value = ProgID;
            ICommandItem commandItem = m_application.Document.CommandBars.Find(uid, false, false);
            if (commandItem != null)
            {
                commandItem.Execute();
            }
        }
    }
}
