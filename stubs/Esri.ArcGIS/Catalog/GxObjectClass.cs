// Stands in for the ArcObjects library ESRI.ArcGIS.Catalog (GxObjectClass).
using System;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Catalog
{
    /// <summary>
    /// An item of the catalog at a path: a folder, a geodatabase (an in-memory workspace under that
    /// path) or a dataset inside one.
    /// </summary>
    public class GxObjectClass : IGxObject, IGxDataset, IGxDatabase, IGxObjectContainer, IGxFolder, IGxObjectEdit, IGxCachedObjects
    {
        public GxObjectClass(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }
        public string Name => System.IO.Path.GetFileName(FullName.TrimEnd('\\', '/').Replace('\\', System.IO.Path.DirectorySeparatorChar));
        public string BaseName => System.IO.Path.GetFileNameWithoutExtension(Name);
        public string Category => IsDatabase ? "Geodatabase" : Dataset != null ? "Dataset" : "Folder";
        public UID ClassID => new UIDClass { Value = "{" + GetType().GUID.ToString().ToUpperInvariant() + "}" };
        public IName InternalObjectName => Dataset?.FullName ?? (IsDatabase ? ((IDataset)Workspace).FullName : null);
        public bool IsValid => IsDatabase || Dataset != null || Directory.Exists(LocalPath) || File.Exists(LocalPath);
        public IGxObject Parent => new GxObjectClass(System.IO.Path.GetDirectoryName(LocalPath) ?? string.Empty);

        private string LocalPath => FullName.Replace('\\', System.IO.Path.DirectorySeparatorChar);

        private bool IsDatabase => FullName.EndsWith(".gdb", StringComparison.OrdinalIgnoreCase) || FullName.EndsWith(".mdb", StringComparison.OrdinalIgnoreCase) || MemoryWorkspace.IsKnown(FullName);

        /// <summary>
        /// Refresh does nothing in this stub, while the real catalog object rereads its item so
        /// that later calls see the changes.
        /// </summary>
        public void Refresh()
        {
        }

        #region IGxDataset

        public IDataset Dataset => ESRI.ArcGIS.Geoprocessing.GeoprocessingEngine.OpenDataset(FullName) as IDataset;
        public IDatasetName DatasetName => Dataset?.FullName as IDatasetName;
        public esriDatasetType Type => Dataset?.Type ?? esriDatasetType.esriDTContainer;

        #endregion

        #region IGxDatabase

        public IWorkspace Workspace
        {
            get
            {
                if (!IsDatabase) return null;
                IWorkspaceFactory factory = FullName.EndsWith(".gdb", StringComparison.OrdinalIgnoreCase)
                    ? (IWorkspaceFactory)new ESRI.ArcGIS.DataSourcesGDB.FileGDBWorkspaceFactoryClass()
                    : new ESRI.ArcGIS.DataSourcesGDB.AccessWorkspaceFactoryClass();
                return factory.OpenFromFile(FullName, 0);
            }
        }

        public IWorkspaceName WorkspaceName { get; set; }
        public bool IsConnected => IsDatabase;
        /// <summary>
        /// Always false in this stub; the real class gives true for a database reached over a
        /// connection, such as an enterprise geodatabase.
        /// </summary>
        public bool IsRemoteDatabase => false;

        public void Disconnect()
        {
        }

        #endregion

        #region IGxObjectContainer

        public bool AreChildrenViewable => true;

        public IEnumGxObject Children
        {
            get
            {
                if (IsDatabase)
                {
                    var names = ((MemoryWorkspace)Workspace).Tables.Select(t => (IGxObject)new GxObjectClass(FullName + "\\" + t.Name)).ToList();
                    return new EnumGxObjectClass(names);
                }
                if (!Directory.Exists(LocalPath)) return new EnumGxObjectClass(new System.Collections.Generic.List<IGxObject>());
                return new EnumGxObjectClass(Directory.GetFileSystemEntries(LocalPath).Select(p => (IGxObject)new GxObjectClass(p)).ToList());
            }
        }

        public bool HasChildren => Children.Next() != null;

        /// <summary>
        /// The child is handed back without being added to this container, unlike the real one,
        /// which adds it to its children.
        /// </summary>
        public IGxObject AddChild(IGxObject child) => child;

        public void DeleteChild(IGxObject child)
        {
            ((IGxObjectEdit)child).Delete();
        }

        #endregion

        #region IGxObjectEdit, IGxCachedObjects

        /// <summary>
        /// Copying is never offered here, whatever the item is.
        /// </summary>
        public bool CanCopy() => false;
        public bool CanDelete() => Dataset != null || File.Exists(LocalPath) || Directory.Exists(LocalPath);
        public bool CanRename() => Dataset != null;

        public void Delete()
        {
            var dataset = Dataset;
            if (dataset != null) dataset.Delete();
            else if (Directory.Exists(LocalPath)) Directory.Delete(LocalPath, true);
            else if (File.Exists(LocalPath)) File.Delete(LocalPath);
        }

        public void Rename(string newShortName)
        {
            Dataset?.Rename(newShortName);
        }

        public void ReleaseCachedObjects()
        {
        }

        #endregion
    }
}
