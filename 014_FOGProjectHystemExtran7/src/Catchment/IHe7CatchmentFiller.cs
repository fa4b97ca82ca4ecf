using FOG.Common;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace FOG.Project.HystemExtran7.Catchment
{
    /// <summary>
    /// The interface for the filling of the surfaces of a catchment.
    /// </summary>
    internal interface IHe7CatchmentFiller
    {
        /// <summary>
        /// Performs the filling of surfaces of catchment by grids
        /// </summary>
        /// <returns>
        /// Return the filling report
        /// </returns>
        He7CatchmentFillReport Fill();
    }
}
