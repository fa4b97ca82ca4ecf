/*
 * Reads the HystemExtran 7 structure description and its German and English localization files
 * from the repository. It checks the geometry types of Manhole and Pipe, checks that the manhole's
 * ID field is among its fields, and checks that Manhole's UI name is shown as Schacht in German.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using FOG.Project.Structure;
using FOG.Project.Structure.Descriptions;
using FOG.Project.Structure.Localization;
using Xunit;

namespace FOG.Tests.Project
{
    public class He7StructureDescriptionTests
    {
        [Fact]
        public void The_shipped_HE7_structure_reads_with_its_network_elements_and_German_names()
        {
            // The files are found relative to the repository root, not the test output folder.
            string folder = Path.Combine(RepositoryRoot(), "014_FOGProjectHystemExtran7", "src", "Structure");
            StructureDescription structure = new StructureUsualXmlSerializer().Deserialize(Path.Combine(folder, "HystemExtran7Structure.xml"));
            var localizations = new[] { "de", "en" }
                .Select(culture => new StructureLocalizationXmlSerializer().Deserialize(Path.Combine(folder, "Localization", "HystemExtran7Localization-" + culture + ".xml")))
                .ToArray();

            // The cultures de and en are passed together with both localization files.
            var localized = new LocalizedStructureDescription(new LocalizableStructureDescription(structure, localizations),
                                                              new CultureInfo("de"), new CultureInfo("en"));

            ElementDescription manhole = structure.Elements.Single(e => e.InternalName == "Manhole");
            Assert.Equal(FOG.Interfaces.GeometryType.Point, manhole.GeometryType);
            // The id field that the description names must exist among the manhole's fields.
            Assert.Contains(manhole.Fields.Fields, f => f.InternalName == manhole.Fields.IdFieldInternalName);
            Assert.Equal(FOG.Interfaces.GeometryType.Polyline, structure.Elements.Single(e => e.InternalName == "Pipe").GeometryType);
            Assert.Equal("Schacht", localized.Localize(manhole.UiName));
        }

        /// <summary>
        /// RepositoryRoot climbs from the test's base directory until it finds a folder holding
        /// FOG.sln. If no ancestor holds it, Parent becomes null and the loop throws.
        /// </summary>
        private static string RepositoryRoot()
        {
            var directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(directory.FullName, "FOG.sln")))
            {
                directory = directory.Parent;
            }
            return directory.FullName;
        }
    }
}
