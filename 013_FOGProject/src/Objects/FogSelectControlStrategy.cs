/*
 * Ties a named checkbox to a map selection tool. The checkbox is wrapped as the tool's button, and
 * when the tool requests activation, the selection tool is activated with this control's group
 * name and name. InitilizeSelectionHandling must run first, since it creates SelectionToolStrategy
 * and subscribes to its request event.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI.EsriStrategies;
using System;
using System.Windows.Forms;

namespace FOG.Project.Objects
{
    public class FogSelectControlStrategy : FogNamedControlStrategy
    {
        public FogSelectControlStrategy(string name, string groupName, CheckBox control)
            : base(name)
        {
            this.GroupName = groupName;
            this.Control = control;
        }

        public string GroupName { get; set; }
        public CheckBox Control { get; set; }
        public MapSelectionToolStrategy SelectionToolStrategy { get; set; }

        public void InitilizeSelectionHandling(FOG.Common.ApplicationContext context)
        {
            SelectionToolStrategy = new MapSelectionToolStrategy()
            {
                Context = context,
                ToolButton = new EsriToolAssociatedCheckbox(Control)
            };
            SelectionToolStrategy.ToolActivationRequested += OnToolActivationRequested;
            SelectionToolStrategy.Initialize();
        }

        private void OnToolActivationRequested(object sender, EventArgs eventArgs)
        {
            // The activation array holds the group name first, then the strategy's name.
            SelectionToolStrategy.ActivateSelectionTool(new[] { GroupName, Name });
        }
    }
}
