using System;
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

                var error = Assert.Throws<InvalidOperationException>(() => factory.Current.ShowTopic(null, FogHelpCodes.ProjectManagement));

                Assert.Contains(Path.Combine("help", "foghilfe.en.chm"), error.Message);
            }
        }
    }
}
