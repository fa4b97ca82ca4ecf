/*
 * Unit tests for the hub's helper code, in three groups. The first group sends connection state
 * messages through a WeakReferenceMessenger and checks that only registered recipients get them.
 * The second runs the data annotation rules on a small form model through the shared Validate
 * helper and checks which properties fail and what their messages name. The third copies between
 * MemoryStreams with the CopyToAsync extension and checks the progress it reports and how it
 * refuses a read-only destination.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using CommunityToolkit.Mvvm.Messaging;
using evdania.Hub.UI.Util;
using evdania.Hub.UI.Util.Messages;
using evdania.Hub.UI.Util.ValidationRules;
using Xunit;

namespace FOG.Tests.Hub
{
    public class HubUtilTests
    {
        /// <summary>
        /// Records the value of each message it receives, in arrival order, so a test can see how
        /// many messages got through and which ones.
        /// </summary>
        public class ConnectionWatcher : IRecipient<ConnectionStateChangeMessage>
        {
            public List<ConnectionState> States { get; } = new List<ConnectionState>();

            public void Receive(ConnectionStateChangeMessage message)
            {
                States.Add(message.Value);
            }
        }

        /// <summary>
        /// Carries one property for each validation rule under test: Port must be greater than 0,
        /// and Url must start with "http" and parse as a URI.
        /// </summary>
        private class ProxyForm
        {
            [GreaterThan(0)]
            public int? Port { get; set; }

            [StartsWith("http")]
            [MustBeUri]
            public string Url { get; set; }
        }

        /// <summary>
        /// Passing true for validateAllProperties makes the Validator check every validation
        /// attribute on the properties. With false it would only check [Required], and none of
        /// these rules would run.
        /// </summary>
        private static List<ValidationResult> Validate(ProxyForm form)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(form, new ValidationContext(form), results, true);
            return results;
        }

        [Fact]
        public void Connection_state_change_reaches_the_registered_view_models()
        {
            var messenger = new WeakReferenceMessenger();
            var watcher = new ConnectionWatcher();
            // RegisterAll subscribes the watcher once for each IRecipient<T> interface it
            // implements, which here means ConnectionStateChangeMessage only.
            messenger.RegisterAll(watcher);

            messenger.Send(new ConnectionStateChangeMessage(ConnectionState.CustomProxyConnected));
            // The message sent after unregistering must not arrive. A single recorded state shows
            // that delivery stopped.
            messenger.UnregisterAll(watcher);
            messenger.Send(new ConnectionStateChangeMessage(ConnectionState.NotConnected));

            Assert.Equal(ConnectionState.CustomProxyConnected, Assert.Single(watcher.States));
        }

        [Fact]
        public void Proxy_port_must_be_greater_than_the_threshold_and_the_message_names_it()
        {
            // Port 1 is the smallest value that passes "greater than 0".
            Assert.Empty(Validate(new ProxyForm { Port = 1, Url = "http://proxy.local" }));

            var atThreshold = Validate(new ProxyForm { Port = 0, Url = "http://proxy.local" });
            // The test expects a missing port to fail as well, with exactly one result.
            var missing = Validate(new ProxyForm { Port = null, Url = "http://proxy.local" });

            Assert.Contains("0", Assert.Single(atThreshold).ErrorMessage);
            Assert.Single(missing);
        }

        [Fact]
        public void Proxy_url_must_be_absolute_and_start_with_the_given_beginning()
        {
            // "httpproxy/local" starts with "http", so only the absolute-URI rule can fail. Its
            // message is expected to quote the rejected value.
            var relative = Validate(new ProxyForm { Port = 8080, Url = "httpproxy/local" });
            var otherScheme = Validate(new ProxyForm { Port = 8080, Url = "ftp://proxy.local" });

            Assert.Single(relative);
            Assert.Contains("httpproxy/local", relative[0].ErrorMessage);
            Assert.Single(otherScheme);
            Assert.Contains("http", otherScheme[0].ErrorMessage);
        }

        [Fact]
        public void Copying_a_download_reports_the_bytes_copied_so_far()
        {
            var source = new MemoryStream(new byte[2500]);
            var destination = new MemoryStream();
            var reported = new List<long>();

            // With 2500 bytes and a 1000-byte buffer the copy takes three reads: 1000, 1000 and
            // 500 bytes. Progress reports running totals, so it gives 1000, 2000, 2500. Wait
            // blocks until the copy finishes, so all reports are in before the asserts.
            source.CopyToAsync(destination, 1000, new SyncProgress(reported.Add)).Wait();

            Assert.Equal(new long[] { 1000, 2000, 2500 }, reported);
            Assert.Equal(2500, destination.Length);
        }

        [Fact]
        public void Copying_into_a_read_only_stream_is_refused_before_reading()
        {
            var source = new MemoryStream(new byte[10]);
            var readOnly = new MemoryStream(new byte[10], false);

            // Wait wraps the ArgumentException in an AggregateException. The progress argument is
            // null because the copy is refused before it could report anything.
            var error = Assert.Throws<AggregateException>(() => source.CopyToAsync(readOnly, 4, null).Wait());

            Assert.Equal("destination", Assert.IsType<ArgumentException>(error.InnerException).ParamName);
            // Position 0 shows the destination was checked before the first read from the source.
            Assert.Equal(0, source.Position);
        }

        /// <summary>
        /// Calls the callback on the reporting thread as soon as Report runs. Progress&lt;T&gt;
        /// would instead post each call to a synchronization context or the thread pool, so reports
        /// could arrive late or out of order.
        /// </summary>
        private class SyncProgress : IProgress<long>
        {
            private readonly Action<long> m_report;

            public SyncProgress(Action<long> report)
            {
                m_report = report;
            }

            public void Report(long value)
            {
                m_report(value);
            }
        }
    }
}
