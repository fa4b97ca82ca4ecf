/*
 * Holds the options for dividing site areas by a division element and checks them before use.
 */
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjectsEnums;
using ESRI.ArcGIS.Geometry;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.Catchment
{
    public sealed class He7SiteAreaDividerByElementParameters
    {
        public He7SiteAreaDividerByElementParameters()
        {
            SiteAreaElements = new List<IFogElement>();
        }

        public IFogElement DivisionElement { get; set; }

        /// <summary>
        /// Starts empty, and callers fill the list itself because the setter is private.
        /// </summary>
        public IList<IFogElement> SiteAreaElements { get; private set; }

        public double MinimalArea { get; set; }

        public bool UseSelectedDevisionAreasOnly { get; set; }

        public bool UseCurrentMapExtent { get; set; }

        public IEnvelope DomainExtent { get; private set; }

        /// <summary>
        /// Checks run in order and throw FogValidationException on the first failure: no site area
        /// element, then a null division element, then a division class that is not a polygon
        /// class.
        /// </summary>
        public void Validate()
        {
            if (SiteAreaElements.Count == 0)
            {
                throw new FogValidationException(Resources.NO_SITE_AREA_LAYER_HAS_BEEN_CHOSEN);
            }
            if (DivisionElement == null)
            {
                throw new FogValidationException("Division element is null");
            }
            if(DivisionElement.ESRIFeatureClass.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon)
            {
                throw new FogValidationException("Division feature class is not a polyon feature class");
            }
        }

    }
}
