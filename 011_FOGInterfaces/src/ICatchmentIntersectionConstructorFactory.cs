/*
 * Builds intersection constructors that overlay catchments with runoff source areas, either from
 * program elements or straight from ESRI feature classes, and reports progress to the given bar.
 */
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces {
    public interface ICatchmentIntersectionConstructorFactory {
        IQuickIntersectionClassConstructor CreateIntersectionConstructor(
            IFogElement catchmentElement, 
            IFogElement runoffSourceElement, 
            IFogProgressBar progressBar);

        /// <summary>
        /// The first parameter is named catchmentElement but takes a feature class, like the
        /// second.
        /// </summary>
        IQuickIntersectionClassConstructor CreateIntersectionClassConstructor(IFeatureClass catchmentElement,
            IFeatureClass runoffSourceFeatureClass, IFogProgressBar progressBar);
    }
}
