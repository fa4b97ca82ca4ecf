/*
 * Starts a real shell process through a ProcessStarter subclass, then plays the child's side of
 * the pipe named after the starter's Id by writing protobuf messages to it. The tests check which
 * events the starter raises for each message type, how it quotes arguments and how it reports an
 * exit code. The tests that talk over the pipe keep the shell alive with a long sleep and kill it
 * in finally. That way the pipe has a live owner while messages flow, and no process outlives the
 * test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Fog.Project.HE7Flooding2D;
using Google.Protobuf;
using Xunit;

namespace FOG.Tests.Flooding2D
{
    public class ProcessStarterTests
    {
        /// <summary>A 2D tool of the program is a ProcessStarter naming its executable.</summary>
        private class ShellStarter : ProcessStarter
        {
            public ShellStarter(params string[] args) : base(args) { }

            public override EProcessType ProcessType => EProcessType.Simulation;

            /// <summary>
            /// Running /bin/sh turns the arguments into a shell invocation, so each test picks what
            /// the child does through its -c text.
            /// </summary>
            protected override string ExeName => "/bin/sh";

            /// <summary>
            /// Exposes the protected argument string that the base class built from the constructor
            /// arguments.
            /// </summary>
            public string CommandLine => Arguments;
        }

        private static void Send(NamedPipeClient client, ProcessMessage message)
        {
            // Each message goes out as two pipe writes: first a Header whose Size is the payload's
            // byte count, then the payload itself.
            byte[] data = message.ToByteArray();
            client.WriteMessage(new ProcessMessage.Types.Header { Size = data.Length }.ToByteArray());
            client.WriteMessage(data);
        }

        [Fact]
        public void A_started_tool_reports_progress_and_map_geometry_sent_over_its_pipe()
        {
            var starter = new ShellStarter("-c", "exec sleep 60");
            var progress = new List<int>();
            GisEventArgs gis = null;
            MessageEventArgs state = null;
            var done = new ManualResetEventSlim();
            starter.ProgressChanged += e => progress.Add(e.Progress);
            starter.StateChanged += e => state = e;
            starter.GisData += e => { gis = e; done.Set(); };

            Assert.True(starter.Start(false));
            try
            {
                Assert.True(starter.IsRunning);
                // The client connects to the pipe named by the starter's Id string.
                var client = new NamedPipeClient(starter.Id.ToString());
                client.Start();
                Send(client, new ProcessMessage { Type = ProcessMessage.Types.MessageType.Status, Progress = 40, Text = "ignored" });
                // This second status carries no Progress. The expected progress list holding only
                // 40 shows it raised no progress event, while its text and its Showing value of 2
                // end up as the reported state.
                Send(client, new ProcessMessage { Type = ProcessMessage.Types.MessageType.Status, Text = "Meshing", Showing = 2 });
                var warning = new ProcessMessage { Type = ProcessMessage.Types.MessageType.Warning, Text = "Gap" };
                warning.Points.Add(new ProcessMessage.Types.Point { X = 1.5, Y = 2.5 });
                warning.Lines.Add(new ProcessMessage.Types.Line { Start = new ProcessMessage.Types.Point { X = 0, Y = 0 }, End = new ProcessMessage.Types.Point { X = 3, Y = 4 } });
                Send(client, warning);
                client.Stop();

                // The handler sets done on the geometry event from the warning, which is the last
                // message sent. After that, the test checks the events of the earlier messages
                // too, waiting at most ten seconds.
                Assert.True(done.Wait(10000));
                Assert.Equal(new[] { 40 }, progress);
                Assert.Equal("Meshing", state.Message);
                Assert.Equal(MessageEventArgs.ShowFlags.Log, state.Showing);
                // The geometry is tagged with the starter's Id as sender and keeps the point and
                // line coordinates exactly as they were sent.
                Assert.Equal(starter.Id, gis.Sender);
                Assert.Equal(MessageEventArgs.MessageType.Warning, gis.Type);
                Assert.Equal(2.5, gis.Points[0].y);
                Assert.Equal(4, gis.Lines[0].end.y);
            }
            finally
            {
                starter.Kill();
            }
        }

        [Fact]
        public void Arguments_are_quoted_and_escaped_one_by_one()
        {
            var starter = new ShellStarter(@"C:\model dir", "say \"hi\"");
            // Each argument gets a leading space and surrounding quotes, and embedded quotes
            // become backslash-quote. The backslash in the path stays single, giving "C:\model
            // dir" for the first argument.
            Assert.Equal(" \"C:\\model dir\" \"say \\\"hi\\\"\"", starter.CommandLine);
        }

        [Fact]
        public void Errors_are_always_flagged_for_state_and_log_and_fatal_errors_drop_geometry()
        {
            var starter = new ShellStarter("-c", "exec sleep 60");
            var errors = new List<MessageEventArgs>();
            var finished = new List<MessageEventArgs>();
            GisEventArgs gis = null;
            var done = new ManualResetEventSlim();
            starter.ErrorOccured += e => errors.Add(e);
            starter.GisData += e => gis = e;
            // Finished and Failed both arrive through the Finished event, and done is set only
            // once the second one has come.
            starter.Finished += e => { finished.Add(e); if (finished.Count == 2) done.Set(); };

            starter.Start(false);
            try
            {
                var client = new NamedPipeClient(starter.Id.ToString());
                client.Start();
                // Showing 0 is sent so the test can show that the error flags asserted below do
                // not come from the message.
                var fatal = new ProcessMessage { Type = ProcessMessage.Types.MessageType.FatalError, Text = "Crash", Showing = 0 };
                fatal.Points.Add(new ProcessMessage.Types.Point { X = 1, Y = 1 });
                Send(client, fatal);
                Send(client, new ProcessMessage { Type = ProcessMessage.Types.MessageType.Finished, Text = "ok" });
                Send(client, new ProcessMessage { Type = ProcessMessage.Types.MessageType.Failed, Text = "no" });
                client.Stop();

                Assert.True(done.Wait(10000));
                // The fatal error carried a point, yet no geometry event was raised for it.
                Assert.Null(gis);
                Assert.Equal("Crash", errors[0].Message);
                Assert.Equal(MessageEventArgs.ShowFlags.State | MessageEventArgs.ShowFlags.Log, errors[0].Showing);
                Assert.Equal(MessageEventArgs.MessageType.Finished, finished[0].Type);
                Assert.Equal(MessageEventArgs.MessageType.Failed, finished[1].Type);
            }
            finally
            {
                starter.Kill();
            }
        }

        [Theory]
        [InlineData("exit 0", MessageEventArgs.MessageType.Information, "Simulation successfully finished.")]
        [InlineData("exit 3", MessageEventArgs.MessageType.Error, "Simulation process exited with error.")]
        public void The_exit_of_a_tool_is_reported_as_success_only_with_exit_code_zero(string script, MessageEventArgs.MessageType type, string text)
        {
            var starter = new ShellStarter("-c", script);
            MessageEventArgs exit = null;
            var done = new ManualResetEventSlim();
            starter.Exited += e => { exit = e; done.Set(); };

            // These scripts exit at once and open no pipe, so the test waits only for Exited.
            Assert.True(starter.Start(false, false));

            Assert.True(done.Wait(10000));
            Assert.Equal(type, exit.Type);
            Assert.Equal(text, exit.Message);
            // Exit code 0 maps to Information and exit code 3 maps to Error, and both are flagged
            // for state only.
            Assert.Equal(MessageEventArgs.ShowFlags.State, exit.Showing);
        }
    }
}
