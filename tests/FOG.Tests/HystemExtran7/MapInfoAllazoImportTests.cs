using System;
using System.IO;
using System.Text;
using FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo;
using Xunit;

namespace FOG.Tests.HystemExtran7
{
    public class MapInfoAllazoImportTests
    {
        [Fact]
        public void The_tab_file_gives_each_column_its_name_type_and_size_in_file_order()
        {
            string tabFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".TAB");
            File.WriteAllLines(tabFile, new[]
            {
                "!table",
                "!version 300",
                "!charset WindowsLatin1",
                "",
                "Definition Table",
                "  Type NATIVE Charset \"WindowsLatin1\"",
                "  Fields 4",
                "    GIS_ID Integer ;",
                "    Schacht_Nr Char (8) ;",
                "    Sohlhöhe Decimal (10, 3) ;",
                "    Änderungsdatum Date ;"
            }, Encoding.Default);

            var structure = new DBaseTableStructure(tabFile);

            Assert.Equal(4, structure.Length);
            Assert.Equal("GIS_ID", structure[0].Name);
            Assert.Equal(typeof(int), structure[0].T);
            Assert.Equal(typeof(string), structure[1].T);
            Assert.Equal(8, structure[1].Length);
            // "(10, 3)" gives the width and the decimals of the number written as text.
            Assert.Equal("Sohlhöhe", structure[2].Name);
            Assert.Equal(typeof(double), structure[2].T);
            Assert.Equal(10, structure[2].Length);
            Assert.Equal(3, structure[2].Decimals);
            Assert.Equal(typeof(DateTime), structure[3].T);
        }
    }
}
