using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Catchment
{
    public abstract class FogAssignableDataset : IFogAssignableDataset
    {
        #region Properties

        /// <summary>
        /// Gets the dataset source <see cref="IFogElement"/>.
        /// </summary>
        public IFogElement Element { get; private set; }

        /// <summary>
        /// Gets the dataset ID field.
        /// </summary>
        public IFogField IdField { get; protected set; }
        #endregion

        #region IFogAssignableDataset Members

        /// <summary>
        /// Creates the where clause with all valid dataset items.
        /// </summary>
        public abstract IQueryFilter CreateAllValidQuery();

        /// <summary>
        /// Creates the where clause with all dataset items.
        /// </summary>
        public IQueryFilter CreateQueryForAll()
        {
            // An unfiltered query selects every item of the dataset.
            return GdbUtils.CreateQueryFilter();
        }
        #endregion

        #region Constructors
        protected FogAssignableDataset(IFogElement element)
        {
            Element = element;
        }
        
        #endregion
    }
}
