// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (a file or personal geodatabase kept on disk).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ESRI.ArcGIS.GeoDatabaseDistributed;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// A geodatabase on disk keeps its content as XML workspace documents: a folder (.gdb) its schema
    /// (domains, tables and feature classes) in workspace.xml and the rows of each table that has
    /// some in a document of the table's name; a file (.mdb) one document with all of it. A change
    /// is written at once; the rows changed in an edit session when it stops and saves them. A
    /// workspace whose documents changed on disk since it wrote or read them (copied over, deleted)
    /// is read again when its path is opened.
    /// </summary>
    public partial class MemoryWorkspace
    {
        private const string SchemaDocumentName = "workspace.xml";

        private readonly HashSet<MemoryTable> m_unsavedRows = new HashSet<MemoryTable>();
        private bool m_unsavedSchema;
        private bool m_reading;
        private int m_batches;
        private string m_stamp;

        private enum Storage { Memory, Folder, File }

        private Storage m_storage = Storage.Memory;

        private string DiskPath => PathName.Replace('\\', Path.DirectorySeparatorChar);

        /// <summary>Where the path is a geodatabase folder or file on disk that a factory keeping its workspaces on disk opened.</summary>
        private static Storage StorageOf(string path, IWorkspaceFactory factory)
        {
            if (factory is MemoryWorkspaceFactory memoryFactory ? !memoryFactory.KeepsOnDisk
                : !path.EndsWith(".gdb", StringComparison.OrdinalIgnoreCase) && !path.EndsWith(".mdb", StringComparison.OrdinalIgnoreCase))
                return Storage.Memory;
            string diskPath = path.Replace('\\', Path.DirectorySeparatorChar);
            return Directory.Exists(diskPath) ? Storage.Folder : File.Exists(diskPath) ? Storage.File : Storage.Memory;
        }

        /// <summary>True while what the workspace holds is what its documents on disk hold.</summary>
        private bool IsUpToDate() => m_storage == Storage.Memory || m_stamp != null && m_stamp == Stamp();

        /// <summary>The documents on disk as they are now (names, sizes, times of writing); null when the path is gone.</summary>
        private string Stamp()
        {
            if (m_storage == Storage.File)
            {
                var file = new FileInfo(DiskPath);
                return file.Exists ? file.Length + "@" + file.LastWriteTimeUtc.Ticks : null;
            }
            var folder = new DirectoryInfo(DiskPath);
            if (!folder.Exists) return null;
            return string.Join("|", folder.GetFiles("*.xml").OrderBy(f => f.Name, StringComparer.Ordinal)
                .Select(f => f.Name + ":" + f.Length + "@" + f.LastWriteTimeUtc.Ticks));
        }

        /// <summary>Reads the workspace's documents: the schema first, then the rows with their object ids.</summary>
        private void Read()
        {
            m_reading = true;
            try
            {
                if (m_storage == Storage.File)
                {
                    if (new FileInfo(DiskPath).Length > 0 && !ReadDocument(DiskPath))
                        m_storage = Storage.Memory; // no document of this stand-in: left as it is
                }
                else
                {
                    string schema = Path.Combine(DiskPath, SchemaDocumentName);
                    if (File.Exists(schema)) ReadDocument(schema);
                    foreach (var file in Directory.GetFiles(DiskPath, "*.xml").Where(f => Path.GetFileName(f) != SchemaDocumentName))
                        ReadDocument(file);
                }
            }
            finally
            {
                m_reading = false;
            }
            m_stamp = Stamp();
        }

        private bool ReadDocument(string path)
        {
            XDocument document;
            try
            {
                document = XDocument.Load(path);
            }
            catch (XmlException)
            {
                return false;
            }
            if (document.Root?.Name != GdbXmlDocument.Esri + "Workspace") return false;
            GdbImporter.Import(document, null, this, false, true);
            return true;
        }

        /// <summary>Writes the table's rows, or keeps them for the end of the edit session or batch.</summary>
        internal void SaveRows(MemoryTable table)
        {
            if (m_storage == Storage.Memory || m_reading || !Tables.Contains(table)) return;
            if (m_editing || m_batches > 0)
            {
                m_unsavedRows.Add(table);
                return;
            }
            if (m_storage == Storage.File)
            {
                Write(DiskPath, Tables, DomainList, false);
                return;
            }
            string rows = RowsDocumentPath(table.Name);
            if (table.Rows.Count > 0) Write(rows, new[] { table }, Enumerable.Empty<IDomain>(), false);
            else if (File.Exists(rows)) Delete(rows);
        }

        /// <summary>Writes the schema (the whole document of a file), or keeps it for the end of the batch.</summary>
        internal void SaveSchema()
        {
            if (m_storage == Storage.Memory || m_reading) return;
            if (m_batches > 0)
            {
                m_unsavedSchema = true;
                return;
            }
            if (m_storage == Storage.File) Write(DiskPath, Tables, DomainList, false);
            else Write(Path.Combine(DiskPath, SchemaDocumentName), Tables, DomainList, true);
        }

        /// <summary>Drops the rows document of a table that was deleted or renamed, and writes the schema.</summary>
        internal void Drop(string tableName)
        {
            if (m_storage == Storage.Memory || m_reading) return;
            m_unsavedRows.RemoveWhere(t => !Tables.Contains(t));
            if (m_storage == Storage.Folder && File.Exists(RowsDocumentPath(tableName))) Delete(RowsDocumentPath(tableName));
            SaveSchema();
        }

        private string RowsDocumentPath(string tableName) => Path.Combine(DiskPath, tableName + ".xml");

        // Until a write has gone through the disk holds less than the workspace: its path is read again when opened.
        private void Write(string path, IEnumerable<MemoryTable> tables, IEnumerable<IDomain> domains, bool schemaOnly)
        {
            m_stamp = null;
            GdbExporter.Document(this, tables, domains, schemaOnly).Save(path);
            m_stamp = Stamp();
        }

        private void Delete(string path)
        {
            m_stamp = null;
            File.Delete(path);
            m_stamp = Stamp();
        }

        /// <summary>Runs the action and writes what it changed once, at its end.</summary>
        internal void Batch(Action action)
        {
            m_batches++;
            try
            {
                action();
            }
            finally
            {
                m_batches--;
                if (m_batches == 0)
                {
                    if (m_unsavedSchema) SaveSchema();
                    m_unsavedSchema = false;
                    if (!m_editing) SaveUnsavedRows();
                }
            }
        }

        private void SaveUnsavedRows()
        {
            var tables = m_unsavedRows.ToList();
            m_unsavedRows.Clear();
            if (m_storage == Storage.File && tables.Count > 0) Write(DiskPath, Tables, DomainList, false);
            else foreach (var table in tables) SaveRows(table);
        }

        /// <summary>The documents of a deleted workspace go with it.</summary>
        private void DeleteDocuments()
        {
            if (m_storage == Storage.File) File.Delete(DiskPath);
            else if (m_storage == Storage.Folder && Directory.Exists(DiskPath))
                foreach (var file in Directory.GetFiles(DiskPath, "*.xml")) File.Delete(file);
            m_storage = Storage.Memory;
        }
    }
}
