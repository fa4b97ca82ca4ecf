/*
 * Tests reading tables stored as a dBase data file described by a TAB definition file. The first
 * test writes a TAB file and checks the column structure parsed from its field list: names, .NET
 * types, widths and decimals. The second pairs a one-field TAB file with a hand-built dBase file
 * holding one blank and one filled number and reads every record through MapInfoDBaseIVReader.
 */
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
            // A random name in the temp folder keeps runs apart; the default code page is used so
            // the umlauts in the field names are read back in the same encoding.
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

            // Length counts the four fields declared after Fields 4, in file order.
            Assert.Equal(4, structure.Length);
            Assert.Equal("GIS_ID", structure[0].Name);
            Assert.Equal(typeof(int), structure[0].T);
            // Char (8) becomes a string column of width 8.
            Assert.Equal(typeof(string), structure[1].T);
            Assert.Equal(8, structure[1].Length);
            // "(10, 3)" gives the width and the decimals of the number written as text.
            Assert.Equal("Sohlhöhe", structure[2].Name);
            Assert.Equal(typeof(double), structure[2].T);
            Assert.Equal(10, structure[2].Length);
            Assert.Equal(3, structure[2].Decimals);
            // Date becomes a DateTime column.
            Assert.Equal(typeof(DateTime), structure[3].T);
        }

        [Fact]
        public void A_blank_number_of_the_data_file_does_not_stop_reading_the_table()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string tabFile = Path.Combine(folder, "SCHACHT.TAB");
            File.WriteAllLines(tabFile, new[]
            {
                "!table",
                "!version 300",
                "!charset WindowsLatin1",
                "",
                "Definition Table",
                "  Type NATIVE Charset \"WindowsLatin1\"",
                "  Fields 1",
                "    Sohlhöhe Decimal (10, 3) ;"
            }, Encoding.Default);
            // dBase file: row count at byte 4, header length at byte 8, then the records, each
            // behind its deletion flag; a blank number is the file's null value.
            const int headerLength = 32 + 32 + 1;
            // A 65-byte header (32-byte file header, one 32-byte field descriptor, one
            // terminator), two 11-byte records (a deletion flag plus the 10-wide field) and one
            // end-of-file byte, 0x1A.
            var data = new byte[headerLength + 2 * 11 + 1];
            // Row count 2 as a little-endian int at offset 4, the header length as a short at
            // offset 8.
            BitConverter.GetBytes(2).CopyTo(data, 4);
            BitConverter.GetBytes((short)headerLength).CopyTo(data, 8);
            // Each record is a space as its deletion flag followed by ten characters: the first
            // holds only blanks, the second holds 12.500 right-aligned.
            Encoding.ASCII.GetBytes(" " + "          " + " " + "    12.500").CopyTo(data, headerLength);
            data[data.Length - 1] = 0x1A;
            string datFile = Path.Combine(folder, "SCHACHT.DAT");
            File.WriteAllBytes(datFile, data);

            var levels = new System.Collections.Generic.List<object>();
            using (var reader = new MapInfoDBaseIVReader(datFile, tabFile))
            {
                while (reader.Read())
                {
                    levels.Add(reader[0]);
                }
            }

            // The blank number reads as 0 rather than null or an error, and reading goes on to the
            // second record.
            Assert.Equal(new object[] { 0d, 12.5 }, levels);
        }
    }
}
