using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FOG.Common.Controls
{
    /// <summary>
    /// Tells that the path of a path control was changed.
    /// </summary>
    public delegate void FilePathChanged(string newPath);

    /// <summary>
    /// Tells that the folder of a folder control was changed.
    /// </summary>
    public delegate void FolderPathChanged(string newPath);

    /// <summary>
    /// A file path: a text box to type it and a button that opens the file dialog (open or save)
    /// to choose it.
    /// </summary>
    public class FilePathControl : UserControl
    {
        private readonly TextBox m_textBox;
        private readonly Button m_browseButton;
        private readonly List<FileDialogFilter> m_filters = new List<FileDialogFilter>();

        public event FilePathChanged OnFilePathChanged;

        public FilePathControl()
        {
            m_browseButton = new Button { Text = "...", Dock = DockStyle.Right, Width = 28 };
            m_textBox = new TextBox { Dock = DockStyle.Fill };
            Controls.Add(m_textBox);
            Controls.Add(m_browseButton);
            Height = m_textBox.PreferredHeight;
            m_browseButton.Click += BrowseButtonClick;
            m_textBox.TextChanged += (sender, args) =>
            {
                OnTextChanged(EventArgs.Empty);
                if (OnFilePathChanged != null)
                {
                    OnFilePathChanged(m_textBox.Text);
                }
            };
            DefaultExtension = ".*";
            FileTypeName = string.Empty;
        }

        /// <summary>
        /// The path; empty when none is chosen.
        /// </summary>
        [DefaultValue("")]
        public string FilePath
        {
            get { return m_textBox.Text; }
            set { m_textBox.Text = value ?? string.Empty; }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return FilePath; }
            set { FilePath = value; }
        }

        /// <summary>
        /// Extension of the files offered, such as ".shp".
        /// </summary>
        public string DefaultExtension { get; set; }

        /// <summary>
        /// Name of the file type offered, such as "Shapefile".
        /// </summary>
        public string FileTypeName { get; set; }

        /// <summary>
        /// The button opens a save dialog instead of an open dialog.
        /// </summary>
        [DefaultValue(false)]
        public bool IsSaveDialog { get; set; }

        /// <summary>
        /// An open dialog accepts names of files that don't exist yet.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowNotExistingFiles { get; set; }

        /// <summary>
        /// Folder the dialog starts in when no path is set.
        /// </summary>
        [DefaultValue(null)]
        public string InitialDirectory { get; set; }

        /// <summary>
        /// Text shown when the mouse rests on the control.
        /// </summary>
        [DefaultValue(null)]
        public string ToolTip { get; set; }

        public void AddFilter(FileDialogFilter filter)
        {
            m_filters.Add(filter);
        }

        private void BrowseButtonClick(object sender, EventArgs e)
        {
            string startPath = string.IsNullOrEmpty(FilePath) && !string.IsNullOrEmpty(InitialDirectory)
                ? InitialDirectory + Path.DirectorySeparatorChar
                : FilePath;
            IFogFileAccesser accesser;
            if (IsSaveDialog)
            {
                var saver = new FogFileSaver
                {
                    DefaultExtension = DefaultExtension,
                    FileTypeName = FileTypeName,
                    AllowNotExistingFiles = true,
                    FilePath = startPath
                };
                m_filters.ForEach(saver.AddFilter);
                accesser = saver;
            }
            else
            {
                var opener = new FogFileOpener
                {
                    DefaultExtension = DefaultExtension,
                    FileTypeName = FileTypeName,
                    AllowNotExistingFiles = AllowNotExistingFiles,
                    FilePath = startPath
                };
                m_filters.ForEach(opener.AddFilter);
                accesser = opener;
            }
            if (accesser.ChooseFileToAccess(FindForm()))
            {
                FilePath = accesser.FilePath;
            }
        }
    }

    /// <summary>
    /// A folder path: a text box (or, as path storage, a label) and a button that opens the folder
    /// dialog to choose it.
    /// </summary>
    public class FolderPathControl : UserControl
    {
        private readonly TextBox m_textBox;
        private readonly Label m_label;
        private readonly Button m_browseButton;
        private bool m_useLabelAsPathStorage;

        public event FolderPathChanged OnFolderPathChanged;

        public FolderPathControl()
        {
            m_browseButton = new Button { Text = "...", Dock = DockStyle.Right, Width = 28 };
            m_textBox = new TextBox { Dock = DockStyle.Fill };
            m_label = new Label { Dock = DockStyle.Fill, AutoEllipsis = true, Visible = false, TextAlign = ContentAlignment.MiddleLeft };
            Controls.Add(m_textBox);
            Controls.Add(m_label);
            Controls.Add(m_browseButton);
            Height = m_textBox.PreferredHeight;
            m_browseButton.Click += BrowseButtonClick;
            m_textBox.TextChanged += (sender, args) => PathChanged(m_textBox.Text);
            ShowNewFolderButton = true;
        }

        /// <summary>
        /// The folder path; empty when none is chosen.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return m_useLabelAsPathStorage ? m_label.Text : m_textBox.Text; }
            set
            {
                if (m_useLabelAsPathStorage)
                {
                    m_label.Text = value ?? string.Empty;
                    PathChanged(m_label.Text);
                }
                else
                {
                    m_textBox.Text = value ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// Shows the path in a label, so it can only be chosen with the button.
        /// </summary>
        [DefaultValue(false)]
        public bool UseLabelAsPathStorage
        {
            get { return m_useLabelAsPathStorage; }
            set
            {
                if (m_useLabelAsPathStorage == value)
                {
                    return;
                }
                string path = Text;
                m_useLabelAsPathStorage = value;
                m_label.Visible = value;
                m_textBox.Visible = !value;
                Text = path;
            }
        }

        /// <summary>
        /// Text shown above the folders in the dialog.
        /// </summary>
        [DefaultValue(null)]
        public string Description { get; set; }

        [DefaultValue(true)]
        public bool ShowNewFolderButton { get; set; }

        [DefaultValue(null)]
        public string ToolTip { get; set; }

        private void PathChanged(string newPath)
        {
            OnTextChanged(EventArgs.Empty);
            if (OnFolderPathChanged != null)
            {
                OnFolderPathChanged(newPath);
            }
        }

        private void BrowseButtonClick(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = Description ?? string.Empty;
                dialog.ShowNewFolderButton = ShowNewFolderButton;
                if (Directory.Exists(Text))
                {
                    dialog.SelectedPath = Text;
                }
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    Text = dialog.SelectedPath;
                }
            }
        }
    }
}
