/*
 * Base report manager that by default returns its whole protected report list, unfiltered, as the
 * reports to make.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project
{
	public abstract class FogResultReportsManager : IFogResultReportsManager
	{
		protected IList<IFogResultReport> m_reports = new List<IFogResultReport>();

		public virtual IList<IFogResultReport> SelectReportsToMake()
		{
			return m_reports;
		}
	}
}
