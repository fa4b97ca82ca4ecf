/*
 * Hosts a longitudinal profile chart (LongitudalControl) beside a vertical toolbar of chart tools.
 * It passes the chart's edit, selection, picture and extent events on to its own subscribers.
 * Initialize must run after construction: it builds the application context and sets the current
 * project, which loads settings, chooses a drawer factory and reapplies localized toolbar
 * resources. ExecuteCommand applies a profile command to the loaded dataset and logs it. It then
 * accepts or declines the dataset's changes, sends listeners the logged command names, and
 * redraws. Settings are read from and written to a provider taken from the project's
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;

using FOG.Common;
using FOG.Common.Controls;
using FOG.Common.Properties;

using FOG.Interfaces;
using FOG.Interfaces.Settings;

using FOG.GraphControls.Controls.Utilities.Tools;
using FOG.GraphControls.CoordinatePrimitive;
using FOG.GraphControls.Drawers;
using FOG.GraphControls.Settings;

using FOG.Project.Profile.Commands;
using FOG.GraphControls.Management.ProfileAdapting;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.GraphControls
{
	[ComVisible(false)] // Only public classes should be visible for COM smart classes: commands and extension
	public partial class LongitudalProfileDialog : IndependentLocalizableControl, ILongitudalProfileDialogCommands, ILongitudalProfileDialogEvents
	{
		/// <summary>
		/// Null until Initialize runs; FireOnSelectObjectsEvent and UnselectAll check for null,
		/// while ApplyChanges, WndProc and HelpFactory use it without a check and so need
		/// Initialize first.
		/// </summary>
		ApplicationContext m_appContext;
		IFogApplication m_fogApplication;
		IFogProject m_project;
		/// <summary>
		/// Name given to the ProfileDialogSetting created in InitializeSettings.
		/// </summary>
		const string SETTING_TASK_NAME = "fogLP";
		/// <summary>
		/// Assigned only by InitializeSettings when a project exists; ReadAllSettings and
		/// SetAllSettings both go through it.
		/// </summary>
		ILongitudinalProfileSettingProvider m_provider;

		ILongitudalProfileDialogSetting m_settings;

		private IContainer components;
		private Panel ToolsPanel;
		private LongitudalControl longitudalControl;
		private ToolStrip toolBar;
		private FOGToolStripCheckButton btnSelectFeature;
		private FOGToolStripCheckButton btnZoomIn;
		private FOGToolStripCheckButton btnZoomOut;
		private FOGToolStripCheckButton btnPan;
		private FOGToolStripCheckButton btnIdentify;
		private ToolStripButton btnFullExtent;
		private ToolStripButton btnClearSelection;
		private ToolStripButton btnShowTable;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton btnShowHelp;

		// Engine Type
		ProjectTypes m_engineType = ProjectTypes.Unknown;

		private static string ProfileCaption
		{
			get { return Resources.CAPTION_PROFILE_WINDOW; }
		}

		/// <summary>
		/// Records each command passed to ExecuteCommand, whether or not it succeeds;
		/// CommandNameList turns it into the string sent with the accept and decline events.
		/// </summary>
		CommandExecutionLog m_commandExecutionLog = new CommandExecutionLog();

		public LongitudalProfileDialog()
		{
            // The UI culture is set before InitializeComponent so the component resources load in
            // that culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();

			InitializeComponent();

			HelpCode = FogHelpCodes.LongitudinalProfile;

			// The chart's events are routed to this control's Fire methods, so subscribers here
			// receive what the chart raises.
			longitudalControl.OnEditPipe+=FireOnEditPipeEvent;
			longitudalControl.OnEditManhole+=FireOnEditManholeEvent;
			longitudalControl.OnChangeSurfacePicture+=FireOnChangeSurfacePictureEvent;
			longitudalControl.OnSelectObjects+=FireOnSelectObjectsEvent;
			longitudalControl.PhysicalExtentChanged += RaisePhysicalExtentChanged;

			// Graphic Tools initializing
			ToolsManager tm = new ToolsManager(longitudalControl);
			// The pan tool is registered as the default tool for the middle mouse button and is
			// also bound to btnPan.
			PanGraphicControlTool pgTool = new PanGraphicControlTool();
			tm.AddDefaultTool(pgTool, MouseButtons.Middle);
			tm.AssociateToolAndButton(pgTool, btnPan);
			tm.AssociateToolAndButton(new SelectGraphicsControlTool(), btnSelectFeature);
			// Identify drags a dashed rectangle restricted to the X direction, while the zoom
			// tools below accept a drag in any direction.
			tm.AssociateToolAndButton(new RectangleGraphicControlTool(FogChartToolCode.Identify,
				FrameStyle.Dashed, DragAreaType.OnlyX),
				btnIdentify);
			tm.AssociateToolAndButton(new RectangleGraphicControlTool(FogChartToolCode.ZoomIn,
				FrameStyle.Dashed, DragAreaType.All),
				btnZoomIn);
			tm.AssociateToolAndButton(new RectangleGraphicControlTool(FogChartToolCode.ZoomOut,
				FrameStyle.Dashed, DragAreaType.All),
				btnZoomOut);
			longitudalControl.ToolsManager = tm;

			// Keyboards handling
			SubscribeOnKeyDown(this);
		}

		#region FOG Project

		IFogProject CurrentProject
		{
			get { return m_project; }
			// A non-null project's engine type is stored in BaseSetting.CurrentEngine before
			// InitializeSettings runs. A null project leaves the engine type unchanged, skips
			// settings loading and gets the standard drawer factory.
			set
			{
				m_project = value;
				if (m_project != null)
				{
					m_engineType = m_project.ProjectType;
					BaseSetting.CurrentEngine = m_engineType;
					BaseSetting.CurrentEngine = m_engineType;
				}

				InitializeSettings();
				longitudalControl.DrawersFactory = IsNotProjectSpecified
					? new StandardLongitudinalProfileDrawerFactory()
					: m_project.GuiConfiguration.ProfileDrawersFactory;

				UpdateControlByCurrentCulture();
			}
		}

		public bool IsNotProjectSpecified
		{
			get { return CurrentProject == null; }
		}

		#endregion

		#region ProfileDataset handling

		public ILongitudinalProfileDataset ProfileDataset
		{ get { return longitudalControl.ProfileDataset; } }

		internal ILongitudinalProfileDataset ProfileBackgroundDataset
		{ get { return longitudalControl.ProfileBackgroundDataset; } }

		public void LoadData(ILongitudinalProfileDataset longitudinalProfileDataset)
		{
			// A null dataset is replaced by a default one, so the chart always receives data.
			longitudalControl.LoadData(longitudinalProfileDataset ?? ProfileDatasetConstructor.CreateDefaultProfileDataset());
			// If loading changed table visibility, the button is brought in line; otherwise the
			// picture-change event is raised here directly.
			if (IsTableVisible != btnShowTable.Checked)
				btnShowTable.Checked = IsTableVisible;
			else
				FireOnChangeSurfacePictureEvent();
		}

		internal void LoadBackData(ILongitudinalProfileDataset longitudinalProfileDataset)
		{
			// Same null substitution as LoadData, applied to the background dataset.
			longitudalControl.LoadBackgroundData(longitudinalProfileDataset ?? ProfileDatasetConstructor.CreateDefaultProfileDataset());
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		bool IsTableVisible
		{
			get { return longitudalControl.IsTableVisible; }
			set { longitudalControl.IsTableVisible = value; }
		}

		internal void OnProfileSettingsChanges()
		{
			longitudalControl.OnProfileSettingsChanges();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsAcceptable
		{
			// True when the chart holds changed elements.
			get { return longitudalControl.ContainsChangedElements; }
		}

		public string CommandNameList
		{
			// Sent with OnChangeAccept and OnChangeDecline, so listeners see the commands logged
			// through ExecuteCommand.
			get { return m_commandExecutionLog.FlushToString(); }
		}

		#endregion

		#region HelpFactory

		protected override IHelpFactory HelpFactory
		{
			// Resolved through the extension of the application given to Initialize.
			get { return m_fogApplication.ExtensionEnvironment.GetExtension(m_appContext.Application).HelpFactory;}
		}

		#endregion
		
		#region Events

		public event OnPhysicalExtentChanged PhysicalExtentChanged;

		void RaisePhysicalExtentChanged(IDomain2dCollection currentPhysicalDomains)
		{
			if (PhysicalExtentChanged != null)
				PhysicalExtentChanged(currentPhysicalDomains);
		}

		public event OnChangeEvents OnChangeAccept;

		protected virtual void FireOnChangeAcceptEvent()
		{
			if (OnChangeAccept != null)
				OnChangeAccept(CommandNameList);
		}

		public event OnChangeEvents OnChangeDecline;

		protected virtual void FireOnChangeDeclineEvent()
		{
			if (OnChangeDecline != null)
				OnChangeDecline(CommandNameList);
		}

		public event OnEditObject OnEditPipe;

		protected virtual void FireOnEditPipeEvent(string id)
		{
			if (OnEditPipe != null)
				OnEditPipe(id);
		}

		public event OnEditObject OnEditManhole;

		protected virtual void FireOnEditManholeEvent(string id)
		{
			if (OnEditManhole != null)
				OnEditManhole(id);
		}

		public event OnChangePicture OnChangeSurfacePicture;

		protected virtual void FireOnChangeSurfacePictureEvent()
		{
			if (OnChangeSurfacePicture != null)
				OnChangeSurfacePicture();
		}

		public event OnSelectObject OnSelectObjects;

		/// <summary>
		/// Selection is forwarded only when someone subscribes and the dataset is loaded and not
		/// empty. Once Initialize has run, the map context's selection-changed event is raised as
		/// well.
		/// </summary>
		protected virtual void FireOnSelectObjectsEvent(IFOGLongitudinalSectionContent sectionObject)
		{
			if (OnSelectObjects != null)
			{
				if (ProfileDataset != null && !ProfileDataset.IsEmpty)
				{
					OnSelectObjects(sectionObject);
					if (m_appContext != null)
						m_appContext.DefaultMapContext.FireSelectionChangedEvent();
				}
			}
		}

		#endregion

		#region Settings

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FogChartToolCode Mode
		{
			set
			{
				longitudalControl.Mode = value;
			}
		}

		#region Events handling

		/// <summary>
		/// Zooms to everything, then redraws, which also syncs the table button.
		/// </summary>
		private void btnFullExtent_Click(object sender, EventArgs e)
		{
			ZoomAll();
			DrawContent();
		}

		#endregion

		#region ISettings Members

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ILongitudalProfileDialogSetting Settings
		{
			get
			{
				return m_settings;
			}
			// A null value is stored, but the chart keeps its previous control settings.
			set
			{
				m_settings = value;

				if (m_settings != null)
				{
					longitudalControl.Settings = m_settings.ControlSettings;
				}
			}
		}

		#endregion

		#region Common Functions

		/// <summary>
		/// Does nothing without a project. Otherwise the provider is fetched and a fresh setting
		/// object is assigned, which passes its control settings to the chart. The provider then
		/// loads, and finally its values are read into Settings.
		/// </summary>
		protected void InitializeSettings()
		{
			if (m_project != null)
			{
				m_provider = m_project.ConfigurationManager.Extension.Options.LongitudinalProfileSettingsProvider;
				Settings = new ProfileDialogSetting(SETTING_TASK_NAME);

				m_provider.LoadSettings();
				ReadAllSettings();
			}
		}

		/// <summary>
		/// Reapplies localized resources to the toolbar and each button inside
		/// Suspend/ResumeLayout, so layout runs once after all changes.
		/// </summary>
		private void UpdateControlByCurrentCulture()
		{
            System.Threading.Thread.CurrentThread.CurrentUICulture = FogCultureProvider.GetUiCulture();

			SuspendLayout();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LongitudalProfileDialog));

			resources.ApplyResources(toolBar, "toolBar");
			resources.ApplyResources(btnSelectFeature, "btnSelectFeature");
			resources.ApplyResources(btnClearSelection, "btnClearSelection");
			resources.ApplyResources(btnZoomIn, "btnZoomIn");
			resources.ApplyResources(btnZoomOut, "btnZoomOut");
			resources.ApplyResources(btnFullExtent, "btnFullExtent");
			resources.ApplyResources(btnPan, "btnPan");
			resources.ApplyResources(btnIdentify, "btnIdentify");
			resources.ApplyResources(btnShowTable, "btnShowTable");
			resources.ApplyResources(btnShowHelp, "btnShowHelp");
			ResumeLayout();
		}

		#endregion

		#region ISettings Members

		/// <summary>
		/// Copies provider values into Settings. It needs InitializeSettings to have run with a
		/// project, since Settings and m_provider are otherwise unset.
		/// </summary>
		public void ReadAllSettings()
		{
			((IBaseSetting)Settings).ReadSettingsFromProvider(m_provider);
		}

		/// <summary>
		/// Reverse of ReadAllSettings: writes Settings back to the same provider, with the same
		/// precondition.
		/// </summary>
		public void SetAllSettings()
		{
			((IBaseSetting)Settings).WriteSettingsToProvider(m_provider);
		}

		#endregion

		#endregion Settings

		#region Commands

		/// <summary>
		/// The command runs against ProfileDataset, which may be null, and is logged whatever the
		/// outcome. The max envelope is then recalculated. Success accepts the changes and failure
		/// declines them. The view is always redrawn, and the command's own result is returned.
		/// </summary>
		public ICommandResult ExecuteCommand(ILongitudalProfileCommand command)
		{
			ICommandResult applicationResult = command.Apply(ProfileDataset);
			m_commandExecutionLog.OnCommandExecuted(command);

			if (ProfileDataset != null)
				ProfileDataset.RecalculateMaxEnvelope(); // Keep this high cost standard param up to date

			if (applicationResult.Success)
				ApplyChanges();
			else
				DeclineChanges();

			DrawContent();

			return applicationResult;
		}

		/// <summary>
		/// Without a project, or when the workspace is not in edit state, a warning is shown and
		/// the method returns. In that case no accept event fires and the dataset's changes are
		/// neither accepted nor declined here.
		/// </summary>
		void ApplyChanges()
		{
			if (m_project == null || !m_appContext.IsWorkspaceInEditState(((IFogDbContext)m_project.Structure).Workspace))
			{
				m_appContext.ShowMessage(Resources.ERROR_CHANGES_CANT_BE_APPLIED_RESTART_EDITING,
										 Resources.SAVE_OPERATION,
										 MessageBoxButtons.OK,
										 MessageBoxIcon.Warning);
				return;
			}

			FireOnChangeAcceptEvent();

			if (ProfileDataset != null)
				ProfileDataset.AcceptChanges();
		}

		/// <summary>
		/// Listeners are notified before the dataset rolls its changes back.
		/// </summary>
		void DeclineChanges()
		{
			FireOnChangeDeclineEvent();
			if (ProfileDataset != null)
				ProfileDataset.DeclineChanges();
		}

		internal IDomain2dCollection CurrentExtents
		{
			get { return longitudalControl.ProfileWorkArea.ViewPorts.PhysicalPorts; }
			// Example: a null value becomes an empty collection. It lacks the main profile unit,
			// so extents now refers to the same object as the dataset's element extents. If that
			// collection was empty, adding the default port under the unit also makes extents
			// contain the unit. If the viewports have a port with that name, they are then set
			// through SetPhysicalPortsByMain; otherwise they receive the dataset extents as they
			// are.
			set
			{
				IDomain2dCollection extents = value ?? new Domain2dCollection();
				IDomain2dCollection currentExtents = longitudalControl.ProfileWorkArea.ProfileDataset.GetElementExtents();
				string unit = longitudalControl.ProfileWorkArea.ProfileDataset.MainProfileUnit;

				if (!extents.ContainsKey(unit))
					extents = currentExtents;

				if (currentExtents.Count == 0)
					currentExtents.Add(unit, ViewPort2D.DefaultPhysicalPort);

				if (extents != null &&
					extents.ContainsKey(unit) &&
					longitudalControl.ProfileWorkArea.ViewPorts.ContainsName(unit))
				{
					IDomain2D physicalDomainToSet = extents[unit];
					IDomain2D currentDomain = currentExtents[unit];

					longitudalControl.ProfileWorkArea.ViewPorts.SetPhysicalPortsByMain(physicalDomainToSet, currentDomain, currentExtents);
				}
				else
					longitudalControl.ProfileWorkArea.ViewPorts.PhysicalPorts = currentExtents;
			}
		}

		private void btnClearSelection_Click(object sender, EventArgs e)
		{
			UnselectAll();
		}

		#region ILongitudalProfileCommands Members

		public void ZoomAll()
		{
			longitudalControl.ZoomAll();
		}

		public void UnselectAll()
		{
			longitudalControl.UnselectAll();
			if (m_appContext != null)
				m_appContext.DefaultMapContext.FireSelectionChangedEvent();
		}

		#endregion

		#region ILongitudalProfileDialogCommands Members

		/// <summary>
		/// Returns the bitmap size adjusted by the profile control for the requested size.
		/// </summary>
		/// <param name="size">Input size</param>
		/// <param name="coefficient">Adjustment coefficient</param>
		public Size GetAdjustedBitmapSize(Size size, out float coefficient)
		{
			return longitudalControl.GetAdjustedBitmapSize(size, out coefficient);
		}

		public void DrawToCustomRectangle(Graphics graphics, Rectangle rectangleToDraw, bool scaleSymbols)
		{
			longitudalControl.DrawToCustomRectangle(graphics, rectangleToDraw, scaleSymbols);
		}

		public void DrawToCustomRectangle(ISimpleDrawer drawer, Rectangle rectangleToDraw)
		{
			longitudalControl.DrawToCustomRectangle(drawer, rectangleToDraw);
		}

		public void Draw(Graphics graphics)
		{
			longitudalControl.Draw(graphics);
		}

		/// <summary>
		/// Any exception from drawing or button syncing is caught and ignored, and the
		/// picture-change event is raised afterward either way.
		/// </summary>
		public void DrawContent()
		{
			try
			{
				longitudalControl.DrawProfile();
				// setting the button state up
				btnShowTable.Checked = IsTableVisible;
			}
			catch (Exception)
			{
			}
			FireOnChangeSurfacePictureEvent();
		}

		/// <summary>
		/// Like DrawContent, exceptions are caught and ignored, but no picture-change event is
		/// raised.
		/// </summary>
		public void ResizeContent()
		{
			try
			{
				longitudalControl.ResizeAndRedrawContent();
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#endregion Commands

		#region IEngineEditProjectDockableWindow Members

		public string Caption { get { return ProfileCaption; } }

		#endregion

		#region IEngineEditProjectDockableWindowDef Members

		/// <summary>
		/// Must run before anything that uses m_appContext. Assigning CurrentProject triggers
		/// settings loading, drawer factory selection and relocalization.
		/// </summary>
		public void Initialize(IFogApplication fogApplication, IApplication application)
		{
			Trace.WriteLine("Dockable control is initialized " + GetType().FullName);

			m_fogApplication = fogApplication;
			m_appContext = new ApplicationContext(application);

			var ext = m_fogApplication.ExtensionEnvironment.GetExtension(application);
			CurrentProject = ((IFogRepository)ext.ProjectRepository).CurrentProject;
		}

		protected override void WndProc(ref Message m)
		{
			const int WM_PARENTNOTIFY = 0x210;
			const int WM_LBUTTONDOWN = 0x201;

			// The whole WParam is compared with WM_LBUTTONDOWN. LParam packs the click position in
			// this control's client coordinates: the low word is x and the high word is y, which
			// new Point(int) splits.
			if (m.Msg == WM_PARENTNOTIFY && m.WParam.ToInt32() == WM_LBUTTONDOWN)
			{
				// if the click happened while the application window is not
				// the foreground window, pass the click on to the toolbar item under the mouse
				IntPtr windowUnderMouse = CommonUtils.GetForegroundWindow();
				// Only when the application's main window is not the foreground window is the
				// toolbar item found by converting the point through screen to toolbar coordinates
				// and clicked by code. base.WndProc still runs for every message.
				if (m_appContext.Application.hWnd != windowUnderMouse.ToInt32())
				{
					Point pt = toolBar.PointToClient(PointToScreen(new Point(m.LParam.ToInt32())));
					ToolStripItem item = toolBar.GetItemAt(pt);
					if (item != null)
						item.PerformClick();
				}
			}

			base.WndProc(ref m);
		}

		private void btnShowHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		/// <summary>
		/// Toggles table visibility, syncs the button and resizes the chart. With a project, the
		/// profile is then mirrored to its layout element.
		/// </summary>
		private void btnShowTable_MouseUp(object sender, MouseEventArgs e)
		{
			IsTableVisible = !IsTableVisible;
			btnShowTable.Checked = IsTableVisible;
			ResizeContent();

			if (CurrentProject != null)
				CurrentProject.ConfigurationManager.Extension.ProfileManager.MirrorProfileToLayoutElement();
		}

		#region Component Designer generated code

		/// <summary>
		/// The toolbar is stacked vertically with merging and overflow off, and the select tool
		/// starts checked. Only the clear selection, full extent, show table and help buttons get
		/// handlers here; the check buttons are bound to tools in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LongitudalProfileDialog));
			ToolsPanel = new Panel();
			toolBar = new ToolStrip();
			btnSelectFeature = new FOGToolStripCheckButton();
			btnClearSelection = new ToolStripButton();
			btnZoomIn = new FOGToolStripCheckButton();
			btnZoomOut = new FOGToolStripCheckButton();
			btnFullExtent = new ToolStripButton();
			btnPan = new FOGToolStripCheckButton();
			btnIdentify = new FOGToolStripCheckButton();
			btnShowTable = new ToolStripButton();
			toolStripSeparator3 = new ToolStripSeparator();
			btnShowHelp = new ToolStripButton();
			longitudalControl = new LongitudalControl();
			ToolsPanel.SuspendLayout();
			toolBar.SuspendLayout();
			SuspendLayout();
			// 
			// ToolsPanel
			// 
			ToolsPanel.Controls.Add(toolBar);
			resources.ApplyResources(ToolsPanel, "ToolsPanel");
			ToolsPanel.ForeColor = SystemColors.ControlLightLight;
			ToolsPanel.Name = "ToolsPanel";
			// 
			// toolBar
			// 
			toolBar.AllowMerge = false;
			toolBar.CanOverflow = false;
			resources.ApplyResources(toolBar, "toolBar");
			toolBar.GripMargin = new Padding(0);
			toolBar.GripStyle = ToolStripGripStyle.Hidden;
			toolBar.Items.AddRange(new ToolStripItem[] {
				btnSelectFeature,
				btnClearSelection,
				btnZoomIn,
				btnZoomOut,
				btnFullExtent,
				btnPan,
				btnIdentify,
				btnShowTable,
				toolStripSeparator3,
				btnShowHelp});
			toolBar.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			toolBar.Name = "toolBar";
			// 
			// btnSelectFeature
			// 
			btnSelectFeature.Checked = true;
			btnSelectFeature.CheckOnClick = true;
			btnSelectFeature.CheckState = CheckState.Checked;
			btnSelectFeature.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnSelectFeature, "btnSelectFeature");
			btnSelectFeature.Name = "btnSelectFeature";
			btnSelectFeature.Overflow = ToolStripItemOverflow.Never;
			// 
			// btnClearSelection
			// 
			btnClearSelection.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnClearSelection, "btnClearSelection");
			btnClearSelection.Name = "btnClearSelection";
			btnClearSelection.Click += btnClearSelection_Click;
			// 
			// btnZoomIn
			// 
			btnZoomIn.CheckOnClick = true;
			btnZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnZoomIn, "btnZoomIn");
			btnZoomIn.Name = "btnZoomIn";
			// 
			// btnZoomOut
			// 
			btnZoomOut.CheckOnClick = true;
			btnZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnZoomOut, "btnZoomOut");
			btnZoomOut.Name = "btnZoomOut";
			// 
			// btnFullExtent
			// 
			btnFullExtent.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnFullExtent, "btnFullExtent");
			btnFullExtent.Name = "btnFullExtent";
			btnFullExtent.Click += btnFullExtent_Click;
			// 
			// btnPan
			// 
			btnPan.CheckOnClick = true;
			btnPan.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnPan, "btnPan");
			btnPan.Name = "btnPan";
			// 
			// btnIdentify
			// 
			btnIdentify.CheckOnClick = true;
			btnIdentify.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnIdentify, "btnIdentify");
			btnIdentify.Name = "btnIdentify";
			// 
			// btnShowTable
			// 
			btnShowTable.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnShowTable, "btnShowTable");
			btnShowTable.Name = "btnShowTable";
			btnShowTable.MouseUp += btnShowTable_MouseUp;
			// 
			// toolStripSeparator3
			// 
			toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
			// 
			// btnShowHelp
			// 
			btnShowHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(btnShowHelp, "btnShowHelp");
			btnShowHelp.Name = "btnShowHelp";
			btnShowHelp.Click += btnShowHelp_Click;
			// 
			// longitudalControl
			// 
			resources.ApplyResources(longitudalControl, "longitudalControl");
			longitudalControl.BackColor = Color.Transparent;
			longitudalControl.Name = "longitudalControl";
			// 
			// LongitudalProfileDialog
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(longitudalControl);
			Controls.Add(ToolsPanel);
			Name = "LongitudalProfileDialog";
			ToolsPanel.ResumeLayout(false);
			ToolsPanel.PerformLayout();
			toolBar.ResumeLayout(false);
			toolBar.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
	}
}
