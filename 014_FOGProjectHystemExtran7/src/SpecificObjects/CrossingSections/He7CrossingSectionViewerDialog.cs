/*
 * Tool window that shows one cross section in an AdvancedCrossSectionChart. The constructor builds
 * the chart, hands it to the chart strategy and loads default settings. CrossSection and Format
 * can be set in either order, and the chart is filled once both are present, with the window title
 * set to the section's ID. On load, a mediator is tied to the project repository reached through
 * Extension, so Extension must be set before the form loads. Closing disposes that mediator and
 * activates the host application's window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FOG.Common;
using FOG.GraphControls.Controls.CrossSection;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.SpecificObjects;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
  internal class He7CrossingSectionViewerDialog : StandardApplicationDialog
  {
    private readonly He7CrossSectionChartStrategy m_chartStrategy = new He7CrossSectionChartStrategy();

    private CloseOnProjectChangedMediator m_closeOnProjectChangeMediator;
    private IHe7CrossSection m_crossSection;
    private IFogSpecialObjectTableLayout m_format;

    private IContainer components;
    private AdvancedCrossSectionChart chart;

    public He7CrossingSectionViewerDialog()
    {
      InitializeComponent();
      // The chart must be assigned before InitializeSettings, which writes settings into it.
      m_chartStrategy.Chart = chart;
      m_chartStrategy.InitializeSettings();
      DialogHelpCode = FogHelpCodes.CrosssectionDialog;

      m_closeOnProjectChangeMediator = new CloseOnProjectChangedMediator { Dialog = this };
    }

    public IBelnoTra Extension { get; set; }

    public IHe7CrossSection CrossSection
    {
      get { return m_crossSection; }
      set
      {
        m_crossSection = value;
        UpdateChartContent();
      }
    }

    public IFogSpecialObjectTableLayout Format
    {
      get { return m_format; }
      set
      {
        m_format = value;
        UpdateChartContent();
      }
    }

    private void UpdateChartContent()
    {
      // Nothing is drawn until both values are non-null, whichever setter runs last.
      if (Format != null && CrossSection != null)
      {
        m_chartStrategy.UpdateChartContent(CrossSection, Format);
        Text = CrossSection.ID;
      }
    }

    private IFogProjectRepository ProjectRepository
    {
      get { return Extension.ProjectRepository; }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      m_closeOnProjectChangeMediator.Initialialize(ProjectRepository);
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      // The window is sized to three inches each way at the screen DPI, and that size also becomes
      // the minimum; for example, 96 DPI gives 288 by 288 pixels.
      const int scaleFactor = 3;
      using (Graphics graphics = CreateGraphics())
      {
        MinimumSize = Size = new Size((int)graphics.DpiX * scaleFactor, (int)graphics.DpiY * scaleFactor);
      }
    }

    protected override void OnResizeEnd(EventArgs e)
    {
      base.OnResizeEnd(e);
      // Passing true repaints the child chart as well as the form once the user finishes resizing.
      Invalidate(true);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);

      // Keys that an earlier handler already marked as handled do not close the window.
      if (e.Handled)
        return;

      if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
      {
        e.Handled = true;
        Close();
      }
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      base.OnFormClosed(e);

      if (m_closeOnProjectChangeMediator != null)
        m_closeOnProjectChangeMediator.Dispose();

      if (Extension != null)
      {
        // Focus is returned to the host application through its hWnd, and then the reference is
        // dropped.
        CommonUtils.ActivateWindow(new IntPtr(Extension.Application.hWnd));
        Extension = null;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(He7CrossingSectionViewerDialog));
      chart = new AdvancedCrossSectionChart();
      SuspendLayout();

      chart.AllowDrawSelectionRectangle = false;
      chart.BackColor = Color.White;
      chart.CrossingSectionImage = null;
      resources.ApplyResources(chart, "chart");
      chart.Name = "chart";

      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(chart);
      FormBorderStyle = FormBorderStyle.SizableToolWindow;
      Name = "He7CrossingSectionViewerDialog";
      ResumeLayout(false);
    }
  }
}
