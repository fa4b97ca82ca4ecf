/*
 * Tests the hub install and CLI helpers against a temporary folder with a random name. They check
 * which InstallResult comes back when the folder is missing and when it is empty, and the answer
 * StartCli gives when the update search fails.
 */
using System;
using System.IO;
using evdania.Hub.Integration.Cli;
using Xunit;

namespace FOG.Tests.Hub
{
    public class UpdateSearchTests
    {
        [Fact]
        public void InstallHub_reports_which_part_of_the_install_folder_is_missing()
        {
            // The GUID gives the folder a name that does not exist yet, so the first call sees no
            // folder at all.
            var dir = Path.Combine(Path.GetTempPath(), "hub-" + Guid.NewGuid().ToString("N"));
            Assert.Equal(InstallResult.SoftwareDirNotFound, UpdateSearch.InstallHub(dir));

            // Once the folder exists but holds no files, the result changes from "folder not
            // found" to "MSI not found". The finally block deletes the folder recursively even if
            // the assertion fails.
            Directory.CreateDirectory(dir);
            try
            {
                Assert.Equal(InstallResult.HubMsiNotFound, UpdateSearch.InstallHub(dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void StartCli_without_an_installed_hub_answers_the_failed_search()
        {
            var result = UpdateSearch.StartCli("App \"x\"", new Version(7, 4, 1));

            Assert.False(result.SuccessfulSearch);
            // A failed search is expected to report neither kind of update.
            Assert.False(result.ServiceUpdatesAvailable || result.FunctionUpdatesAvailable);
        }
    }
}
