using System.Xml;

namespace FOG.Project.HystemExtran7.FOG2DTools
{
    internal static class EncodingProvider
    {
        /// <summary>
        /// Gets or sets the encoding to be used for the current 2D dataset.
        /// </summary>
        public static System.Text.Encoding Encoding = System.Text.Encoding.GetEncoding(28591);  // CodePage 28591 is ISO 8859-1

        /// <summary>
        /// Saves the XmlDocument to file. Uses the Encoding that is provided by the EncodingProvider service to do so.
        /// </summary>
        /// <param name="document">The XmlDocument.</param>
        /// <param name="rootNode">The root node of the XmlDocument.</param>
        /// <param name="filePath">The file path to save the document to.</param>
        public static void SaveToFileWithEnconcoding(XmlDocument document, XmlNode rootNode, string filePath)
        {
            System.Text.Encoding encoding = Encoding;

            // create a xml declaration, set it before the root node and save document

            XmlDeclaration xmldecl = document.CreateXmlDeclaration("1.0", encoding.WebName, null);
            // The declaration names the same encoding the writer uses below, so a reader decodes
            // the file with the charset it was written in.
            document.InsertBefore(xmldecl, rootNode);

            var settings = new XmlWriterSettings();
            settings.Indent = true;
            // Without this the writer would default to UTF-8 and contradict the declaration
            // inserted above.
            settings.Encoding = encoding;
            XmlWriter writer = XmlWriter.Create(filePath, settings);
            document.Save(writer);
            // Closing flushes the buffered output; if Save throws, the writer and the file handle
            // stay open.
            writer.Close();
        }
    }
}
