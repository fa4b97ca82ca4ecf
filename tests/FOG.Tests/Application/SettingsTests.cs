/*
 * Tests FogSettings through a small subclass in two ways: writing marked properties into a
 * FOGArrayProperty and reading them back, and the order in which a container and its sub-settings
 * are applied. BareExtension gives the base constructor an extension whose members return null,
 * except Enabled and the settable FogApplication. EvdaniaApplicationTests reuses it.
 * SampleSettings marks four properties of different kinds with UserSettingDescriptionProperty,
 * leaves NotStored unmarked, and records each Apply call by name in a list it shares with its
 * sub-settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ESRI.ArcGIS.Framework;
using Fog.Application.Settings;
using FOG.Common;
using FOG.Interfaces;
using Xunit;

namespace FOG.Tests.Application
{
    public class SettingsTests
    {
        /// <summary>
        /// An extension with nothing behind it but the application: the settings under test need
        /// none of its other parts.
        /// </summary>
        internal class BareExtension : IBelnoTra
        {
            public IApplication Application => null;
            public IFogApplicationDescription ApplicationDescription => null;
            public IFogApplication FogApplication { get; set; }
            public IFogProjectEditingContext Editor => null;
            public IFogDocumentEvents DocumentEvents => null;
            public IFogActiveViewEvents ActiveViewEvents => null;
            public bool Enabled => true;
            public IFogButtonManager ButtonManager => null;
            public IFogConfigurationManager ConfigurationManager => null;
            public IFogProjectRepository ProjectRepository => null;
            public IFogProfileManager ProfileManager => null;
            public IFogVisualizer Visualizer => null;
            public IFogSettingsManager Options => null;
            public ILicenseProxy License => null;
            public IHelpFactory HelpFactory => null;
        }

        public enum Mode { First, Second }

        /// <summary>
        /// Four stored kinds are covered: double, nullable int, enum and bool, plus one property
        /// that is never stored.
        /// </summary>
        private class SampleSettings : FogSettings
        {
            public SampleSettings() : base(new BareExtension())
            {
            }

            /// <summary>
            /// The one list is passed to the container and to every sub-setting, so the test can
            /// read the order of Apply calls. Name and ApplyingPriority are set after the base
            /// constructor has run.
            /// </summary>
            public SampleSettings(List<string> applied, string name, int priority) : this()
            {
                m_applied = applied;
                Name = name;
                ApplyingPriority = priority;
            }

            /// <summary>
            /// This is null for settings built with the parameterless constructor, and Apply then
            /// records nothing.
            /// </summary>
            private readonly List<string> m_applied;

            [UserSettingDescriptionProperty]
            public double Tolerance { get; set; }

            [UserSettingDescriptionProperty]
            public int? Count { get; set; }

            [UserSettingDescriptionProperty]
            public Mode SelectedMode { get; set; }

            [UserSettingDescriptionProperty]
            public bool Enabled { get; set; }

            public string NotStored { get; set; }

            /// <summary>
            /// Exposes the protected AddSubSettings so a test can build a container.
            /// </summary>
            public void Add(FogSettings settings) => AddSubSettings(settings);

            public override void Apply()
            {
                // The name is recorded before base.Apply, so the container's name comes before
                // those of the sub-settings it applies.
                m_applied?.Add(Name);
                base.Apply();
            }
        }

        [Fact]
        public void SettingsRoundTripThroughProperties()
        {
            var stored = new SampleSettings { Tolerance = 0.25, Count = null, SelectedMode = Mode.Second, Enabled = true, NotStored = "x" };
            var properties = new FOGArrayProperty();
            CultureInfo previous = CultureInfo.CurrentCulture;
            try
            {
                // A comma culture must not change the stored text.
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                // de-DE uses a comma as its decimal separator, yet Tolerance must still be stored
                // as 0.25 with a point, as the later assert on its text checks.
                stored.WriteToProperties(properties);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = previous;
            }

            // Both values are preset to differ from what was stored. Count 7 must turn back into
            // null, showing that a stored null overwrites a value. NotStored keeps y because it
            // was never written.
            var restored = new SampleSettings { Count = 7, NotStored = "y" };
            restored.InitializeFromProperties(properties);

            // There is one property per marked member, four in all; NotStored is not among them.
            Assert.Equal(4, properties.SimpleProperties.Count);
            Assert.Equal("0.25", properties.SimpleProperties.GetPropertyByName("Tolerance").Value);
            Assert.Equal(0.25, restored.Tolerance);
            Assert.Null(restored.Count);
            Assert.Equal(Mode.Second, restored.SelectedMode);
            Assert.True(restored.Enabled);
            Assert.Equal("y", restored.NotStored);
        }

        [Fact]
        public void SubSettingsApplyInPriorityOrderWhenOneIsSet()
        {
            var applied = new List<string>();
            var container = new SampleSettings(applied, "container", -1);
            container.Add(new SampleSettings(applied, "a", -1));
            container.Add(new SampleSettings(applied, "b", 2));
            container.Add(new SampleSettings(applied, "c", 0));

            // Expected order: the container first, then its sub-settings by ascending
            // ApplyingPriority: a (-1), c (0), b (2). This differs from the order they were added,
            // which was a, b, c.
            container.Apply();

            Assert.Equal(new[] { "container", "a", "c", "b" }, applied);
        }
    }
}
