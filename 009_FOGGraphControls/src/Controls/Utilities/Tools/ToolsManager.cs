/*
 * Routes the mouse events of the chart's draw surface to tools. On a press the tool is chosen
 * once: a default tool bound to the pressed button wins unless it is already current; otherwise
 * the current tool gets the press if it accepts the event. That pressed tool then receives the
 * moves and the release. Setting Mode picks the current tool by its code and updates the checked
 * state of the associated toolbar buttons. Subclasses can rewrite event arguments through
 * ToToolEventArgs. Dispose detaches the surface handlers attached in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.GraphControls.Controls.Utilities.Tools
{
    /// <summary>
    /// Hands the mouse events of a chart's draw surface to the current tool. A default tool bound to a
    /// mouse button gets the events of that button whatever tool is current. Each tool can have a
    /// toolbar button: pressing it makes the tool current, and the button of the current tool is checked.
    /// </summary>
    public class ToolsManager : IDisposable
    {
        private readonly FogChart m_mainDrawingControl;
        private readonly List<GraphicControlTool> m_tools = new List<GraphicControlTool>();
        /// <summary>
        /// Holds one button per tool; associating a tool again replaces the stored button.
        /// </summary>
        private readonly Dictionary<GraphicControlTool, ToolStripButton> m_buttons =
            new Dictionary<GraphicControlTool, ToolStripButton>();
        /// <summary>
        /// Holds one default tool per mouse button; a later AddDefaultTool for the same button
        /// replaces the earlier one.
        /// </summary>
        private readonly Dictionary<MouseButtons, GraphicControlTool> m_defaultTools =
            new Dictionary<MouseButtons, GraphicControlTool>();
        private GraphicControlTool m_currentTool;
        private GraphicControlTool m_pressedTool;
        /// <summary>
        /// Starts as None, so no tool is current until Mode is set.
        /// </summary>
        private FogChartToolCode m_mode = FogChartToolCode.None;

        public ToolsManager(FogChart mainDrawingControl)
        {
            m_mainDrawingControl = mainDrawingControl;
            Control surface = mainDrawingControl.DrawSurface;
            surface.MouseDown += DrawSurface_MouseDown;
            surface.MouseMove += DrawSurface_MouseMove;
            surface.MouseUp += DrawSurface_MouseUp;
            surface.MouseClick += DrawSurface_MouseClick;
            surface.MouseDoubleClick += DrawSurface_MouseDoubleClick;
        }

        public FogChart MainDrawingControl
        {
            get { return m_mainDrawingControl; }
        }

        public IEnumerable<GraphicControlTool> Tools
        {
            get { return m_tools; }
        }

        /// <summary>
        /// The mode of the current tool. A mode no tool has leaves no tool current.
        /// </summary>
        public FogChartToolCode Mode
        {
            get { return m_mode; }
            set
            {
                m_mode = value;
                // Find returns the first added tool with the code, or null. If several tools share
                // a code, the earliest one becomes current.
                m_currentTool = m_tools.Find(tool => tool.Mode == value);
                foreach (KeyValuePair<GraphicControlTool, ToolStripButton> pair in m_buttons)
                    pair.Value.Checked = pair.Key == m_currentTool;
            }
        }

        public void AddTool(GraphicControlTool tool)
        {
            // Adding the same instance twice does nothing, so a tool can be passed to both
            // AddDefaultTool and AssociateToolAndButton.
            if (m_tools.Contains(tool))
                return;
            tool.MainDrawingControl = m_mainDrawingControl;
            m_tools.Add(tool);
        }

        public void AddDefaultTool(GraphicControlTool tool, MouseButtons button)
        {
            AddTool(tool);
            m_defaultTools[button] = tool;
        }

        public virtual void AssociateToolAndButton(GraphicControlTool tool, ToolStripButton button)
        {
            AddTool(tool);
            m_buttons[tool] = button;
            // The click sets Mode by code, so the tool that becomes current is the first one
            // registered with that code.
            button.Click += (sender, e) => Mode = tool.Mode;
            // The initial checked state follows the tool that is current when the association is
            // made.
            button.Checked = tool == m_currentTool;
        }

        protected virtual MouseEventArgs ToToolEventArgs(MouseEventArgs e)
        {
            return e;
        }

        private GraphicControlTool GetTool(MouseEventArgs e, MouseEventType eventType)
        {
            GraphicControlTool defaultTool;
            // A default tool takes its button without consulting AcceptMouseEvent. For example,
            // with a pan tool bound to the middle button and a select tool current, a middle press
            // goes to pan. Once the default tool is itself current, it is filtered like any
            // current tool.
            if (m_defaultTools.TryGetValue(e.Button, out defaultTool) && defaultTool != m_currentTool)
                return defaultTool;
            if (m_currentTool != null && m_currentTool.AcceptMouseEvent(m_mainDrawingControl.DrawSurface, e, eventType))
                return m_currentTool;
            return null;
        }

        private void DrawSurface_MouseDown(object sender, MouseEventArgs e)
        {
            // The chosen tool is stored, or null, so the moves and release of this press reach the
            // same tool even if Mode changes during the drag.
            m_pressedTool = GetTool(e, MouseEventType.MouseUpDown);
            if (m_pressedTool != null)
                m_pressedTool.OnMouseDown((Control)sender, ToToolEventArgs(e));
        }

        private void DrawSurface_MouseMove(object sender, MouseEventArgs e)
        {
            // Without a press, moves go to the current tool, so it can react to hovering.
            GraphicControlTool tool = m_pressedTool ?? m_currentTool;
            if (tool != null)
                tool.OnMouseMove((Control)sender, ToToolEventArgs(e));
        }

        private void DrawSurface_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_pressedTool == null)
                return;
            GraphicControlTool tool = m_pressedTool;
            // The pressed tool is cleared before the call, so later moves fall back to the current
            // tool even if OnMouseUp throws.
            m_pressedTool = null;
            tool.OnMouseUp((Control)sender, ToToolEventArgs(e));
        }

        private void DrawSurface_MouseClick(object sender, MouseEventArgs e)
        {
            // Click and double click choose a tool anew with their own event type, independently
            // of the tool chosen on the press.
            GraphicControlTool tool = GetTool(e, MouseEventType.Click);
            if (tool != null)
                tool.OnMouseClick((Control)sender, ToToolEventArgs(e));
        }

        private void DrawSurface_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            GraphicControlTool tool = GetTool(e, MouseEventType.DoubleClick);
            if (tool != null)
                tool.OnMouseDoubleClick((Control)sender, ToToolEventArgs(e));
        }

        /// <summary>
        /// Stops listening to the draw surface.
        /// </summary>
        public void Dispose()
        {
            // Detaches exactly the handlers attached in the constructor; the tools and buttons are
            // left as they are.
            Control surface = m_mainDrawingControl.DrawSurface;
            surface.MouseDown -= DrawSurface_MouseDown;
            surface.MouseMove -= DrawSurface_MouseMove;
            surface.MouseUp -= DrawSurface_MouseUp;
            surface.MouseClick -= DrawSurface_MouseClick;
            surface.MouseDoubleClick -= DrawSurface_MouseDoubleClick;
        }
    }
}
