using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// An import/export converter for a section of an object model consisting of one or more
    /// source data tables.
    /// </summary>
    public interface IHe7SectionConverter
    {
        /// <summary>
        /// Gets the name if the converter.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The progress bar used for the import/export process.
        /// </summary>
        IFogProgressBar ProgressDialog { set; }

        /// <summary>
        /// Gets or sets the converter options.
        /// </summary>
        IHeConvertSectionOptions Options { get; set; }
    }
}
