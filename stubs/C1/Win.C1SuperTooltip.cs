// Stands in for the ComponentOne tooltip component (namespace C1.Win.C1SuperTooltip).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1SuperTooltip
{
    /// <summary>Tooltips for controls, shown by a plain WinForms ToolTip.</summary>
    public class C1SuperTooltip : Component
    {
        private readonly ToolTip _tip;

        public C1SuperTooltip()
        {
            _tip = new ToolTip();
        }

        public C1SuperTooltip(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public Font Font { get; set; }

        public RightToLeft RightToLeft { get; set; }

        /// <summary>Sets the tooltip of a control or of a tool strip item.</summary>
        public void SetToolTip(Component component, string text)
        {
            if (component is Control control)
            {
                _tip.SetToolTip(control, text);
            }
            else if (component is ToolStripItem item)
            {
                item.ToolTipText = text;
            }
        }

        public string GetToolTip(Control control)
        {
            return _tip.GetToolTip(control);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _tip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
