/*
 * Turns two validated inputs into a lookup from container-class object IDs to the IDs of
 * intersection features. It builds a query filter from each input's selection, asks the injected
 * factory for an intersection constructor, and runs it. It then reads the intersection class to
 * record, row by row, which container feature each row came from. COM failures during the
 * intersection become a processing exception that names both layers.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Common.Utilities.Quick.Intersections
{
    public class QuickIntersectionsCursorFactoryConstructor
    {
        private readonly ICatchmentIntersectionConstructorFactory m_intersectionClassConstructorFactory;

        public QuickIntersectionsCursorFactoryConstructor(ICatchmentIntersectionConstructorFactory intersectionClassConstructorFactory)
        {
            m_intersectionClassConstructorFactory = intersectionClassConstructorFactory;
        }

        public FeatureClassIntersectionsCursorFactory Construct(QuickIntersectionFeatureClass containerClass,
            QuickIntersectionFeatureClass innerClass, QuickIntersectionAttributes attributePolicy = QuickIntersectionAttributes.OnlyOid)
        {
            if (containerClass == null) throw new ArgumentNullException("containerClass");
            if (innerClass == null) throw new ArgumentNullException("innerClass");
                
            containerClass.Validate();
            innerClass.Validate();

            // The combined extent is the inner extent projected into the container's spatial
            // reference, joined with the container extent and scaled by 1.1 about its centre. For
            // example, a 100 by 50 envelope becomes 110 by 55.
            var extent = GeometryUtils.CopyAndProject(innerClass.Extent, containerClass.FeatureClass);
            extent.Union(containerClass.Extent);
            extent.Expand(1.1, 1.1, true);

            var containerQueryFilter = containerClass.CreateFilter();
            var innerQueryFilter = innerClass.CreateFilter();

            var intersectionClassConstructor =
                m_intersectionClassConstructorFactory.CreateIntersectionClassConstructor(containerClass.FeatureClass,
                                                                                         innerClass.FeatureClass, new DummyProgressBar());
            intersectionClassConstructor.AttributeJoiningPolicy = attributePolicy;

            // Supplies the name of the field that holds container object IDs in the intersection
            // output.
            var fieldMapping = new QiuckIntersectionFieldMapping(containerClass.FeatureClass, innerClass.FeatureClass);

            IFeatureClass intersectionClass;
            try
            {
                intersectionClass = intersectionClassConstructor.CreateIntersection(
                    containerQueryFilter,
                    innerQueryFilter);
            }
            catch (COMException)
            {
                var errorMessage = String.Format(Resources.ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE, containerClass.PublicName, innerClass.PublicName) +
                                   Environment.NewLine + Environment.NewLine +
                                   Resources.VALIDATE_AND_REPAIR_GEOMTRY_VIA_TOOLBOX;

                throw new QuickProcessingException(errorMessage);
            }

            var result = new FeatureClassIntersectionsCursorFactory(intersectionClass);

            // Index of the container ID column. The select filter below fetches only this column
            // and the row's own object ID.
            int containerClassOidFieldIndex = intersectionClass.FindField(fieldMapping.GetContainerClassOidFieldName());

            var selectFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(
                    intersectionClass.OIDFieldName,
                    intersectionClass.Fields.get_Field(containerClassOidFieldIndex).Name),
                String.Empty);

            // A recycling cursor reuses its row object, so each row's values are read before the
            // cursor moves on.
            using (var cursor = FOGCursor.MakeSearchCursor(intersectionClass, selectFilter, recycling: true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    // Values that fail conversion become -1 and are skipped, so only rows with a
                    // valid container object ID are added.
                    int containerClassOid = FogValuesConverter.ToInteger(GdbUtils.GetRowValue(row, containerClassOidFieldIndex), -1);

                    if (containerClassOid >= 0)
                        result.Add(containerClassOid, row.OID);
                }
            }

            return result;
        }

    }
}
