/*
 * One row of a parameter dialog, split across two panels. The row's own panel sits inside the
 * parameter panel and holds the ordinary controls, while key controls and the optional delete
 * button go into the shared key panel. InitializeRow must run before AddControl or ChangeRowIndex,
 * because it creates Panel and stores the key panel. Key controls are kept at the front of
 * Controls and counted by m_keyControlCount, so position changes can move just those. Focus events
 * from added controls and the delete button are passed on through InternalControlGotFocus.
 */
namespace FOG.Project
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;

	using FOG.Common;
	using FOG.Interfaces;

	public class ParameterDialogRow
    {

		public event EventHandler InternalControlGotFocus;

		/// <summary>
		/// Stays true until InitializeRow sets it.
		/// </summary>
		private bool m_canDelete = true;
        /// <summary>
        /// Side length of the square delete button and the gap used around it.
        /// </summary>
        protected const int BUTTON_SIZE = 15;
        protected const int SPACE_SIZE = 3;

        public ParameterDialogRow(IFogRow mainRow, ParameterDialogForm parent)
        {
            MainRow = mainRow;
            m_parent = parent;
            Controls = new List<Control>();
        }

        public IFogRow MainRow { get; private set; }

        internal ButtonDelete DeleteButton { get; set; }
        protected Panel Panel { get; set; }

        private int m_rowIndex;
        private int m_keyControlCount;

        private Panel m_parameterPanel;
        protected Panel m_keyPanel;
        private ParameterDialogForm m_parent;

        public virtual void AddControl(Control control, bool isKeyControl)
        {
            if (isKeyControl)
            {
                // Inserting at the current count keeps key controls in insertion order ahead of
                // all others; for example, with two key controls and one other, a third key
                // control goes to index 2 and pushes the other control to index 3.
                Controls.Insert(m_keyControlCount, control);
                m_keyControlCount++;
                m_keyPanel.Controls.Add(control);
            }
            else
            {
                Controls.Add(control);
                Panel.Controls.Add(control);
            }
            control.GotFocus += Control_GotFocus;
        }

		public bool CanDelete
		{
			get
			{
				return m_canDelete;
			}
		}

        /// <summary>
        /// Every control's Tag must already be a Point, since the loop below casts it; the X part
        /// is replaced by the new row index while Y is kept.
        /// </summary>
        public void ChangeRowIndex(int rowIndex, int positionY)
        {
            m_rowIndex = rowIndex;
            if (CanDelete)
            {
                DeleteButton.Top = positionY + SPACE_SIZE;
                // The delete button's Tag holds the row index as a string, unlike the Point tags
                // of the other controls.
                DeleteButton.Tag = rowIndex.ToString();
                DeleteButton.Click += DeleteButton_Click;
                DeleteButton.GotFocus += Control_GotFocus;
            }

            Panel.Top = positionY;
            // Only the key controls are moved directly; the others live inside Panel and move with
            // it.
            for (int i = 0; i < m_keyControlCount; i++)
            {
                Controls[i].Top = positionY;
            }

            foreach (Control control in Controls)
            {
                control.Tag = new Point(m_rowIndex, ((Point)control.Tag).Y);
            }
        }

		protected void Control_GotFocus(object sender, EventArgs e)
		{
			if ( InternalControlGotFocus != null )
			{
				InternalControlGotFocus(sender, e);
			}
		}

        private void DeleteButton_Click(object sender, EventArgs e)
        {
        }

        public int RowIndex
        {
            get { return m_rowIndex; }
        }

        public virtual void InitializeRow(int rowIndex, int positionY, Size parameterPanelSize, Size keyPanelSize, Panel parameterPanel, Panel keyPanel, bool canDelete, Image deleteButtonImage)
        {
            m_canDelete = canDelete;
            m_rowIndex = rowIndex;
            m_keyPanel = keyPanel;
            m_parameterPanel = parameterPanel;

            Panel = new TextControlPanel(new Point(0, positionY), parameterPanelSize);
            parameterPanel.Controls.Add(Panel);

            if (CanDelete)
            {
                // Placed at GetDeleteButtonX, SPACE_SIZE below the row top, as a BUTTON_SIZE
                // square; for positionY 40 that gives Top 43 and a 15 by 15 button.
                DeleteButton = new ButtonDelete(string.Empty, rowIndex, new Point(GetDeleteButtonX(), positionY + SPACE_SIZE), new Size(BUTTON_SIZE, BUTTON_SIZE), deleteButtonImage);
                DeleteButton.Anchor = GetDeleteButtonAnchors();
                keyPanel.Controls.Add(DeleteButton);
            }
        }

        /// <summary>
        /// Subclasses override this and the anchor method below to place the delete button
        /// differently.
        /// </summary>
        protected virtual int GetDeleteButtonX()
        {
            return SPACE_SIZE;
        }
        protected virtual AnchorStyles GetDeleteButtonAnchors()
        {
            return AnchorStyles.Left | AnchorStyles.Top;
        }

        public IList<Control> Controls { get; set; }

        public virtual void RemoveControls()
        {
            if (DeleteButton != null)
                DeleteButton.Parent.Controls.Remove(DeleteButton);
            foreach (Control control in Controls)
            {
                // Each control must still have a parent, otherwise this dereference fails.
                control.Parent.Controls.Remove(control);
            }

            Panel.Parent.Controls.Remove(Panel);
        }

        public bool IsEmpty
        {
            get
            {
                // A row built with canDelete false has no delete button, so it counts as empty and
                // ShiftControls leaves it in place.
                return DeleteButton == null || Panel == null || Controls == null;
            }
        }
        public virtual void ShiftControls(int deltaY)
        {
            if (!IsEmpty)
            {
                DeleteButton.Top += deltaY;
                Panel.Top += deltaY;
                for (int i = 0; i < m_keyControlCount; i++)
                {
                    // Key controls that were placed inside Panel already move with it, so they are
                    // not shifted twice.
                    if (Controls[i].Parent != Panel)
                        Controls[i].Top += deltaY;
                }
            }
        }

        public virtual void Clear()
        {
            // Only drops the references; it does not detach controls from their parents, which
            // RemoveControls does. Afterwards IsEmpty is true.
            Controls.Clear();
            Controls = null;
            DeleteButton = null;
            Panel = null;
            MainRow = null;
        }
    }
}
