/*
 * Replaces the combo box's own list with a ToolStripDropDown pop-up that holds any control. The
 * native list is shrunk to one pixel, and the OnDropDown override opens the pop-up in its place,
 * sized by DropDownSizeMode. A time stamp taken when the pop-up closes stops the same click from
 * reopening it. Setting DropDownControl swaps the pop-up's host item for a new host around the
 * given control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FOG.Common
{
    /// <summary>
    /// Combo box whose list is any control (a tree, say), shown in a pop-up under the box.
    /// </summary>
    public class CustomComboBox : FOGBaseCombobox
    {
        /// <summary>
        /// How the pop-up is sized.
        /// </summary>
        public enum SizeMode
        {
            UseComboSize,
            UseControlSize,
            UseDropDownSize,
            AutoOnControls,
        }

        private readonly ToolStripDropDown m_popup;
        private readonly ToolStripControlHost m_host;
        private Control m_dropDownControl;
        private Size m_dropSize = new Size(121, 106);
        private DateTime m_closedAt = DateTime.MinValue;

        public CustomComboBox()
        {
            // A one-pixel native list keeps the box's own drop-down all but invisible while the
            // pop-up takes its place.
            DropDownHeight = 1;
            // The first host wraps an empty panel, so the pop-up has an item before any control is
            // given.
            m_host = new ToolStripControlHost(new Panel()) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty };
            m_popup = new ToolStripDropDown { Padding = Padding.Empty, AutoSize = false };
            m_popup.Items.Add(m_host);
            // The close time is recorded here so that OnDropDown can compare against it.
            m_popup.Closed += delegate { m_closedAt = DateTime.Now; };
        }

        [DefaultValue(null)]
        public Control DropDownControl
        {
            get { return m_dropDownControl; }
            set
            {
                m_dropDownControl = value;
                // With null the pop-up keeps its current item, but ShowDropDown returns early
                // while the field is null.
                if (value != null)
                {
                    m_popup.Items.Clear();
                    m_host.Dispose();
                    var host = new ToolStripControlHost(value) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty };
                    m_popup.Items.Add(host);
                }
            }
        }

        public SizeMode DropDownSizeMode { get; set; }

        /// <summary>
        /// Size of the pop-up under <see cref="SizeMode.UseDropDownSize"/> and the least one under
        /// <see cref="SizeMode.AutoOnControls"/>.
        /// </summary>
        public Size DropSize
        {
            get { return m_dropSize; }
            set { m_dropSize = value; }
        }

        /// <summary>
        /// Size of the hosted control under <see cref="SizeMode.UseControlSize"/>.
        /// </summary>
        public Size ControlSize { get; set; }

        public bool AllowResizeDropDown { get; set; }

        [Browsable(false)]
        public bool IsDroppedDown
        {
            get { return m_popup.Visible; }
        }

        public void ShowDropDown()
        {
            if (m_dropDownControl == null)
            {
                return;
            }
            Size size;
            // Example for a box 150 wide with DropSize 121 by 106: UseComboSize gives 150 by 106,
            // AutoOnControls also gives 150 by 106 because it takes the larger width, and
            // UseDropDownSize gives 121 by 106. UseControlSize ignores both and takes ControlSize,
            // which is empty until it is set.
            switch (DropDownSizeMode)
            {
                case SizeMode.UseComboSize:
                    size = new Size(Width, m_dropSize.Height);
                    break;
                case SizeMode.UseControlSize:
                    size = ControlSize;
                    break;
                case SizeMode.AutoOnControls:
                    size = new Size(Math.Max(Width, m_dropSize.Width), m_dropSize.Height);
                    break;
                default:
                    size = m_dropSize;
                    break;
            }
            // AutoSize is off on the hosts and on the pop-up, so the host item, the control and
            // the pop-up are each given the size explicitly.
            foreach (ToolStripItem item in m_popup.Items)
            {
                item.Size = size;
            }
            m_dropDownControl.Size = size;
            m_popup.Size = size;
            // The pop-up opens at the box's bottom-left corner, given in the box's own
            // coordinates.
            m_popup.Show(this, new Point(0, Height));
            // Focus moves to the hosted control so that keys reach it rather than the box.
            m_dropDownControl.Focus();
        }

        public void HideDropDown()
        {
            m_popup.Close(ToolStripDropDownCloseReason.CloseCalled);
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            // A click on the box that closed the pop-up does not open it again at once.
            if (!IsDroppedDown && (DateTime.Now - m_closedAt).TotalMilliseconds > 200)
            {
                // BeginInvoke queues ShowDropDown to run after the current drop-down message has
                // been handled, rather than inside it.
                BeginInvoke(new MethodInvoker(ShowDropDown));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The pop-up is not in Controls, so the base class would not dispose it; it is
                // disposed here instead.
                m_popup.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
