using System;
using System.Globalization;
using System.IO;
using FOG.Interfaces;
using FOG.Project;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Extension
{
    /// <summary>
    /// The help commands ask the extension's help factory for the help of the current project type
    /// and show a topic (or the contents) of its help file; a failure becomes a warning.
    /// </summary>
    public class HelpTests
    {
        [Fact]
        public void Without_an_installed_help_file_a_help_topic_fails_naming_the_english_help_file()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IHelpFactory factory = DefaultHelpFactory.Instantiate(fixture.Extension.ProjectRepository, fixture.Extension.ConfigurationManager);

                var error = Assert.Throws<InvalidOperationException>(() => factory.Current.ShowTopic(null, FogHelpCodes.Unknown));

                Assert.Contains(Path.Combine("help", "foghilfe.en.chm"), error.Message);
            }
        }

        [Fact]
        public void Without_a_project_a_german_user_gets_the_help_of_the_project_type()
        {
            using (var fixture = new He7ProjectFixture())
            {
                CultureInfo culture = CultureInfo.CurrentCulture;
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    IHelpFactory factory = DefaultHelpFactory.Instantiate(null, fixture.Extension.ConfigurationManager);

                    Assert.Throws<InvalidOperationException>(() => factory.Current.ShowTopic(null, FogHelpCodes.Welcome));
                }
                finally
                {
                    CultureInfo.CurrentCulture = culture;
                }
            }
        }
    }
}
