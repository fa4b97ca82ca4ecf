/*
 * Holds an ordered list of section options, filled with AddSection and reset with Clear. The same
 * option can be added twice, and both entries are kept.
 */
using System.Collections.Generic;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using FOG.Project.Structure;
using FOG.Project.Validation;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative;

public abstract class He7ConverterOptions
{
	protected readonly List<IHeConvertSectionOptions> m_sectionOptionsList = new List<IHeConvertSectionOptions>();

	public IEnumerable<IHeConvertSectionOptions> SectionOptionsCollection => m_sectionOptionsList;

	public void Clear()
	{
		m_sectionOptionsList.Clear();
	}

	public void AddSection(IHeConvertSectionOptions sectionOptions)
	{
		m_sectionOptionsList.Add(sectionOptions);
	}
}
