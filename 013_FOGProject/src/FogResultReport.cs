/*
 * Base for named result reports whose Name and Caption are set by subclasses through protected
 * fields; Execute does nothing unless overridden.
 */
using System.Windows.Forms;
using FOG.Interfaces;

namespace FOG.Project
{
	public abstract class FogResultReport : IFogResultReport
	{
		protected string m_name;
		protected string m_caption;

		public string Name
		{
			get { return m_name; }
		}

		public string Caption
		{
			get { return m_caption; }
		}

		public virtual void Execute()
		{
		}
	}
}
