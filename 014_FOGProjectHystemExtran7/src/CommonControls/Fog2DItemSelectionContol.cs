/*
 * Combo box that lists the 2D items found in the project's 2D workspace. Model, result and model
 * definition items are subdirectories with a matching suffix, and rain series are files. Type must
 * be set before Initialize, because Initialize scans the workspace once using the suffix that Type
 * selects. Names are shown without the suffix and in sorted order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Project;

namespace FOG.Project.HystemExtran7.CommonControls
{
    public class Fog2DItemSelectionContol : FogIdEnumerationComboBox
    {
        private ItemType m_type;
        private IFogProject m_project;

        /// <summary>
        /// Stores the project and fills the list immediately. additionalItem, when given, is added
        /// if missing and becomes the selection.
        /// </summary>
        public void Initialize(IFogProject project, string additionalItem = null)
        {
            m_project = project;
            UpdateItemComboBox(additionalItem);
        }
        
        public ItemType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Example: with Type set to ModelItem, a directory "Run1.model" becomes "Run1" and
        /// "Run1.result" is skipped. Returns early in the designer, where no project has been set.
        /// </summary>
        private void UpdateItemComboBox(string additionalItem)
        {
            // if control is currently in design mode.
            if (DesignMode)
            {
                return;
            }

            var ids = new List<string>();
            
            var subdirectories = 
                    Type == ItemType.RainSeriesItem 
                    ? 
                    FileSystemContext.Default.GetFilesFromDirectory(m_project.GetWorkspace2D(), "*" + Extension, SearchOption.TopDirectoryOnly) 
                    : 
                    Directory.GetDirectories(m_project.GetWorkspace2D());

            // GetLength(0) is the length of this one-dimensional array. Path.GetFileName returns
            // the last path segment for both files and directories.
            for (int i = 0; i < subdirectories.GetLength(0); i++)
            {
                string dirName = Path.GetFileName(subdirectories[i]);
                if (dirName != null && dirName.EndsWith(Extension))
                {
                    ids.Add(dirName.Substring(0, dirName.Length - Extension.Length));
                }
            }

            // Lets a name that is no longer on disk still be shown and selected.
            if (!string.IsNullOrEmpty(additionalItem) && !ids.Contains(additionalItem))
            {
                ids.Add(additionalItem);
            }

            Ids = ids;
            Sorted = true;

            // Without an additional item, the first entry is selected. An empty list leaves
            // nothing selected, so SelectedId returns null.
            if (!string.IsNullOrEmpty(additionalItem))
            {
                SelectItemByValue(additionalItem);
            }
            else if (Ids.Any())
            {
                SelectFirstItem();
            }
        }

        /// <summary>
        /// The selected item's name, or null when nothing is selected.
        /// </summary>
        public string SelectedId
        {
            get { return GetSelectedValue() as string; }
        }

        /// <summary>
        /// Returns false for a null or empty item, and before Initialize has filled Ids.
        /// </summary>
        public bool Contains(string item)
        {
            if (string.IsNullOrEmpty(item))
            {
                return false;
            }
            
            if (Ids == null)
            {
                return false;
            }

            return Ids.Contains(item);
        }
        
        /// <summary>
        /// RainSeriesItem and any type not listed here fall through to ".2dr".
        /// </summary>
        public string Extension
        {
            get
            {
                switch (m_type)
                {
                    case ItemType.ModelItem:
                        return ".model";

                    case ItemType.ResultItem:
                        return ".result";

                    case ItemType.ModelDefinitionItem:
                        return ".def";

                    default:
                        return ".2dr";
                }
            }
        }
    }
}
