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
    /// A geodatabase on disk keeps its content as XML workspace documents: a folder (.gdb) one
    /// document a table or feature class with its rows, and one with the domains; a file (.mdb) one
    /// document with all of them. A change is written at once; the changes of an edit session when
    /// it stops and saves them. A workspace whose documents changed on disk since it wrote or read
    /// them (copied over, deleted) is read again when its path is opened.
    /// </summary>
    public partial class MemoryWorkspace
    {
        private const string DomainsDocumentName = "workspace.xml";

        private readonly HashSet<MemoryTable> m_unsaved = new HashSet<MemoryTable>();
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
        private bool IsUpToDate() => m_storage == Storage.Memory || m_stamp == Stamp();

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

        /// <summary>Reads the workspace's documents: domains first, then the tables with their rows and object ids.</summary>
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
                    string domains = Path.Combine(DiskPath, DomainsDocumentName);
                    if (File.Exists(domains)) ReadDocument(domains);
                    foreach (var file in Directory.GetFiles(DiskPath, "*.xml").Where(f => Path.GetFileName(f) != DomainsDocumentName).OrderBy(f => f, StringComparer.Ordinal))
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

        /// <summary>Writes the table's document, or keeps it for the end of the edit session or batch.</summary>
        internal void Save(MemoryTable table)
        {
            if (m_storage == Storage.Memory || m_reading || !Tables.Contains(table)) return;
            if (m_editing || m_batches > 0)
            {
                m_unsaved.Add(table);
                return;
            }
            if (m_storage == Storage.File)
            {
                SaveAll();
                return;
            }
            Write(Path.Combine(DiskPath, table.Name + ".xml"), new[] { table }, Enumerable.Empty<IDomain>());
        }

        /// <summary>Writes the domains' document (a file geodatabase: the whole document).</summary>
        private void SaveDomains()
        {
            if (m_storage == Storage.Memory || m_reading) return;
            if (m_storage == Storage.File) SaveAll();
            else Write(Path.Combine(DiskPath, DomainsDocumentName), Enumerable.Empty<MemoryTable>(), DomainList);
        }

        /// <summary>Removes the document of a table that was deleted or renamed.</summary>
        internal void Drop(string tableName)
        {
            if (m_storage == Storage.Memory || m_reading) return;
            m_unsaved.RemoveWhere(t => !Tables.Contains(t));
            if (m_storage == Storage.File)
            {
                SaveAll();
                return;
            }
            File.Delete(Path.Combine(DiskPath, tableName + ".xml"));
            m_stamp = Stamp();
        }

        private void SaveAll()
        {
            Write(DiskPath, Tables, DomainList);
        }

        private void Write(string path, IEnumerable<MemoryTable> tables, IEnumerable<IDomain> domains)
        {
            GdbExporter.Document(this, tables, domains, false).Save(path);
            m_stamp = Stamp();
        }

        /// <summary>Runs the action and writes the tables it changed once, at its end.</summary>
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
                if (m_batches == 0 && !m_editing) SaveUnsaved();
            }
        }

        private void SaveUnsaved()
        {
            var tables = m_unsaved.ToList();
            m_unsaved.Clear();
            if (m_storage == Storage.File && tables.Count > 0) SaveAll();
            else foreach (var table in tables) Save(table);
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
