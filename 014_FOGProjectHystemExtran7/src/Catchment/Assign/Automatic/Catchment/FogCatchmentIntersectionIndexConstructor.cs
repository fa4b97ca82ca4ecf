/*
 * Builds a collection of catchment and runoff-source object id pairs by intersecting two feature
 * classes and reading the pairs back from the intersection class. Create splits the given progress
 * bar into two shares. The first share covers the intersection, built by a constructor obtained
 * from the factory. The second covers the nested analyzer's pass over the intersection features.
 * COM and geoprocessing failures during the intersection are rethrown as FogCatchmentException
 * with a message naming both layers.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Common.Utilities;
using FOG.Common.Utilities.Quick.Intersections;
using FOG.Interfaces;
using FOG.Project.Catchment;
using Environment = System.Environment;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment
{
    /// <summary>
    /// The three dependencies are fixed at construction, null is rejected for each, and every
    /// Create call reuses them.
    /// </summary>
    internal class FogCatchmentIntersectionIndexConstructor
    {
        private readonly IFogElement m_catchmentElement;
        private readonly IFogElement m_runoffSourceElement;
        private readonly ICatchmentIntersectionConstructorFactory m_catchmentIntersectionConstructorFactory;

        public FogCatchmentIntersectionIndexConstructor(IFogElement catchmentElement, IFogElement runoffSourceElement, ICatchmentIntersectionConstructorFactory catchmentIntersectionConstructorFactory)
        {
            if (catchmentElement == null)
            {
                throw new ArgumentNullException("catchmentElement");
            }

            if (runoffSourceElement == null)
            {
                throw new ArgumentNullException("runoffSourceElement");
            }

            if (catchmentIntersectionConstructorFactory == null)
            {
                throw new ArgumentNullException("catchmentIntersectionConstructorFactory");
            }

            m_catchmentElement = catchmentElement;
            m_runoffSourceElement = runoffSourceElement;
            m_catchmentIntersectionConstructorFactory = catchmentIntersectionConstructorFactory;
        }

        public FogCatchmentIntersectionCollection Create(IQueryFilter catchmentFilter, IQueryFilter runoffSourceFilter, IFogProgressBar progressBar)
        {
            // Two shares match the two CreateShareCoverer blocks below, which use them one after
            // the other.
            progressBar.PrepareSimpleTaskSharing(2);

            IFeatureClass intersectionClass;
            using (IFogProgressBar quickIntersectionProgressBar = progressBar.CreateShareCoverer())
            {
                IQuickIntersectionClassConstructor quickIntersectionIndexConstructor = m_catchmentIntersectionConstructorFactory.CreateIntersectionConstructor(m_catchmentElement, m_runoffSourceElement, quickIntersectionProgressBar);
                try
                {
                    // This is the only assignment of intersectionClass; both catch blocks throw,
                    // so it is always set when the second block runs.
                    intersectionClass = quickIntersectionIndexConstructor.CreateIntersection(catchmentFilter, runoffSourceFilter);
                }
                catch (COMException)
                {
                    // The COM exception's own message is dropped; the text instead names both
                    // feature classes and adds the resource hint about validating and repairing
                    // geometry.
                    var catchmentName = GdbUtils.GetFeatureClassName(m_catchmentElement.ESRIFeatureClass);
                    var runoffSourceName = GdbUtils.GetFeatureClassName(m_runoffSourceElement.ESRIFeatureClass);
                    var intersectionError = String.Format(Resources.ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE, catchmentName, runoffSourceName);
                    var validateAndRepair = Resources.VALIDATE_AND_REPAIR_GEOMTRY_VIA_TOOLBOX;
                    throw new FogCatchmentException(intersectionError + Environment.NewLine + validateAndRepair);
                }
                catch (FogGeoprocessingException ex)
                {
                    // Geoprocessing failures get the same layer-naming header, but the exception's
                    // own message replaces the repair hint on the next line.
                    string catchmentName = GdbUtils.GetFeatureClassName(m_catchmentElement.ESRIFeatureClass);
                    string runoffSourceName = GdbUtils.GetFeatureClassName(m_runoffSourceElement.ESRIFeatureClass);
                    string intersectionError = String.Format(Resources.ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE, catchmentName, runoffSourceName);
                    string validateAndRepair = ex.Message;
                    throw new FogCatchmentException(intersectionError + Environment.NewLine + validateAndRepair);
                }
            }

            using (IFogProgressBar collectionProgressBar = progressBar.CreateShareCoverer())
            {
                // A new analyzer per call means its cached field indices always belong to this
                // intersection class.
                var analyzer = new IntersectionClassAnalyzer(m_catchmentElement, m_runoffSourceElement);
                return analyzer.ExtractCatchmentIntersectionse(intersectionClass, collectionProgressBar);
            }
        }

        /// <summary>
        /// Reads oid pairs from an intersection class; InitializeIndices must run before
        /// ReadIntersection, because the indices start at -1.
        /// </summary>
        private class IntersectionClassAnalyzer
        {
            private readonly QiuckIntersectionFieldMapping m_fieldNameMapping;
            /// <summary>
            /// -1 means not yet resolved; InitializeIndices either replaces both values or throws.
            /// </summary>
            private int m_catchmentOidFieldIndex = -1;
            private int m_sourceOidFieldIndex = -1;

            public IntersectionClassAnalyzer(IFogElement catchmentElement, IFogElement runoffSourceElement)
            {
                if (catchmentElement == null)
                {
                    throw new ArgumentNullException("catchmentElement");
                }

                if (runoffSourceElement == null)
                {
                    throw new ArgumentNullException("runoffSourceElement");
                }

                // The catchment class is treated as the container and the runoff-source class as
                // the inner class when the oid column names are derived.
                m_fieldNameMapping = new QiuckIntersectionFieldMapping(catchmentElement.ESRIFeatureClass, runoffSourceElement.ESRIFeatureClass);
            }

            public FogCatchmentIntersectionCollection ExtractCatchmentIntersectionse(IFeatureClass intersectFeatureClass, IFogProgressBar progressBar)
            {
                var collection = new FogCatchmentIntersectionCollection();
                // Columns are resolved before counting, so a missing column fails before the
                // progress bar is initialized.
                InitializeIndices(intersectFeatureClass);

                // The same query object drives both the count and the cursor, so the progress
                // maximum is the number of features the cursor visits.
                var intersectQuery = GdbUtils.CreateQueryFilter(null, null);
                int featuresCount = intersectFeatureClass.FeatureCount(intersectQuery);
                progressBar.Initialize(null, featuresCount);

                using (FOGCursor intersectCursor = FOGCursor.MakeSearchCursor(intersectFeatureClass, intersectQuery, true))
                {
                    foreach (IFeature feature in intersectCursor.Features)
                    {
                        // Step runs for every feature, including rows that ReadIntersection
                        // rejects, which keeps progress in line with featuresCount.
                        progressBar.Step();
                        var intersection = ReadIntersection(feature);
                        // A null result means the row lacks a usable pair; such rows are skipped
                        // silently.
                        if (intersection != null)
                        {
                            collection.AddIntersection(intersection);
                        }
                    }
                }

                return collection;
            }

            private void InitializeIndices(IFeatureClass intersectFeatureClass)
            {
                m_catchmentOidFieldIndex = intersectFeatureClass.FindField(m_fieldNameMapping.GetContainerClassOidFieldName());
                m_sourceOidFieldIndex = intersectFeatureClass.FindField(m_fieldNameMapping.GetInnerClassOidFieldName());

                // FindField returns -1 for an absent name, so either column missing stops the
                // whole extraction with an exception.
                if (m_catchmentOidFieldIndex < 0)
                {
                    throw new Exception("Catchment oid field is not found in intersection");
                }

                if (m_sourceOidFieldIndex < 0)
                {
                    throw new Exception("Runoff source oid field is not found in intersection");
                }
            }

            private FogCatchmentIntersection ReadIntersection(IFeature feature)
            {
                // If GetRowValue yields null, ?? turns it into -1, which the check below rejects;
                // a non-integer value would fail the cast.
                int catchmentOid = (int?)GdbUtils.GetRowValue(feature, m_catchmentOidFieldIndex) ?? -1;
                int sourceOid = (int?)GdbUtils.GetRowValue(feature, m_sourceOidFieldIndex) ?? -1;

                // Example: catchment 12 with a null source (-1) returns null, so the row adds
                // nothing; catchment 12 with source 0 yields a pair, since 0 passes >= 0.
                if (catchmentOid >= 0 && sourceOid >= 0)
                {
                    return new FogCatchmentIntersection
                               {
                                   CatchmentOid = catchmentOid,
                                   RunoffSourceOid = sourceOid
                               };
                }

                return null;
            }
        }
    }
}
