using System.Collections.Generic;
using System.Linq;

namespace FOG.Common
{
    /// <summary>
    /// One entry of a file dialog's type list: a name and the extensions it shows.
    /// </summary>
    public class FileDialogFilter
    {
        private readonly List<string> m_extensions = new List<string>();

        public string Name { get; set; }

        /// <summary>
        /// Extensions without the leading dot, such as "shp".
        /// </summary>
        public IEnumerable<string> Extensions
        {
            get { return m_extensions; }
        }

        /// <summary>
        /// Adds an extension, given with or without the leading dot (".shp" or "shp").
        /// </summary>
        public void AddExtension(string extension)
        {
            string trimmed = (extension ?? string.Empty).Trim().TrimStart('*').TrimStart('.');
            if (trimmed.Length > 0 && !m_extensions.Contains(trimmed))
            {
                m_extensions.Add(trimmed);
            }
        }

        /// <summary>
        /// The patterns of the extensions, such as "*.shp;*.dbf"; all files without extensions.
        /// </summary>
        public string Patterns
        {
            get { return m_extensions.Count == 0 ? "*.*" : string.Join(";", m_extensions.Select(e => "*." + e)); }
        }

        /// <summary>
        /// The entry in file dialog filter form, "Name (*.ext)|*.ext". The patterns are added to
        /// the name unless it already shows them.
        /// </summary>
        public override string ToString()
        {
            string name = Name ?? string.Empty;
            string description = name.Contains("(*") ? name : (name + " (" + Patterns + ")").Trim();
            return description + "|" + Patterns;
        }
    }

    /// <summary>
    /// Collects filters and joins them into the Filter text of a file dialog.
    /// </summary>
    public class FileDialogFilterManager
    {
        public const string AllFilesFilter = "All files (*.*)|*.*";

        private readonly List<FileDialogFilter> m_filters = new List<FileDialogFilter>();

        public void AddFilter(FileDialogFilter filter)
        {
            if (filter != null)
            {
                m_filters.Add(filter);
            }
        }

        public void AddFilter(string name, string extension)
        {
            var filter = new FileDialogFilter { Name = name };
            filter.AddExtension(extension);
            AddFilter(filter);
        }

        /// <summary>
        /// The filters in the order added; all files when there are none.
        /// </summary>
        public string MakeFilters()
        {
            return m_filters.Count == 0 ? AllFilesFilter : string.Join("|", m_filters.Select(f => f.ToString()));
        }
    }

    /// <summary>
    /// Lets the user choose a file to open or save.
    /// </summary>
    public interface IFogFileAccesser
    {
        IEnumerable<FileDialogFilter> Filters { get; }

        string FilePath { get; set; }

        bool ChooseFileToAccess(System.Windows.Forms.IWin32Window parent);
    }
}
