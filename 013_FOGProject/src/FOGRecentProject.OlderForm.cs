/*
 * Wraps one recently used .mxd path and exposes its display name, full path and existence. If
 * FileInfo rejects the path in the constructor, the file stays null, and every property then falls
 * back to null or false through its catch.
 */
using System;
using FOG.Interfaces;
using System.IO;

namespace FOG.Project
{
    internal class FOGRecentProject : IFogRecentProject
    {
        private FileInfo m_mxdFile;

        private static string MXD_EXTENSION { get { return ".mxd".ToUpper(); } }

        public FOGRecentProject(string mxdFilePath)
        {
            try
            {
                m_mxdFile = new FileInfo(mxdFilePath);
            }
            catch (Exception err)
            {
            }
        }
        public string Name
        {
            get
            {
                try
                {
                    // Both sides are upper-cased, so the extension check ignores case. For
                    // example, "Plan.MXD" gives "Plan", while "Plan.mxd.bak" keeps its full name.
                    if (m_mxdFile.Name.ToUpper().EndsWith(MXD_EXTENSION))
                    {
                        return m_mxdFile.Name.Substring(0, m_mxdFile.Name.Length - MXD_EXTENSION.Length);
                    }
                    return m_mxdFile.Name;
                }
                catch (Exception err)
                {
                }
                return null;
            }
        }
        public string MxdFilePath
        {
            get
            {
                try
                {
                    return m_mxdFile.FullName;
                }
                catch (Exception err)
                {
                }
                return null;
            }
        }
        public bool Exists
        {
            get
            {
                try
                {
                    return m_mxdFile.Exists;
                }
                catch (Exception err)
                {
                }
                return false;
            }
        }
    }
}
