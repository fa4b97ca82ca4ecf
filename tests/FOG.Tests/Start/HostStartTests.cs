/*
 * Creates a host with the base extension's assembly and starts its extensions without the true
 * flag. It runs AboutCommand by name under a hidden window, then checks that the command is
 * registered in MxCommands, that it ran, and that it wrote "Clicked." to the output.
 */
using System.IO;
using ArcMap;
using ESRI.ArcGIS.ADF.CATIDs;
using Xunit;

namespace FOG.Tests.Start
{
    public class HostStartTests
    {
        [Fact]
        public void The_host_registers_the_extension_layers_commands_and_runs_one()
        {
            ArcMap.Host host = ArcMap.Host.Create(null, new[] { typeof(FOG.Extension.Base.AboutCommand).Assembly });
            host.StartExtensions(false);
            var output = new StringWriter();

            RunResult result;
            using (HiddenWindow.TryCreate(host.Application, output))
            {
                // The command is given as its full type name, as a string.
                result = host.Run("FOG.Extension.Base.AboutCommand", output);
            }

            Assert.Contains(typeof(FOG.Extension.Base.AboutCommand).GUID, ComponentCategories.ClassesOf(nameof(MxCommands)));
            Assert.Equal(RunResult.Ran, result);
            Assert.Contains("Clicked.", output.ToString());
        }
    }
}
