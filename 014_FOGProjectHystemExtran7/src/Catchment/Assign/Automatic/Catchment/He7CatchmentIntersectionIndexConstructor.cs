/*
 * Builds an index of the intersections between catchment and runoff source features in two steps,
 * each covering half of the caller's progress bar. First, a constructor from the injected factory
 * produces an intersection feature class from the two filtered inputs. A COM or geoprocessing
 * failure in that step becomes a FogCatchmentException that names both feature classes. Then the
 * nested analyzer finds the two object ID fields in that class and reads every feature into a
 * FogCatchmentIntersectionCollection keyed by runoff source.
 */
using System;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Common.Utilities;
using FOG.Common.Utilities.Quick.Intersections;
using FOG.Interfaces;
using FOG.Project.Catchment;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment
{
    internal class He7CatchmentIntersectionIndexConstructor
    {
        private readonly IFogElement m_catchmentElement;
        private readonly IFogElement m_runoffSourceElement;
        private readonly ICatchmentIntersectionConstructorFactory m_catchmentIntersectionConstructorFactory;

        /// <summary>
        /// All three dependencies are required; a null argument throws ArgumentNullException before
        /// any field is set.
        /// </summary>
        public He7CatchmentIntersectionIndexConstructor(
            IFogElement catchmentElement,
            IFogElement runoffSourceElement,
            ICatchmentIntersectionConstructorFactory catchmentIntersectionConstructorFactory)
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
            // Splits the progress into two equal shares; each using block below takes one share
            // for its step.
            progressBar.PrepareSimpleTaskSharing(2);
            IFeatureClass intersectionFeatureClass;
            using (var payAttentionStep1 = progressBar.CreateShareCoverer())
            {
                var intersectionConstructor =
                    m_catchmentIntersectionConstructorFactory.CreateIntersectionConstructor(
                        m_catchmentElement,
                        m_runoffSourceElement,
                        payAttentionStep1);
                try
                {
                    intersectionFeatureClass = intersectionConstructor.CreateIntersection(
                        catchmentFilter,
                        runoffSourceFilter);
                }
                catch (COMException)
                {
                    {
                        // A COM failure gets a message built from both feature class names,
                        // followed on a new line by the resource text about validating and
                        // repairing geometry.
                        var comMessage =
                        string.Format(
                            Resources.ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE, 
                            m_catchmentElement.ESRIFeatureClass.GetFeatureClassName(),
                            m_runoffSourceElement.ESRIFeatureClass.GetFeatureClassName());
                        var comCommentMessage =
                            Resources.VALIDATE_AND_REPAIR_GEOMTRY_VIA_TOOLBOX;
                        throw new FogCatchmentException(comMessage + Environment.NewLine + comCommentMessage);
                    }
                }
                catch (FogGeoprocessingException ex)
                {
                    {
                        // Same message template as the COM case, but the second line carries the
                        // geoprocessing exception's own message.
                        var comMessage = string.Format(
                            Resources.ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE,
                            m_catchmentElement.ESRIFeatureClass.GetFeatureClassName(),
                            m_runoffSourceElement.ESRIFeatureClass.GetFeatureClassName());
                        var comCommentMessage = ex.Message;
                        throw new FogCatchmentException(comMessage + Environment.NewLine + comCommentMessage);
                    }
                }
            }
            // intersectionFeatureClass is definitely assigned here, because both catch blocks end
            // by throwing.
            using (var payAttentionStep2 = progressBar.CreateShareCoverer())
            {
                var intersectionIndexConstructor = new IntersectionClassAnalyzer(m_catchmentElement, m_runoffSourceElement);
                return intersectionIndexConstructor.ExtractCatchmentIntersectionse(intersectionFeatureClass, payAttentionStep2);
            }
        }

        /// <summary>
        /// Reads the intersection output. Both field indexes stay -1 until InitializeIndices
        /// resolves them for a given feature class.
        /// </summary>
        private class IntersectionClassAnalyzer
        {
            private readonly QiuckIntersectionFieldMapping m_fieldNameMapping;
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

                // The mapping gives the names of the object ID fields in the intersection output,
                // with the catchment class as the container and the runoff source class as the
                // inner class.
                m_fieldNameMapping =
                    new QiuckIntersectionFieldMapping(
                        catchmentElement.ESRIFeatureClass,
                        runoffSourceElement.ESRIFeatureClass);

            }

            public FogCatchmentIntersectionCollection ExtractCatchmentIntersectionse(
                IFeatureClass intersectFeatureClass, IFogProgressBar progressBar)
            {
                var intersectionCollection = new FogCatchmentIntersectionCollection();
                // Indexes must be resolved before any feature is read; a missing field throws
                // here, before the cursor is opened.
                InitializeIndices(intersectFeatureClass);

                var queryAll = GdbUtils.CreateQueryFilter(null, null);
                // The count uses the same filter as the cursor below, so the progress total
                // matches the number of Step calls.
                var count = intersectFeatureClass.FeatureCount(queryAll);
                progressBar.Initialize(null, count);
                using (var cursor = FOGCursor.MakeSearchCursor(intersectFeatureClass, queryAll, true))
                {
                    foreach (var iFeature in cursor.Features)
                    {
                        progressBar.Step();
                        // A skipped row still advances the progress bar, because Step is called
                        // before the read.
                        var intersection = ReadIntersection(iFeature);
                        if (intersection == null)
                        {
                            continue;
                        }
                        intersectionCollection.AddIntersection(intersection);

                    }
                }
                return intersectionCollection;
            }

            private void InitializeIndices(IFeatureClass intersectFeatureClass)
            {
                m_catchmentOidFieldIndex = intersectFeatureClass.FindField(
                    m_fieldNameMapping.GetContainerClassOidFieldName());
                m_sourceOidFieldIndex = intersectFeatureClass.FindField(
                    m_fieldNameMapping.GetInnerClassOidFieldName());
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
                // A null value becomes -1 and rejects the row; for example, catchment 5 with a
                // null source yields null, and the row is skipped. A value that is not a boxed int
                // makes the cast throw.
                var catchmentOid = (int?)GdbUtils.GetRowValue(feature, m_catchmentOidFieldIndex) ?? -1;
                var sourceOid =  (int?)GdbUtils.GetRowValue(feature, m_sourceOidFieldIndex) ?? -1;
                if (catchmentOid < 0 || sourceOid < 0)
                {
                    return null;
                }
                return new FogCatchmentIntersection
                           {
                               CatchmentOid = catchmentOid,
                               RunoffSourceOid = sourceOid,
                           };
            }
        }
    }
}
