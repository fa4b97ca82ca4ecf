/*
 * Tests the time-series editing classes: UCPlotTable with its binding list over measured data,
 * filtering of that list, the rain-interval check and clipboard import. Measured series start at
 * T0 with one value every 15 minutes. Tests that create controls or use the clipboard run on a
 * separate STA thread through InSta.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using PelraRo;
using Xunit;

namespace FOG.Tests.PelraRo
{
    public class TimeSeriesControlTests
    {
        private static readonly DateTime T0 = new DateTime(2021, 3, 5, 10, 0, 0);

        /// <summary>
        /// Builds a water-level series with value i at T0 + 15·i minutes, keeping nulls, so (1.0,
        /// 2.5, null) spans 10:00 to 10:30.
        /// </summary>
        private static MessdatenDO Messdaten(params double?[] values)
        {
            var m = new MessdatenDO { Typ = EZeitreihe.Wasserstand, Datenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>() };
            for (int i = 0; i < values.Length; i++)
            {
                m.Datenreihe.Add(new EvdaniaKeyValuePair<DateTime, double?>(T0.AddMinutes(15 * i), values[i]));
            }
            return m;
        }

        /// <summary>
        /// Runs the action on a new STA thread, which WinForms controls and the clipboard need, and
        /// waits for it to end. An exception on that thread is kept and rethrown on the test
        /// thread, with its full text as the message so its original stack trace is kept.
        /// </summary>
        private static void InSta(Action action)
        {
            Exception error = null;
            var thread = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                throw new Exception(error.ToString(), error);
            }
        }

        [Fact]
        public void Plot_table_shows_measured_data_and_keeps_its_bounds_up_to_date_when_a_value_is_appended()
        {
            InSta(() =>
            {
                var messdaten = Messdaten(1.0, 2.5, null);
                using (var control = new UCPlotTable())
                {
                    control.SetMessdaten(messdaten);
                    Assert.Equal(3, control.List.Count);

                    // The point is appended through the control's list, yet count, end and maximum
                    // are read from the measured data itself.
                    control.List.AppendNew();

                    // The new value lies one interval (5 minutes) after the last time and goes into the series.
                    Assert.Equal(4, messdaten.Datenreihe.Count);
                    Assert.Equal(T0.AddMinutes(35), messdaten.Ende);
                    // The maximum stays 2.5, the largest of 1.0 and 2.5.
                    Assert.Equal(2.5, messdaten.Maximum);
                    control.Close();
                }
            });
        }

        [Fact]
        public void Filter_shows_a_part_of_the_series_while_edits_go_into_the_whole_series()
        {
            // Values 1 to 4 at 0, 15, 30 and 45 minutes; the filter from 15 to 30 keeps both ends,
            // so it shows 2 and 3.
            var messdaten = Messdaten(1, 2, 3, 4);
            var list = new MessdatenBindingList(messdaten);
            int ranges = 0;
            list.RangeChanged += (s, e) => ranges++;

            list.SetFilter(T0.AddMinutes(15), T0.AddMinutes(30));
            Assert.Equal(new double?[] { 2, 3 }, list.Select(p => p.Value).ToArray());
            Assert.True(list.IsFiltered);

            // Index 0 refers to the filtered view, so it removes the value 2 from the whole
            // series, leaving 3 points.
            list.RemoveRange(new HashSet<int> { 0 });
            Assert.Equal(3, list.UnfilterdCount);
            Assert.DoesNotContain(messdaten.Datenreihe, p => p.Value == 2);

            // Clear empties the whole series, not just the view, and ends the filter; two
            // RangeChanged events are counted in all.
            list.Clear();
            Assert.Empty(messdaten.Datenreihe);
            Assert.False(list.IsFiltered);
            Assert.Equal(2, ranges);
        }

        [Fact]
        public void Rain_series_accept_only_times_on_their_interval_grid()
        {
            // On a 15-minute grid 10:15 passes, 10:20 fails, and 10:15:30 fails for its seconds;
            // an interval of 0 accepts 10:20.
            Assert.True(Helper.CheckRegenbegin(new DateTime(2021, 1, 1, 10, 15, 0), 15));
            Assert.False(Helper.CheckRegenbegin(new DateTime(2021, 1, 1, 10, 20, 0), 15));
            Assert.False(Helper.CheckRegenbegin(new DateTime(2021, 1, 1, 10, 15, 30), 15));
            Assert.True(Helper.CheckRegenbegin(new DateTime(2021, 1, 1, 10, 20, 0), 0));

            // The binding list for a rain series with interval 15 applies the same check through
            // Test.
            var list = new PelraRoBindingList(new RegenreiheDO(), 15);
            Assert.False(list.Test(new DateTime(2021, 1, 1, 10, 20, 0)));
        }

        [Fact]
        public void Clipboard_import_replaces_the_series_and_reports_each_bad_line()
        {
            InSta(() =>
            {
                var messdaten = Messdaten(9);
                var list = new MessdatenBindingList(messdaten);
                // Both times are written in the current culture. Line one gives 1.5 and line two
                // has an empty value; the last two lines are bad, one with text that is no date
                // and one with a single column.
                string a = T0.ToString(), b = T0.AddMinutes(5).ToString();
                Clipboard.SetText(a + "\t1.5\n" + b + "\t\nnot a date\t2\nonly one column");

                string errors = ZeitreiheGridHelper.InsertFromClipboard(list, true);

                // The old value 9 is gone: two points remain, the empty value is read as null, and
                // there is one error line for each bad line.
                Assert.Equal(2, messdaten.Datenreihe.Count);
                Assert.Equal(1.5, messdaten.Datenreihe[0].Value);
                Assert.Null(messdaten.Datenreihe[1].Value);
                Assert.Equal(2, errors.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length);
            });
        }
    }
}
