/*
 * Carries the section converter type, which is instantiated with the project as its constructor
 * argument.
 */
using System;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative;

internal class He7SectionConverterOptions : IHeConvertSectionOptions
{
	public Type SectionConverterType { get; private set; }

	public He7SectionConverterOptions(Type sectionExporterType)
	{
		SectionConverterType = sectionExporterType;
	}
}
