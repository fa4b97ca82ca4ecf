/*
 * Drives a result timer built over a fixed list of times through the four step commands. Each time
 * the timer reports through CurrentTimeStepChanged is recorded, so the assertions see both where
 * the timer went and which moves raised a change.
 */
using System.Collections.Generic;
using System.Windows.Threading;
using FOG.Interfaces;
using FOG.Project.ExportImport.Results;
using FOG.Project.Results;
using Xunit;

namespace FOG.Tests.Extension
{
    /// <summary>
    /// The time step commands (first, previous, next, last) hand to the simulation timer of the
    /// current project's result manager (each result manager makes its own).
    /// </summary>
    public class TimeStepTests
    {
        /// <summary>
        /// Builds a timer on the calling thread's dispatcher over the given times in seconds, kept
        /// in the order given.
        /// </summary>
        private static ISimulationTimer TimerOver(params long[] times)
        {
            ISimulationTimer timer = new FogSimulationTimer(Dispatcher.CurrentDispatcher);
            timer.Init(new FOGListBasedTimingData { TimesAsSeconds = new List<long>(times) }, false);
            return timer;
        }

        [Fact]
        public void The_time_step_commands_move_a_result_timer_through_the_reported_times()
        {
            ISimulationTimer timer = TimerOver(0, 300, 900, 1800);
            var seen = new List<long>();
            timer.CurrentTimeStepChanged += seen.Add;

            timer.GoToNextTimeStep();
            timer.GoToLastTimeStep();
            timer.GoToPreviousTimeStep();
            timer.GoToFirstTimeStep();

            // Starting at 0, next gives 300, last gives 1800, previous gives 900 and first gives 0
            // again.
            Assert.Equal(new long[] { 300, 1800, 900, 0 }, seen);
        }

        [Fact]
        public void Stepping_past_either_end_keeps_the_end_time_and_reports_no_change()
        {
            ISimulationTimer timer = TimerOver(60, 120);
            var seen = new List<long>();
            timer.CurrentTimeStepChanged += seen.Add;

            timer.GoToPreviousTimeStep();
            timer.GoToLastTimeStep();
            timer.GoToNextTimeStep();

            Assert.Equal(120, timer.CurrentTimeStep);
            // Previous at 60 and next at 120 raise nothing, so only the jump from 60 to 120 is
            // reported.
            Assert.Equal(new long[] { 120 }, seen);
        }
    }
}
