using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Implementierende Klassen können sich um die verschiedenen Selektionsbedingungen der Flächenzuweisung bezüglich
    /// Anschlussobjekten kümmern.
    /// </summary>
    public interface IHe7RunoffSourceFeaturesSelector
    {
        /// <summary>
        /// Gives a second check for a connection that the query filter has already marked as
        /// invalid.
        /// </summary>
        bool IsConnectionReallyInvalid(IFeature feature);

        IQueryFilter CreateQueryFilter();
    }
}
