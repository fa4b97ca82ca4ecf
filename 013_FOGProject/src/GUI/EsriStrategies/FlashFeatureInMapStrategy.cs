/*
 * Finds one feature of an element and asks the default map context to flash it on the element's
 * layer. The id overload builds a query filter matching the face ID field, then runs the filter
 * overload. That overload opens a search cursor, takes the first feature and checks three
 * preconditions in turn. If one fails, it throws FogValidationException with a resource message.
 */
namespace FOG.Project.GUI.EsriStrategies
{
    using System;
    using System.Linq;

    using ESRI.ArcGIS.Geodatabase;

    using global::FOG.Common;
    using global::FOG.Common.ArcGisSystem;
    using global::FOG.Common.Controls;
    using global::FOG.Common.Properties;
    using global::FOG.Interfaces;

    public class FlashFeatureInMapStrategy
    {
        private readonly ApplicationContext m_applicationContext;

        public FlashFeatureInMapStrategy(ApplicationContext applicationContext)
        {
            if (applicationContext == null)
            {
                throw new ArgumentNullException("applicationContext");
            }

            m_applicationContext = applicationContext;
        }

        public void FlashFeature(IFogElement element, string id)
        {
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.FieldEquals(element, element.Fields.FaceIDFieldName, id));
            FlashFeature(element, queryFilter);
            // The COM query filter is released once the flash call returns.
            CommonUtils.ReleaseComObject(queryFilter);
        }

        public void FlashFeature(IFogElement element, IQueryFilter queryFilter)
        {
            // The using block disposes the cursor even when a validation check throws.
            using (FOGCursor faceCursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureClass, queryFilter, true))
            {
                // Only the first matching feature is flashed; later matches are ignored.
                IFeature selectedFeature = faceCursor.Features.FirstOrDefault();

                if (selectedFeature == null)
                {
                    throw new FogValidationException(Resources.MISSING_FEATURE_TO_SHOW);
                }

                // Checks run in order: no feature, then empty shape, then missing layer.
                if (GeometryUtils.IsNullOrEmpty(selectedFeature.Shape))
                {
                    throw new FogValidationException(Resources.ITEM_TO_FLASH_HAS_EMPTY_GEOMETRY);
                }

                if (element.ESRIFeatureLayer == null)
                {
                    throw new FogValidationException(String.Format(Resources.LAYER_FOR_FEATURE_CLASS_NOT_AVAILABLE, element.ESRIFeatureClass.AliasName));
                }

                m_applicationContext.DefaultMapContext.FlashFeature(element.ESRIFeatureLayer, selectedFeature);
            }
        }
    }
}
