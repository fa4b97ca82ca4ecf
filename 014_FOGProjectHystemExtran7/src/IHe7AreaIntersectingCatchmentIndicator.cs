/*
 * Disposable contract with a single bool test on a runoff source dataset and a site feature;
 * dispose the instance when finished with it.
 */
namespace FOG.Project.HystemExtran7
{
    using ESRI.ArcGIS.Geodatabase;

    using System;

    internal interface IHe7AreaIntersectingCatchmentIndicator : IDisposable
    {
        // Methods
        bool IsRunoffSourceOverlappedByCatchment(IHe7RunoffSourceAssignmentDataset sourceDataset, IFeature siteFeature);
    }
}
