/*
 * Holds the user's choices for splitting site areas on catchment borders: the site-area layers,
 * the minimal area and the scope flags.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common.Controls;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment
{
    sealed internal class He7SiteAreaDividerByCatchmentParameters
    {
        public He7SiteAreaDividerByCatchmentParameters()
        {
            // The list starts empty and is never null; callers fill it through the getter.
            SiteAreaElements = new List<IFogElement>();
        }
        
        public IList<IFogElement> SiteAreaElements { get; private set; }

        /// <summary>
        /// A value of zero or less turns off the size checks and the joining of too-small pieces.
        /// </summary>
        public double MinimalArea { get; set; }

        public bool UseSelectedCatchmentsOnly { get; set; }

        public bool UseCurrentMapExtent { get; set; }

        public IEnvelope DomainExtent { get; private set; }

        /// <summary>
        /// Throws a validation exception when no site-area layer has been chosen.
        /// </summary>
        public void Validate()
        {
            if(SiteAreaElements.Count == 0)
                throw new FogValidationException(Resources.NO_SITE_AREA_LAYER_HAS_BEEN_CHOSEN);
        }
    }
}
