/*
 * Modal dialog that edits two animation settings: the update period, always in seconds, and the
 * step size, shown in a chosen unit of seconds, minutes, hours or days. Callers set the
 * properties, whose setters redraw the text boxes, then show the dialog and read the properties
 * back after OK. The fields change only when OK parses both boxes.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

using FOG.Common;
using FOG.Common.Properties;
using FOG.Project;

namespace Fog.Extension.TimeManagement
{
  partial class TimeManagementSettingDialog : StandardApplicationDialog
  {
    /// <summary>
    /// These defaults apply until a caller sets the properties: half a second between updates and a
    /// zero step.
    /// </summary>
    TimeSpan m_demoUpdateTimeSpan = TimeSpan.FromSeconds(0.5);
    TimeSpan m_demoStepTimeSpan = TimeSpan.FromSeconds(0);
    TimeUnits m_demoStepUnits;

    public TimeManagementSettingDialog()
    {
      InitializeComponent();

      // Only the update box is filled here; the step box is filled once DemonstrationStep or
      // DemonstrationStepUnits is set.
      RefreshDemoUpdateTextBox();

      cmbDemoStepUnits.Items.Clear();
      cmbDemoStepUnits.AddNamedItem(Resources.TIME_SECONDS, TimeUnits.Seconds);
      cmbDemoStepUnits.AddNamedItem(Resources.TIME_MINUTES, TimeUnits.Minutes);
      cmbDemoStepUnits.AddNamedItem(Resources.TIME_HOURS, TimeUnits.Hours);
      cmbDemoStepUnits.AddNamedItem(Resources.TIME_DAYS, TimeUnits.Days);
      cmbDemoStepUnits.AutoAdjustControl(true, true, true);
    }

    public TimeSpan DemonstrationUpdatePeriod
    {
      get { return m_demoUpdateTimeSpan; }
      set
      {
        m_demoUpdateTimeSpan = value;
        RefreshDemoUpdateTextBox();
      }
    }

    public TimeSpan DemonstrationStep
    {
      get { return m_demoStepTimeSpan; }
      set
      {
        m_demoStepTimeSpan = value;
        RefreshDemoStepTextBox();
      }
    }

    public TimeUnits DemonstrationStepUnits
    {
      get { return m_demoStepUnits; }
      set
      {
        m_demoStepUnits = value;
        RefreshDemoStepTextBox();
      }
    }

    void RefreshDemoUpdateTextBox()
    {
      txtDemonstationUpdateTime.Text = m_demoUpdateTimeSpan.TotalSeconds.ToString(CultureInfo.CurrentCulture.NumberFormat);
    }

    /// <summary>
    /// Converts the stored step into the chosen unit and rounds to one decimal; for example, 90 s
    /// in minutes shows 1.5 and 100 s shows 1.7. A unit outside the four cases shows 0.
    /// </summary>
    void RefreshDemoStepTextBox()
    {
      double step = 0;

      switch (m_demoStepUnits)
      {
        case TimeUnits.Seconds:
          step = m_demoStepTimeSpan.TotalSeconds;
          break;
        case TimeUnits.Minutes:
          step = m_demoStepTimeSpan.TotalMinutes;
          break;
        case TimeUnits.Hours:
          step = m_demoStepTimeSpan.TotalHours;
          break;
        case TimeUnits.Days:
          step = m_demoStepTimeSpan.TotalDays;
          break;
      }

      cmbDemoStepUnits.SelectItemByValue(m_demoStepUnits);
      step = Math.Round(step, 1);
      txtDemoStep.Text = step.ToString(CultureInfo.CurrentCulture.NumberFormat);
    }

    void btnOK_Click(object sender, EventArgs e)
    {
      var culture = CultureInfo.CurrentCulture.NumberFormat;

      double animationUpdate;
      double animationStep;

      // Both fields must parse in the current culture, else the dialog stays open for
      // correction. The error message names the culture's decimal separator.
      if (!double.TryParse(txtDemonstationUpdateTime.Text, NumberStyles.Float, culture, out animationUpdate) ||
        !double.TryParse(txtDemoStep.Text, NumberStyles.Float, culture, out animationStep))
      {
        CommonUtils.ShowErrorMessage(this, string.Format(Resources.ERROR_TIME_IN_SECONDS_FORMAT_TEMPLATE,
          culture.NumberDecimalSeparator));
        return;
      }

      // The update period is always read as seconds; a value beyond the TimeSpan range makes
      // FromSeconds throw OverflowException.
      m_demoUpdateTimeSpan = TimeSpan.FromSeconds(animationUpdate);
      // The unit comes from the combo box, so a unit the user changed applies to the number typed.
      m_demoStepUnits = (TimeUnits)cmbDemoStepUnits.GetSelectedValue();

      // The step is read in the selected unit, so 1.5 in minutes becomes 90 s. Because the box
      // shows a rounded value, an untouched 100 s step shown as 1.7 minutes is stored as 102 s.
      switch (m_demoStepUnits)
      {
        case TimeUnits.Seconds:
          m_demoStepTimeSpan = TimeSpan.FromSeconds(animationStep);
          break;
        case TimeUnits.Minutes:
          m_demoStepTimeSpan = TimeSpan.FromMinutes(animationStep);
          break;
        case TimeUnits.Hours:
          m_demoStepTimeSpan = TimeSpan.FromHours(animationStep);
          break;
        case TimeUnits.Days:
          m_demoStepTimeSpan = TimeSpan.FromDays(animationStep);
          break;
      }

      // OK is set only once the input is read: a runtime that closes a modal dialog as soon as
      // its DialogResult is set would otherwise close it on input that does not parse.
      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
