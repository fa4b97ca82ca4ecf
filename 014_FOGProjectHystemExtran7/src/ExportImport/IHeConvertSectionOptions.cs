using System;

namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// Interface for objects containing optional info for converting sections.
    /// </summary>
    public interface IHeConvertSectionOptions
    {
        /// <summary>
        /// Gets the section type.
        /// </summary>
        Type SectionConverterType { get; }
    }
}
