/*
 * Drives the modal TimeManagementSettingDialog from a Windows Forms timer whose ticks run inside
 * ShowDialog's message loop. The first test checks that a step of 90 seconds set in minutes is
 * shown as 1.5. It also checks that the entered step is read in the units selected at OK, and that
 * the update time is read in seconds. The second test enters a step that is no number, closes the
 * message that follows, and confirms the dialog is still open before a valid step is accepted.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Fog.Extension.TimeManagement;
using FOG.Common;
using Xunit;

namespace FOG.Tests.Extension
{
    /// <summary>
    /// The time management settings command shows the demonstration settings of the timer in its
    /// dialog and writes them back on OK.
    /// </summary>
    public class TimeManagementSettingsTests
    {
        /// <summary>
        /// Waits for the dialog to become visible, stops the timer so the answer runs once, and
        /// returns what ShowDialog returned after the answer closed it.
        /// </summary>
        private static DialogResult ShowAndAnswer(Form dialog, Action<Form> answer)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                if (!dialog.Visible) return;
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
            DialogResult result = dialog.ShowDialog();
            timer.Dispose();
            return result;
        }

        /// <summary>
        /// Searches nested controls too; indexing [0] throws when no control of that name exists.
        /// </summary>
        private static Control Find(Form dialog, string name) => dialog.Controls.Find(name, true)[0];

        [Fact]
        public void The_dialog_shows_the_step_in_its_units_and_reads_the_entered_step_in_the_units_chosen()
        {
            string shownStep = null;
            using (var dialog = new TimeManagementSettingDialog())
            {
                dialog.DemonstrationStepUnits = TimeUnits.Minutes;
                // 90 seconds in minutes is 1.5, which the step field must show in the current
                // culture's number format.
                dialog.DemonstrationStep = TimeSpan.FromSeconds(90);

                DialogResult result = ShowAndAnswer(dialog, shown =>
                {
                    shownStep = Find(shown, "txtDemoStep").Text;
                    Find(shown, "txtDemonstationUpdateTime").Text = 2.ToString(CultureInfo.CurrentCulture);
                    Find(shown, "txtDemoStep").Text = 3.ToString(CultureInfo.CurrentCulture);
                    ((FOGKeyValueCombobox)Find(shown, "cmbDemoStepUnits")).SelectItemByValue(TimeUnits.Hours);
                    ((Button)Find(shown, "btnOK")).PerformClick();
                });

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(1.5.ToString(CultureInfo.CurrentCulture), shownStep);
                Assert.Equal(TimeUnits.Hours, dialog.DemonstrationStepUnits);
                Assert.Equal(TimeSpan.FromHours(3), dialog.DemonstrationStep);
                Assert.Equal(TimeSpan.FromSeconds(2), dialog.DemonstrationUpdatePeriod);
            }
        }

        [Fact]
        public void A_step_that_is_no_number_keeps_the_dialog_open_for_correction()
        {
            bool openAfterError = false;
            string error = null;
            using (var dialog = new TimeManagementSettingDialog())
            {
                dialog.DemonstrationStepUnits = TimeUnits.Seconds;
                dialog.DemonstrationStep = TimeSpan.FromSeconds(10);

                // step sequences the test. At 0 it enters the bad text and clicks OK; at 1, once
                // the message has been seen, it records that the dialog is still visible and
                // enters 20. ticks caps the run at 100 ticks, about ten seconds, closing
                // everything so a dialog that never reacts fails the asserts instead of hanging.
                int step = 0, ticks = 0;
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    // Any visible form other than the dialog is taken as the error message, and
                    // its title is kept as the error.
                    Form message = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != dialog && f.Visible);
                    if (++ticks > 100)
                    {
                        timer.Stop();
                        message?.Close();
                        dialog.Close();
                    }
                    else if (message != null)
                    {
                        error = message.Text;
                        message.Close();
                    }
                    else if (step == 0 && dialog.Visible)
                    {
                        step = 1;
                        Find(dialog, "txtDemoStep").Text = "ten";
                        // BeginInvoke posts the click to run after this tick handler returns, so
                        // the handler does not sit inside the click while the error message is
                        // shown.
                        dialog.BeginInvoke((MethodInvoker)(() => ((Button)Find(dialog, "btnOK")).PerformClick()));
                    }
                    else if (step == 1 && error != null)
                    {
                        step = 2;
                        timer.Stop();
                        // Captured after the error message was closed, which shows the bad entry
                        // kept the dialog open.
                        openAfterError = dialog.Visible;
                        Find(dialog, "txtDemoStep").Text = 20.ToString(CultureInfo.CurrentCulture);
                        ((Button)Find(dialog, "btnOK")).PerformClick();
                    }
                };
                timer.Start();
                DialogResult result = dialog.ShowDialog();
                timer.Dispose();

                Assert.NotNull(error);
                Assert.True(openAfterError);
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(TimeSpan.FromSeconds(20), dialog.DemonstrationStep);
            }
        }
    }
}
