/*
 * Base project configuration that keeps an XML file path, a file name and a project type, with a
 * LoadXMLConfiguration hook that reports success without reading anything until a subclass
 * overrides it.
 */
using System.Security.AccessControl;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using log4net;

namespace FOG.Project
{
	public class FOGBaseProjectConfiguration : IFOGBaseProjectConfiguration
	{
		#region Data members
		protected string m_xmlConfigurationFilePath = "";
        protected string m_xmlConfigFileName = "";
        /// <summary>
        /// Starts as -1 cast to the enum until a subclass assigns a type.
        /// </summary>
        protected ProjectTypes m_projectType = (ProjectTypes)(-1);
		#endregion
		
		#region Constructors/destructors

		public FOGBaseProjectConfiguration()
		{
		}
		
		public FOGBaseProjectConfiguration(string xmlConfigurationFilePath)
		{
			m_xmlConfigurationFilePath = xmlConfigurationFilePath;
		}

		#endregion

		public virtual bool LoadXMLConfiguration()
		{
			return true;
		}
	}
}
