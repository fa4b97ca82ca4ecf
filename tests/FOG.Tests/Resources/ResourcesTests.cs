/*
 * Checks that resource lookups resolve at run time. A ProcessStarter subclass reads its name and
 * its two exit texts, the common resources return an icon and a logo of 16 by 16 pixels, and a
 * project workspace name over a new, empty geodatabase throws an error that names that database.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.ProjectManagement.Update;
using Fog.Project.HE7Flooding2D;
using Xunit;

namespace FOG.Tests.Resources
{
    public class ResourcesTests
    {
        /// <summary>A 2D tool names itself and its end through the resources of its part.</summary>
        private class ClipperStarter : ProcessStarter
        {
            /// <summary>
            /// The process type is the only thing that sets this starter apart; the texts checked
            /// below are expected from the base class for it.
            /// </summary>
            public override EProcessType ProcessType => EProcessType.Clipper;

            /// <summary>
            /// The executable is never started here; the tests read only the texts.
            /// </summary>
            protected override string ExeName => "/bin/true";

            /// <summary>
            /// These expose the protected exit texts to the test.
            /// </summary>
            public string Finished => ExitMessage;

            public string Failed => ExitErrorMessage;
        }

        [Fact]
        public void TwoDToolReadsItsNameAndEndMessagesFromItsResources()
        {
            var clipper = new ClipperStarter();

            Assert.Equal("Clipper", clipper.Name);
            Assert.Equal("Clipper successfully finished.", clipper.Finished);
            Assert.Equal("Clipper process exited with error.", clipper.Failed);
        }

        [Fact]
        public void CommonResourcesHoldTheProductIconAndLogo()
        {
            Icon icon = FOG.Common.Properties.Resources.FOG;
            Bitmap logo = FOG.Common.Properties.Resources.FOG_LOGO;

            Assert.Equal(new Size(16, 16), icon.Size);
            Assert.Equal(new Size(16, 16), logo.Size);
        }

        [Fact]
        public void DatabaseToUpdateWithoutFeatureClassesIsReportedByItsPath()
        {
            // The Guid keeps each run's database name unique in the shared temp folder.
            string path = Path.Combine(Path.GetTempPath(), "NoFeatureClasses" + Guid.NewGuid().ToString("N") + ".gdb");
            // The freshly created file geodatabase holds no feature classes at all.
            var name = new FogProjectWorkspaceName(GdbUtils.CreateWorkspace(path), ProjectTypes.HystemExtran7, CultureInfo.InvariantCulture, 1, null);

            // The message takes the one value its caller gives.
            var error = Assert.Throws<Exception>(() => name.GetTemplateName());
            // Only the file name part is checked, so the message may frame the path in any way.
            Assert.Contains(Path.GetFileName(path), error.Message);
        }
    }
}
