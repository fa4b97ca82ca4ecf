/*
 * Section options that only pass the exporter type on to the base options.
 */
using System;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative;

internal class He7NativeSectionExporterImporterOptions : He7SectionConverterOptions
{
	public He7NativeSectionExporterImporterOptions(Type sectionExporterType)
		: base(sectionExporterType)
	{
	}
}
