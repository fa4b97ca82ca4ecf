using ESRI.ArcGIS.Framework;
using FOG.Interfaces;
using FOG.Project.ProjectManagement;
using Moq;

namespace FOG.Tests.Support
{
    /// <summary>
    /// Gives the fixture's project a visualizer of validation results, as the extension has one:
    /// objects of the project that set values (stored through their object group) report to it.
    /// </summary>
    public static class He7ProjectVisualizer
    {
        public static void Attach(He7ProjectFixture fixture)
        {
            var extension = new VisualizingExtension(fixture.Extension);
            typeof(FogConfigurationManager).GetProperty("Extension").SetValue(fixture.Project.ConfigurationManager, extension);
        }

        private sealed class VisualizingExtension : IBelnoTra
        {
            private readonly IBelnoTra m_inner;

            public VisualizingExtension(IBelnoTra inner)
            {
                m_inner = inner;
            }

            public IApplication Application => m_inner.Application;
            public IFogApplicationDescription ApplicationDescription => m_inner.ApplicationDescription;
            public IFogApplication FogApplication => m_inner.FogApplication;
            public IFogProjectEditingContext Editor => m_inner.Editor;
            public IFogDocumentEvents DocumentEvents => m_inner.DocumentEvents;
            public IFogActiveViewEvents ActiveViewEvents => m_inner.ActiveViewEvents;
            public bool Enabled => m_inner.Enabled;
            public IFogButtonManager ButtonManager => m_inner.ButtonManager;
            public IFogConfigurationManager ConfigurationManager => m_inner.ConfigurationManager;
            public IFogProjectRepository ProjectRepository => m_inner.ProjectRepository;
            public IFogProfileManager ProfileManager => m_inner.ProfileManager;
            public IFogVisualizer Visualizer { get; } = new Mock<IFogVisualizer>().Object;
            public IFogSettingsManager Options => m_inner.Options;
            public ILicenseProxy License => m_inner.License;
            public IHelpFactory HelpFactory => m_inner.HelpFactory;
        }
    }
}
