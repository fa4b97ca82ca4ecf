using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ESRI.ArcGIS.SystemUI;
using FOG.Common;
using FOG.Interfaces;

namespace Fog.Extension
{
    /// <summary>
    /// Keeps the FOG buttons, tools and controls of the extension in step: every instance of a command
    /// shows the same checked state, one button of a radio group is checked, one tool is chosen, and the
    /// .NET controls standing for commands follow their commands and run them when activated.
    /// </summary>
    internal sealed class FogButtonManager : IFogButtonManager
    {
        private readonly IFogConfigurationManager m_configurationManager;
        private readonly Dictionary<string, List<string>> m_radioGroups = new Dictionary<string, List<string>>();
        private readonly List<IFOGButton> m_buttons = new List<IFOGButton>();
        private readonly List<IFOGTool> m_tools = new List<IFOGTool>();
        private readonly List<IFogToolControl> m_toolControls = new List<IFogToolControl>();
        private readonly List<IFogControlled> m_controls = new List<IFogControlled>();
        private readonly Dictionary<string, List<IFOGHostControl>> m_netControls = new Dictionary<string, List<IFOGHostControl>>();
        private string m_checkedToolProgId;

        public FogButtonManager(IFogConfigurationManager configurationManager)
        {
            m_configurationManager = configurationManager;
        }

        #region Registration

        /// <summary>
        /// Adds a radio button to its group.
        /// </summary>
        public void AddButton(string groupName, string buttonProgId)
        {
            if (groupName == null || buttonProgId == null)
            {
                return;
            }

            List<string> group;
            if (!m_radioGroups.TryGetValue(groupName, out group))
            {
                m_radioGroups[groupName] = group = new List<string>();
            }

            if (!group.Contains(buttonProgId))
            {
                group.Add(buttonProgId);
            }
        }

        public void AddControl(IFogControlled control)
        {
            AddOnce(m_controls, control);
        }

        public void AddToolControl(IFogToolControl control)
        {
            AddOnce(m_toolControls, control);
        }

        public void AddButtonForEnabledStateControl(IFOGButton button)
        {
            AddOnce(m_buttons, button);
        }

        public void AddTool(IFOGTool tool)
        {
            AddOnce(m_tools, tool);
        }

        private static void AddOnce<T>(List<T> list, T item) where T : class
        {
            if (item != null && !list.Contains(item))
            {
                list.Add(item);
            }
        }

        /// <summary>
        /// Registers a .NET control standing for the command of the ProgID; it takes the state of the command
        /// and runs the command when the user activates it.
        /// </summary>
        public void RegisterNETControl(string progID, IFOGHostControl ctrl)
        {
            if (progID == null || ctrl == null)
            {
                return;
            }

            List<IFOGHostControl> controls;
            if (!m_netControls.TryGetValue(progID, out controls))
            {
                m_netControls[progID] = controls = new List<IFOGHostControl>();
            }

            if (controls.Contains(ctrl))
            {
                return;
            }

            controls.Add(ctrl);
            ctrl.ProgID = progID;
            ctrl.ActivationStateChanged += OnNetControlActivationStateChanged;

            var command = FindButtons(progID).OfType<ICommand>().FirstOrDefault();
            if (command != null)
            {
                ctrl.Enabled = command.Enabled;
                ctrl.Checked = command.Checked;
            }
        }

        public void UnregisterNETControl(string progID, IFOGHostControl ctrl)
        {
            List<IFOGHostControl> controls;
            if (progID == null || ctrl == null || !m_netControls.TryGetValue(progID, out controls))
            {
                return;
            }

            if (controls.Remove(ctrl))
            {
                ctrl.ActivationStateChanged -= OnNetControlActivationStateChanged;
            }

            if (controls.Count == 0)
            {
                m_netControls.Remove(progID);
            }
        }

        #endregion

        #region Checked state

        /// <summary>
        /// Checks the buttons of the ProgID and unchecks the other buttons of the group.
        /// </summary>
        public void SetRadioButtonChecked(string groupName, string progId)
        {
            List<string> group;
            if (groupName == null || !m_radioGroups.TryGetValue(groupName, out group))
            {
                group = new List<string> { progId };
            }

            // the others are released first, so their toolbars are hidden before the new ones are docked
            foreach (var buttonProgId in group.Where(id => id != progId))
            {
                SetButtonCheckedState(buttonProgId, false);
            }

            SetButtonCheckedState(progId, true);
        }

        /// <summary>
        /// Gives every instance of the command of the ProgID and its .NET controls the checked state.
        /// </summary>
        public void SetButtonCheckedState(string progId, bool checkedState)
        {
            foreach (var button in FindButtons(progId))
            {
                try
                {
                    if (button.CheckedState != checkedState)
                    {
                        button.CheckedState = checkedState;
                    }
                }
                catch (Exception exc)
                {
                    Trace.WriteLine(exc.ToString());
                }
            }

            ForEachNetControl(progId, ctrl => ctrl.Checked = checkedState);
        }

        /// <summary>
        /// Marks the tool of the ProgID as the chosen tool.
        /// </summary>
        public void CheckToolButton(string progId)
        {
            if (m_checkedToolProgId != null && m_checkedToolProgId != progId)
            {
                ForEachNetControl(m_checkedToolProgId, ctrl => ctrl.Checked = false);
            }

            m_checkedToolProgId = progId;
            ForEachNetControl(progId, ctrl => ctrl.Checked = true);
        }

        /// <summary>
        /// No tool is chosen any more.
        /// </summary>
        public void UncheckToolButtons()
        {
            if (m_checkedToolProgId != null)
            {
                ForEachNetControl(m_checkedToolProgId, ctrl => ctrl.Checked = false);
            }

            m_checkedToolProgId = null;
        }

        #endregion

        #region Enabled state

        public void SetToolButtonEnableState(string progId, bool enabled)
        {
            ForEachNetControl(progId, ctrl => ctrl.Enabled = enabled);
        }

        public void SetButtonEnableState(string progId, bool enabled)
        {
            ForEachNetControl(progId, ctrl => ctrl.Enabled = enabled);
        }

        /// <summary>
        /// The .NET controls take the enabled state of their commands; the controlled windows are enabled
        /// while a user is logged on.
        /// </summary>
        public void SynchronizeButtonsEnableState()
        {
            foreach (var entry in m_netControls.ToArray())
            {
                var command = FindButtons(entry.Key).OfType<ICommand>().FirstOrDefault();
                if (command == null)
                {
                    continue;
                }

                bool enabled = command.Enabled;
                foreach (var ctrl in entry.Value.ToArray())
                {
                    ctrl.Enabled = enabled;
                }
            }

            bool userLoggedOn = m_configurationManager != null && m_configurationManager.CurrentUser != null;
            foreach (var control in m_controls.ToArray())
            {
                try
                {
                    control.ChangeEnableState(userLoggedOn);
                }
                catch (Exception exc)
                {
                    Trace.WriteLine(exc.ToString());
                }
            }
        }

        #endregion

        /// <summary>
        /// Tells every registered button, tool and control that the current project changed.
        /// </summary>
        public void NotifyThatCurrentProjectChanged()
        {
            var listeners = m_buttons.Cast<object>()
                .Concat(m_tools)
                .Concat(m_toolControls)
                .Concat(m_controls)
                .OfType<IFogProjectChangeListener>()
                .Distinct()
                .ToArray();

            foreach (var listener in listeners)
            {
                try
                {
                    listener.CurrentProjectChanged();
                }
                catch (Exception exc)
                {
                    Trace.WriteLine(exc.ToString());
                }
            }

            SynchronizeButtonsEnableState();
        }

        private IEnumerable<IFOGButton> FindButtons(string progId)
        {
            return m_buttons.Where(button => button.ButtonProgID == progId).ToArray();
        }

        private void ForEachNetControl(string progId, Action<IFOGHostControl> action)
        {
            List<IFOGHostControl> controls;
            if (progId == null || !m_netControls.TryGetValue(progId, out controls))
            {
                return;
            }

            foreach (var ctrl in controls.ToArray())
            {
                action(ctrl);
            }
        }

        /// <summary>
        /// A .NET control activated by the user runs its command: a registered instance of the command, else
        /// the command item of the application.
        /// </summary>
        private void OnNetControlActivationStateChanged(object sender, EventArgs e)
        {
            var ctrl = sender as IFOGHostControl;
            if (ctrl == null || ctrl.ProgID == null)
            {
                return;
            }

            try
            {
                var command = FindButtons(ctrl.ProgID).OfType<ICommand>().FirstOrDefault();
                if (command != null)
                {
                    if (command.Enabled)
                    {
                        command.OnClick();
                    }
                    return;
                }

                var application = m_configurationManager == null ? null : m_configurationManager.Application;
                if (application != null)
                {
                    var commandItem = new ApplicationContext(application).GetCommandItem(ctrl.ProgID);
                    if (commandItem != null)
                    {
                        commandItem.Execute();
                    }
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(exc.ToString());
            }
        }
    }
}
