/*
 * Base for report managers, holding one list that subclasses fill. Reports and the default
 * SelectReportsToMake both return that same list instance, so a caller that edits the returned
 * list edits the manager's list.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project
{
    using FOG.Interfaces;

    public abstract class FOGBaseResultReportsManager : IFogResultReportsManager
    {
        #region IFogResultReportsManager Members

        public IList<IFogResultReport> Reports
        {
            get { return m_reports; }
        }

        public virtual IList<IFogResultReport> SelectReportsToMake()
        {
            return m_reports;
        }

        #endregion

        #region Implementation data

        protected IList<IFogResultReport> m_reports = new List<IFogResultReport>();

        #endregion

        protected FOGBaseResultReportsManager()
            : base()
        {
        }
    }
}
