/*
 * Stores import workspaces keyed by path so that repeated selections reuse one workspace object.
 * Removing an entry or clearing the cache calls Clear on each affected workspace before dropping
 * it. A single entry can be removed either by its path or by the workspace's own directory.
 */
using System.Collections.Generic;

namespace FOG.Project.DataTransfer
{
    public class ImportedWorkspaceCache
    {
        private Dictionary<string, ImportWorkspace> m_workspaceCache;

        public ImportedWorkspaceCache()
        {
            m_workspaceCache = new Dictionary<string, ImportWorkspace>();
        }

        /// <summary>
        /// Returns null for an unknown path instead of throwing.
        /// </summary>
        public ImportWorkspace this[string path]
        {
            get
            {
                ImportWorkspace workspace;
                m_workspaceCache.TryGetValue(path, out workspace);
                return workspace;
            }
        }

        public bool Contains(string path)
        {
            return m_workspaceCache.ContainsKey(path);
        }

        /// <summary>
        /// The first workspace added for a path wins. A later Add with the same path is ignored
        /// silently, and the workspace passed to it is not cleared.
        /// </summary>
        public void Add(string path, ImportWorkspace workspace)
        {
            if (!m_workspaceCache.ContainsKey(path))
            {
                m_workspaceCache.Add(path, workspace);
            }
        }

        /// <summary>
        /// Looks up by WorkspaceDirectory, so this removes something only if that directory equals
        /// the key the workspace was added under.
        /// </summary>
        public void Remove(ImportWorkspace workspace)
        {
            if (workspace != null)
            {
                Remove(workspace.WorkspaceDirectory);
            }
        }

        /// <summary>
        /// The workspace is cleared before it leaves the cache, so callers must not keep using it
        /// afterwards.
        /// </summary>
        public void Remove(string workspacePath)
        {
            ImportWorkspace workspace;
            if (m_workspaceCache.TryGetValue(workspacePath, out workspace))
            {
                workspace.Clear();
                m_workspaceCache.Remove(workspacePath);
            }
        }

        public void Clear()
        {
            foreach (var iWorkspace in m_workspaceCache.Values)
            {
                iWorkspace.Clear();
            }
            m_workspaceCache.Clear();
        }
    }
}
