using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fog.Project.HE7Flooding2D;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.FOG2DTools.ProcessManagement
{
    /// <summary>
    /// Lists the external 2D processes (model generator, simulation, clipper) that were started,
    /// with their state and progress, and lets the user stop a running one. Closing the window
    /// only hides it, because one window serves the whole session.
    /// </summary>
    public class ProcessManagerForm : Form
    {
        private readonly ListView m_processList;
        private readonly Button m_killButton;
        private readonly Dictionary<IProcessStarter, ListViewItem> m_items = new Dictionary<IProcessStarter, ListViewItem>();

        public ProcessManagerForm()
        {
            Text = "Process Manager";
            Width = 560;
            Height = 300;
            ShowInTaskbar = false;

            m_processList = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                MultiSelect = false,
                HideSelection = false
            };
            m_processList.Columns.Add("Name", 160);
            m_processList.Columns.Add("Id", 60);
            m_processList.Columns.Add("State", 200);
            m_processList.Columns.Add("Progress", 70);
            m_processList.SelectedIndexChanged += (sender, args) => UpdateKillButton();

            m_killButton = new Button { Text = "Stop", Dock = DockStyle.Bottom, Enabled = false };
            m_killButton.Click += KillButtonClick;

            Controls.Add(m_processList);
            Controls.Add(m_killButton);
            // The processes report on threads of their own, which the window hands to the thread that
            // made it (Invoke), also before it is first shown.
            CreateHandle();
        }

        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Adds a started process to the list and follows its messages until it exits.
        /// </summary>
        public void AddProcessStarter(IProcessStarter starter)
        {
            if (starter == null)
            {
                throw new ArgumentNullException("starter");
            }
            RunOnUiThread(() =>
            {
                var item = new ListViewItem(new[] { starter.Name, starter.Id.ToString(), string.Empty, string.Empty }) { Tag = starter };
                m_items[starter] = item;
                m_processList.Items.Add(item);
                UpdateKillButton();
            });
            starter.ProgressChanged += args => SetColumn(starter, 3, args.Progress + " %");
            starter.StateChanged += args => SetColumn(starter, 2, args.Message);
            starter.ErrorOccured += args => SetColumn(starter, 2, args.Message);
            starter.WarningOccured += args => SetColumn(starter, 2, args.Message);
            starter.Finished += args => SetColumn(starter, 2, args.Message);
            starter.Exited += args => SetColumn(starter, 2, args.Message);
            starter.GisData += args => RunOnUiThread(() => ShowGisData(args));
        }

        /// <summary>
        /// Points and lines a process reports (for example the places of warnings) are shown as
        /// temporary layers of the map.
        /// </summary>
        private void ShowGisData(GisEventArgs args)
        {
            if (Structure == null)
            {
                return;
            }
            var layerCreator = new TemporaryLayerCreator(Structure);
            if (args.Points != null && args.Points.Count > 0)
            {
                layerCreator.ShowPointsAsLayer(args.Points, args.Message, args.Sender);
            }
            if (args.Lines != null && args.Lines.Count > 0)
            {
                layerCreator.ShowLinesAsLayer(args.Lines, args.Message, args.Sender);
            }
        }

        private void SetColumn(IProcessStarter starter, int column, string text)
        {
            RunOnUiThread(() =>
            {
                ListViewItem item;
                if (m_items.TryGetValue(starter, out item))
                {
                    item.SubItems[column].Text = text ?? string.Empty;
                }
                UpdateKillButton();
            });
        }

        private void RunOnUiThread(Action action)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private IProcessStarter SelectedStarter
        {
            get
            {
                return m_processList.SelectedItems.Count == 1 ? m_processList.SelectedItems[0].Tag as IProcessStarter : null;
            }
        }

        private void UpdateKillButton()
        {
            IProcessStarter starter = SelectedStarter;
            m_killButton.Enabled = starter != null && starter.IsRunning;
        }

        private void KillButtonClick(object sender, EventArgs e)
        {
            IProcessStarter starter = SelectedStarter;
            if (starter != null && starter.IsRunning)
            {
                starter.Kill();
            }
            UpdateKillButton();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                return;
            }
            base.OnFormClosing(e);
        }
    }
}
