/*
 * A WinForms chart control that shows one visualizable object through a SimpleXyWorkAreaAdvanced.
 * Clicks, moves, presses, releases, double clicks and wheel turns on the draw surface are
 * re-raised as chart events whose arguments carry the point converted to physical coordinates by
 * the work area's viewport. The wheel, and the pan and rectangle tools attached through
 * ToolsManager, change the work area's view and then redraw. The constructor sets up the work
 * area, its settings and its viewport before any handler can run, because every handler depends on
 * them.
 */
namespace FOG.GraphControls.Controls.CommonControls
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using FOG.GraphControls.Interfaces;
	using FOG.GraphControls.WorkArea.CrossSections;
	using FOG.Interfaces;
	using FOG.Interfaces.Settings;

	using ICSGraphControlSetting = FOG.Interfaces.Settings.ICSGraphControlSetting;

	/// <summary>
	///   Represents simple 2D chart.
	/// </summary>
	public class SimpleXyChart : FogSingleVisualizableObjectChart, ISingleViewPortChartEvents
	{
		#region Constants

		public const string SETTING_NAME = @"fogCSGraphCtrl";

		#endregion

		#region Fields

		private ICSGraphControlSetting m_settings;

		private FOG.GraphControls.Controls.Utilities.Tools.ToolsManager m_toolsManager;

		#endregion

		#region Constructors

		/// <summary>
		///   Initializes a new instance of the <see cref="SimpleXyChart" /> class.
		/// </summary>
		public SimpleXyChart()
		{
			// The work area must exist before InitializeSettings, because the Settings setter
			// writes into WorkArea.Settings.
			WorkArea = new SimpleXyWorkAreaAdvanced();
			InitializeSettings();

			// The viewport is assigned before the mouse handlers are attached, since each handler
			// calls WorkArea.ViewPort.ConvertToPhysical.
			WorkArea.ViewPort = new FOG.GraphControls.CoordinatePrimitive.ViewPort2D();

			DrawSurface.MouseMove += DrawSurface_MouseMove;
			DrawSurface.MouseDoubleClick += DrawSurface_MouseDoubleClick;
			DrawSurface.MouseClick += DrawSurface_MouseClick;
			DrawSurface.MouseDown += DrawSurface_MouseDown;
			DrawSurface.MouseUp += DrawSurface_MouseUp;
			DrawSurface.MouseWheel += DrawSurface_MouseWheel;
		}

		#endregion

		#region ISingleViewPortChartEvents

		/// <summary>
		///   Mouse click
		/// </summary>
		[Browsable(true)]
		public event ChartMouseAction ChartMouseClick;

		/// <summary>
		///   Mouse move
		/// </summary>
		[Browsable(true)]
		public event ChartMouseAction ChartMouseMove;

		/// <summary>
		///   Mouse down
		/// </summary>
		[Browsable(true)]
		public event ChartMouseAction ChartMouseDown;

		/// <summary>
		///   Mouse up
		/// </summary>
		[Browsable(true)]
		public event ChartMouseAction ChartMouseUp;

		/// <summary>
		///   Double click
		/// </summary>
		[Browsable(true)]
		public event ChartMouseAction ChartMouseDoubleClick;

		/// <summary>
		///   Mouse Wheel
		/// </summary>
		[Browsable(true)]
		public event ChartMouseAction ChartMouseWheel;

		#endregion

		/// <summary>
		///   Gets or sets WorkArea.
		/// </summary>
		/// <value>Work area.</value>
		[Browsable(false)]

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal SimpleXyWorkAreaAdvanced WorkArea
		{
			// LOW-LEVEL DO NOT USE OUTSIDE OF CLASS
			get { return base.WorkArea as SimpleXyWorkAreaAdvanced; }
			set { base.WorkArea = value; }
		}

		/// <summary>
		///   Gets or sets Settings.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICSGraphControlSetting Settings
		{
			get
			{
				// Settings are created lazily, so after Settings is set to null, the next read
				// restores default settings.
				if (m_settings == null)
				{
					InitializeSettings();
				}

				return m_settings;
			}

			set
			{
				m_settings = value;
				// When a value is set, its WorkArea section is passed to the work area. Null
				// clears the work area's settings.
				WorkArea.Settings = m_settings != null
					                    ? Settings.WorkArea
					                    : null;
			}
		}

		/// <summary>
		///   Initializes the settings.
		/// </summary>
		protected void InitializeSettings()
		{
			Settings = new FOG.GraphControls.Settings.CrossSectionGraphControlSetting(SETTING_NAME);
		}

		protected override void ReloadVisualRepresentation(IFogVisualizableSpecialObject objectToVisualize)
		{
			if (WorkArea != null)
			{
				WorkArea.ObjectToVisualize = objectToVisualize;
			}
		}

		protected override void ZoomWorkAreaToFullExtent()
		{
			if (WorkArea != null)
			{
				WorkArea.ZoomToFullExtent();
			}
		}

		#region EventManagers

		private void DrawSurface_MouseClick(object sender, MouseEventArgs e)
		{
			// Only left-button clicks are forwarded. Others are dropped before any coordinate
			// conversion.
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			if (ChartMouseClick != null)
			{
				var physicalPoint = WorkArea.ViewPort.ConvertToPhysical(e.Location);
				ChartMouseClick(this, new ChartMouseEventArgs(e, physicalPoint));
			}
		}

		private void DrawSurface_MouseWheel(object sender, MouseEventArgs e)
		{
			// The exponent uses integer division of two ints, so it counts whole notches. A Delta
			// of 240 with a step of 120 gives 1.25^2 = 1.5625, and -120 gives 0.8. A partial delta
			// below one step gives exponent 0, so the factor is 1.
			double zoomFactor = Math.Pow(e.Delta > 0
				                             ? 1.25d
				                             : 0.8d, Math.Abs(e.Delta / SystemInformation.MouseWheelScrollDelta));

			WorkArea.Zoom(zoomFactor);
			ResizeAndRedrawContent();
			DrawBitmap();

			// The event is raised after the zoom, so its physical point is converted with the
			// updated viewport.
			if (ChartMouseWheel != null)
			{
				ChartMouseWheel(this, new ChartMouseEventArgs(e, WorkArea.ViewPort.ConvertToPhysical(e.Location)));
			}
		}

		private void DrawSurface_MouseMove(object sender, MouseEventArgs e)
		{
			if (ChartMouseMove != null)
			{
				ChartMouseMove(this, new ChartMouseEventArgs(e, WorkArea.ViewPort.ConvertToPhysical(e.Location)));
			}
		}

		private void DrawSurface_MouseDown(object sender, MouseEventArgs e)
		{
			// The press goes to the control's OnMouseDown first, then ChartMouseDown is raised
			// with the physical point.
			OnMouseDown(e);
			if (ChartMouseDown != null)
			{
				ChartMouseDown(this, new ChartMouseEventArgs(e, WorkArea.ViewPort.ConvertToPhysical(e.Location)));
			}
		}

		private void DrawSurface_MouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(e);
			if (ChartMouseUp != null)
			{
				ChartMouseUp(this, new ChartMouseEventArgs(e, WorkArea.ViewPort.ConvertToPhysical(e.Location)));
			}
		}

		private void DrawSurface_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (ChartMouseDoubleClick != null)
			{
				ChartMouseDoubleClick(this, new ChartMouseEventArgs(e, WorkArea.ViewPort.ConvertToPhysical(e.Location)));
			}
		}

		#endregion

		protected override Rectangle DrawAreaBound
		{
			get
			{
				if (WorkArea == null)
				{
					// With no work area, a 1×1 rectangle is returned instead of an empty one.
					return new Rectangle(0, 0, 1, 1);
				}
				else
				{
					return WorkArea.DrawArea.AreaBoundary;
				}
			}
		}

		public FOG.GraphControls.Controls.Utilities.Tools.ToolsManager ToolsManager
		{
			set
			{
				m_toolsManager = value;
				// Each PanGraphicControlTool in the manager gets OnPanTool attached. Each
				// RectangleGraphicControlTool gets OnRectangleSelectedTool.
				if (m_toolsManager != null)
				{
					foreach (var tool in m_toolsManager.Tools)
					{
						if (tool is FOG.GraphControls.Controls.Utilities.Tools.PanGraphicControlTool)
						{
							((FOG.GraphControls.Controls.Utilities.Tools.PanGraphicControlTool)tool).Pan += OnPanTool;
						}

						if (tool is FOG.GraphControls.Controls.Utilities.Tools.RectangleGraphicControlTool)
						{
							((FOG.GraphControls.Controls.Utilities.Tools.RectangleGraphicControlTool)tool).
								RectangleSelected += OnRectangleSelectedTool;
						}
					}
				}
			}
		}

		private void OnRectangleSelectedTool(FOG.GraphControls.Controls.Utilities.Tools.RectangleGraphicControlTool sender, Rectangle screenRectange)
		{
			// With nothing to show, the rectangle is ignored and nothing is redrawn.
			if (WorkArea.ObjectToVisualize == null)
			{
				return;
			}

			// Only the ZoomIn and ZoomOut modes change the view. Any other mode still triggers a
			// redraw. The screen rectangle is first converted to control-local coordinates.
			if (sender.Mode == FogChartToolCode.ZoomIn)
			{
				WorkArea.ZoomIn(ScreenToLocalRect(screenRectange));
			}
			else if (sender.Mode == FogChartToolCode.ZoomOut)
			{
				WorkArea.ZoomOut(ScreenToLocalRect(screenRectange));
			}

			ResizeAndRedrawContent();
			DrawBitmap();
		}

		private void OnPanTool(FOG.GraphControls.Controls.Utilities.Tools.PanGraphicControlTool sender, Point startPanPoint, Point finishPanPoint)
		{
			// The offset is start minus finish. A drag from (100,50) to (130,40) passes (-30,10)
			// to Translate.
			Size diffSize = new Size(startPanPoint.X - finishPanPoint.X, startPanPoint.Y - finishPanPoint.Y);
			WorkArea.Translate(diffSize);
			ResizeAndRedrawContent();
			DrawBitmap();
		}
	}
}
