/*
 * Declares a strategy that breaks the connections of a site element for the features chosen by a
 * selector. It uses a settable structure and a settable progress bar.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    public interface IHe7SiteAreaConnectionBreakingStrategy
    {
        IFogStructure Structure { get; set; }

        IFogProgressBar ProgressBar { get; set; }

        void BreakSiteConnections(IFogElement siteElement, IHe7RunoffSourceFeaturesSelector sitesSelection);
    }
}
