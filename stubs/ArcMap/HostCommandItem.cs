// Stands in for the host's command items (ArcMap's ICommandItem): a registered command or tool placed on a
// command bar; its command is created, and handed the application as hook, when first asked for.
using System;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;

namespace ArcMap
{
    /// <summary>
    /// Wraps a registered command class, or one of the host's own actions, as a command bar item.
    /// EnsureCommand creates the command and calls OnCreate with the application only once, on the
    /// first request through Command, Type, Execute or a text property that has no value set on the
    /// item; an exception from creation is kept in CreationError rather than thrown. Caption,
    /// Message, Name and Tooltip use a value set on the item first, then the command's own, then a
    /// fallback, and Reset clears the set values.
    /// </summary>
    public class HostCommandItem : ICommandItem
    {
        private readonly HostApplication m_application;
        private ICommand m_command;
        private bool m_created;
        private string m_caption;
        private string m_message;
        private string m_name;
        private string m_tooltip;

        public HostCommandItem(HostApplication application, ComClass comClass, int subType = 0)
        {
            m_application = application;
            ComClass = comClass;
            SubType = subType;
        }

        /// <summary>One of the host's own items: it runs the action.</summary>
        public HostCommandItem(HostApplication application, string name, string caption, Action action)
            : this(application, null)
        {
            m_name = name;
            m_caption = caption;
            m_action = action;
        }

        private readonly Action m_action;

        /// <summary>The registered class the item creates its command from; null for the host's own items.</summary>
        public ComClass ComClass { get; }

        public int SubType { get; }

        /// <summary>What creating the command or its OnCreate threw, if anything.</summary>
        public Exception CreationError { get; private set; }

        public bool IsCreated => m_created;

        internal HostCommandBar ParentBar { get; set; }

        /// <summary>Creates the command (once) and calls its OnCreate with the application.</summary>
        public ICommand EnsureCommand()
        {
            if (m_created || ComClass == null) return m_command;
            m_created = true;
            try
            {
                object instance = Activator.CreateInstance(ComClass.Type);
                m_command = instance as ICommand;
                if (m_command == null) return null;
                m_command.OnCreate(m_application);
            }
            catch (Exception e)
            {
                CreationError = e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e;
            }
            return m_command;
        }

        #region ICommandItem

        public string Action { get; set; }

        public bool BuiltIn => ComClass == null;

        public string Caption
        {
            get { return m_caption ?? Read(c => c.Caption) ?? Name; }
            set { m_caption = value; }
        }

        public string Category => Read(c => c.Category) ?? string.Empty;

        public ICommand Command => EnsureCommand();

        public virtual int Count => 0;

        public int FaceID { get; set; }

        public bool Group { get; set; }

        public int HelpContextID { get; set; }

        public string HelpFile { get; set; }

        public virtual UID ID => new UIDClass { Value = ComClass != null ? ComClass.ClsidText : Name, SubType = SubType };

        public int Index => ParentBar != null ? ParentBar.IndexOf(this) : -1;

        public string Message
        {
            get { return m_message ?? Read(c => c.Message) ?? string.Empty; }
            set { m_message = value; }
        }

        public string Name
        {
            get { return m_name ?? Read(c => c.Name) ?? ComClass?.ProgId ?? string.Empty; }
            set { m_name = value; }
        }

        public ICommandBar Parent => ParentBar;

        public string Tag { get; set; }

        public string Tooltip
        {
            get { return m_tooltip ?? Read(c => c.Tooltip) ?? Caption; }
            set { m_tooltip = value; }
        }

        public virtual esriCommandTypes Type
        {
            get
            {
                ICommand command = Command;
                if (command is IToolControl) return esriCommandTypes.esriCmdTypeToolControl;
                if (command is ITool) return esriCommandTypes.esriCmdTypeTool;
                return esriCommandTypes.esriCmdTypeCommand;
            }
        }

        public void Delete()
        {
            ParentBar?.Remove(this);
        }

        /// <summary>As a click: an enabled command runs (OnClick), and a tool then becomes the current tool.</summary>
        public virtual void Execute()
        {
            if (m_action != null)
            {
                m_action();
                return;
            }
            ICommand command = Command;
            if (command == null || !command.Enabled) return;
            command.OnClick();
            if (command is ITool) m_application.CurrentTool = this;
        }

        public void Refresh()
        {
            ParentBar?.OnChanged();
        }

        public void Reset()
        {
            m_caption = m_message = m_name = m_tooltip = null;
            FaceID = 0;
            Group = false;
            ParentBar?.OnChanged();
        }

        #endregion

        private string Read(Func<ICommand, string> property)
        {
            ICommand command = Command;
            if (command == null) return null;
            try
            {
                return property(command);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public override string ToString()
        {
            return Caption;
        }
    }
}
