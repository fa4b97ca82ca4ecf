/*
 * A button that paints its own face: a sample rectangle filled with Color, a two-tone separator
 * line and a small arrow at the right edge. Clicking it opens a modal setting dialog that a
 * subclass supplies through InstantiateSettingDialog. The mouse-down and mouse-up overrides keep a
 * pushed flag. DrawSurface reads that flag to draw the pressed look and move the contents one
 * pixel while the cursor stays inside. OnPaint calls DrawSurface and then DrawSample. DrawSample
 * can draw into m_rectSample, which DrawSurface recomputes on each paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.GraphControls.Settings
{
	internal class BaseSettingButton : Button
	{
		/// <summary>
		/// True from mouse down until mouse up; DrawSurface shows the pressed state only while this
		/// is set and the cursor is over the button.
		/// </summary>
		bool m_buttonPushed;
		/// <summary>
		/// The sample fill area minus its bottom two pixels, rebuilt by every DrawSurface call
		/// before DrawSample runs.
		/// </summary>
		protected Rectangle m_rectSample;

		public BaseSettingButton()
		{
			SampleBackColor = Color.White;
			Color = Color.Transparent;

			InitializeComponent();
		}

		public Color Color { get; set; }

		public IHelpFactory HelpFactory { get; set; }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			m_buttonPushed = true;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			m_buttonPushed = false;
			base.OnMouseUp(e);
		}

		/// <summary>Occurs when the changed occurs</summary>
		public event EventHandler Changed;

		/// <summary>
		/// Raises the <see cref="E:Changed"/> event.
		/// </summary>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected virtual void OnChanged(EventArgs e)
		{
			if (Changed != null)
			{
				Changed(this, e);
			}
		}

		/// <summary>
		/// base.OnClick is not called, so Click handlers attached to this button are not raised.
		/// Refreshing before and after repaints the face around the modal dialog, and any exception
		/// from the dialog is discarded here.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			Refresh();
			try
			{
				RunEditForm();
			}
			catch (Exception)
			{
			}
			Refresh();
		}

		/// <summary>
		/// Instantiates the setting dialog.
		/// </summary>
		/// <returns>BaseSettingForm</returns>
		protected virtual BaseSettingForm InstantiateSettingDialog()
		{
			return null;
		}

		protected void RunEditForm()
		{
			// The dialog is disposed when the block ends; it gets HelpFactory before it is shown
			// and is owned by the form that contains this button.
			using (BaseSettingForm color = InstantiateSettingDialog())
			{
				color.SetHelpFactory(HelpFactory);
				color.ShowDialog(FindForm());
				Refresh();
			}
		}

		public Color SampleBackColor { get; set; }

		protected virtual void DrawSurface(PaintEventArgs e)
		{
			try
			{
				int buttonPushed = 0;
				if (m_buttonPushed)
				{
					if (RectangleToScreen(ClientRectangle).Contains(Cursor.Position))
					{
						ControlPaint.DrawButton(e.Graphics, this.ClientRectangle, ButtonState.Pushed);
						buttonPushed = 1;
					}
				}
				// Example: a 100x23 client area, not pushed, gives a fill at (5,5) sized 76x12, so
				// Right is 81 and the separator lines fall at x 85 and 86. When pushed, everything
				// shifts to start at (6,6).
				Rectangle fillRectangle = new Rectangle(
					ClientRectangle.Left + 5 + buttonPushed, ClientRectangle.Top + 5 + buttonPushed,
					ClientRectangle.Width - 24, ClientRectangle.Height - 11);

				m_rectSample = new Rectangle(fillRectangle.Left, fillRectangle.Top, fillRectangle.Width, fillRectangle.Height - 2);

				using (Pen darkGrayPen = new Pen(SystemColors.ControlDark))
				{
					// A disabled button gets no sample fill or border, but the separator and arrow
					// are still drawn.
					if (Enabled)
					{
						using (SolidBrush brush = new SolidBrush(this.Color))
						{
							e.Graphics.FillRectangle(brush, fillRectangle);
						}
						e.Graphics.DrawRectangle(darkGrayPen, fillRectangle);
					}
					e.Graphics.DrawLine(darkGrayPen, fillRectangle.Right + 4, fillRectangle.Top, fillRectangle.Right + 4, fillRectangle.Bottom);
				}
				using (Pen whitePen = new Pen(SystemColors.ControlLightLight))
				{
					e.Graphics.DrawLine(whitePen, fillRectangle.Right + 5, fillRectangle.Top, fillRectangle.Right + 5, fillRectangle.Bottom);
				}
				using (Pen b = new Pen(this.Enabled ? SystemColors.ControlText : SystemColors.GrayText))
				{
					// The arrow's vertical centre is integer half the height plus the pushed
					// offset: 23/2 gives 11, and (23+1)/2 gives 12. The three lines draw rows 5, 3
					// and 1 pixels wide, which form a small downward triangle.
					Point midPoint = new Point(fillRectangle.Right, (this.ClientRectangle.Height + buttonPushed) / 2);
					e.Graphics.DrawLine(b, midPoint.X + 9, midPoint.Y - 1, midPoint.X + 13, midPoint.Y - 1);
					e.Graphics.DrawLine(b, midPoint.X + 10, midPoint.Y, midPoint.X + 12, midPoint.Y);
					e.Graphics.DrawLine(b, midPoint.X + 11, midPoint.Y, midPoint.X + 11, midPoint.Y + 1);
				}
			}
			catch
			{
				// intentionally empty
			}
		}

		protected virtual void DrawSample(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Order matters: the surface paints over the base button and the sample paints over
			// the surface, using the m_rectSample just computed.
			DrawSurface(e);
			DrawSample(e);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// BaseSettingButton
			// 
			this.ResumeLayout(false);
		}
	}
}
