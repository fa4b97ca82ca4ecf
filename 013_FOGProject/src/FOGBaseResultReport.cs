/*
 * Base for result reports. Name and Caption read protected fields that the constructor leaves
 * null, so subclasses must assign them. Execute does nothing unless a subclass overrides it.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;

namespace FOG.Project
{
    using FOG.Interfaces;

    public abstract class FOGBaseResultReport : IFogResultReport
    {
        protected string m_name;
        protected string m_caption;

        public FOGBaseResultReport()
            : base()
        {
        }

        #region IFOGResultsReport Members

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

        #endregion
    }
}
