using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    /// <summary>
    /// Describe which feature should be connectable by the connection lines.
    /// </summary>
    internal interface IConnectionSourceConnectivityIndicator
    {
        #region Public Methods and Operators

        /// <summary>
        /// Determines whether a connection should be able to start from the specified feature
        /// </summary>
        /// <param name="sourceFeature">
        /// The feature.
        /// </param>
        /// <returns>
        /// <c>true</c> if the feature can connect; otherwise, <c>false</c>
        /// </returns>
        bool CanBeConnected(IFeature sourceFeature);

        #endregion
    }
}
