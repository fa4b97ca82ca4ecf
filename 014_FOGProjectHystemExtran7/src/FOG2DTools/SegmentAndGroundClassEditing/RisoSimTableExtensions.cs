/*
 * Writes a RisoSim_table to a file as indented XML. The XML writer settings, the file writer and
 * the read-back all use EncodingProvider.Encoding, so the encoding the XML declares matches the
 * bytes on disk. SaveToFileWithEncoding calls SaveToFile, which serializes into memory, reads that
 * back as a string and writes it out.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace FOG.Project.HystemExtran7.FOG2DTools.SegmentAndGroundClassEditing;

internal static class RisoSimTableExtensions
{
    public static bool SaveToFileWithEncoding(this RisoSim_table table, string filePath, out Exception exception)
    {
        // Stays null on success; on any failure the caught exception is returned here along with
        // false.
        exception = null;
        try
        {
            SaveToFile(table, filePath);
            return true;
        }
        catch (Exception ex)
        {
            exception = ex;
            return false;
        }
    }

    private static void SaveToFile(RisoSim_table table, string filePath)
    {
        StreamWriter streamWriter = null;
        try
        {
            var input = Serialize(table);
            var fileInfo = new FileInfo(filePath);
            // The writer creates the file or overwrites an existing one.
            streamWriter = new StreamWriter(fileInfo.FullName, false, EncodingProvider.Encoding);
            // WriteLine adds a line break after the XML text.
            streamWriter.WriteLine(input);
            streamWriter.Close();
        }
        finally
        {
            if (streamWriter != null)
            {
                streamWriter.Dispose();
            }
        }
    }


    private static string Serialize(RisoSim_table table)
    {
        StreamReader streamReader = null;
        MemoryStream memoryStream = null;
        try
        {
            memoryStream = new MemoryStream();
            var settings = new XmlWriterSettings
            {
                Indent = true,
                Encoding = EncodingProvider.Encoding
            };
            var xmlWriter = XmlWriter.Create(memoryStream, settings);

            var xmlSerializer = new XmlSerializerFactory();
            var xmlll = xmlSerializer.CreateSerializer(typeof(RisoSim_table));
            xmlll.Serialize(xmlWriter, table);


            // The stream position sits at the end after writing, so reading without rewinding
            // would return an empty string.
            memoryStream.Seek(0L, SeekOrigin.Begin);
            streamReader = new StreamReader(memoryStream, EncodingProvider.Encoding);
            return streamReader.ReadToEnd();
        }
        finally
        {
            if (streamReader != null)
            {
                streamReader.Dispose();
            }

            if (memoryStream != null)
            {
                memoryStream.Dispose();
            }
        }
    }
}
