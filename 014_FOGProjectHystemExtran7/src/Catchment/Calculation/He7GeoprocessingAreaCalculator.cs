/*
 * Derives runoff-source assignments and area statistics for HyStem-Extran 7 catchments by
 * intersecting catchment polygons with every runoff source layer. Calculate must run first: it
 * stores the parameters, the elements and a message list in fields that every private helper
 * reads. It optionally validates geometries, then builds a point class standing in for virtual
 * areas, and then wraps all writes in one edit operation on the catchment workspace. Inside that
 * operation it copies inlet, stormwater treatment and no-runoff data onto source features and
 * writes coverage and sealing degrees back to catchments. When requested, it also sums areas per
 * inlet for connection points and pipes and recomputes point source inflows. The nested analyzers
 * read each intersection class: the area analyzer keeps a source's largest overlapping piece, and
 * the point analyzer keeps the first hit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common.ProgressBars;
using FOG.Common.Utilities;
using FOG.Common.Utilities.Quick;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.ExportImport;
using FOG.Project.HystemExtran7.Catchment.Assign;
using FOG.Project.HystemExtran7.Catchment.VirtualAreaUtils;
using FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow;
using FOG.Project.HystemExtran7.Properties;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Google.Protobuf.Collections;

namespace FOG.Project.HystemExtran7.Catchment.Calculation
{
    /// <summary>
    /// Calculates HyStem-Extran 7 catchment properties using GDB-Geoprocessing.
    /// </summary>
    internal class He7GeoprocessingAreaCalculator : IHe7AreaCalculator
    {
        /// <summary>
        /// Stores the area catchment dataset in which the calculation results will be stored.
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// The calculation parameters.
        /// </summary>
        private IHe7AreaCalculationParameters Parameters { get; set; }

        /// <summary>
        /// Stores the application context.
        /// </summary>
        private ApplicationContext m_appContext;

        /// <summary>
        /// Generates message for the messages pane/consoles.
        /// </summary>
        private IFogSimpleMessages m_messages;

        /// <summary>
        /// Shortcut for getting the catchment element.
        /// </summary>
        private IFogElement CatchmentElement { get; set; }

        /// <summary>
        /// Shortcut for getting the sanituary catchment area.
        /// </summary>
        private IFogElement SanitaryCatchmentElement { get; set; }

        /// <summary>
        /// The underlying point source element.
        /// </summary>
        private IFogElement PointSourceElement { get; set; }

        /// <summary>
        /// The underlying virtual area element.
        /// </summary>
        private IFogElement VirtualAreaElement { get; set; }

        /// <summary>
        /// The underlying connection point element.
        /// </summary>
        private IFogElement ConnectionPointElement { get; set; }

        /// <summary>
        /// The underlying pipe element.
        /// </summary>
        private IFogElement PipeElement { get; set; }

        /// <summary>
        /// Represents the virtual area as points. Should be calculated at the beginning
        /// and released after calculation process.
        /// </summary>
        private IFeatureClass VirtualAreaRepresentationClass { get; set; }

        /// <summary>
        /// The element geometry validator used to check the geometry to avoid
        /// build GDB error exceptions raised by ArcObjects.
        /// </summary>
        private readonly IFogElementGeometryValidator m_elementGeometryValidator;

        /// <summary>
        /// The constructor for intersections of catchments.
        /// </summary>
        private readonly ICatchmentIntersectionConstructorFactory m_intersectionConstructorFactory;

        /// <summary>
        /// The factory for the scratch workspace.
        /// </summary>
        private readonly IScratchWorkspaceFactory m_scratchWorkspaceFactory;

        /// <summary>
        /// Creates an instance of an He7GeoprocessingAreaCalculator.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// The <paramref name="elementGeometryValidator"/>is null.
        /// </exception>
        public He7GeoprocessingAreaCalculator(
            IFogElementGeometryValidator elementGeometryValidator,
            ICatchmentIntersectionConstructorFactory intersectionConstructorFactory,
            IScratchWorkspaceFactory sratchScratchWorkspaceFactory)
        {
            // All three collaborators are required up front. Each one is checked before any field
            // is assigned, so construction either fails immediately or yields a calculator with
            // every dependency present.
            if (elementGeometryValidator == null)
            {
                throw new ArgumentNullException("elementGeometryValidator");
            }

            if (intersectionConstructorFactory == null)
            {
                throw new ArgumentNullException("intersectionConstructorFactory");
            }

            if (sratchScratchWorkspaceFactory == null)
            {
                throw new ArgumentException("sratchScratchWorkspaceFactory");
            }

            // These readonly dependencies are shared by every Calculate call on this instance. The
            // per-call state, by contrast, lives in the mutable fields and properties above.
            m_elementGeometryValidator = elementGeometryValidator;
            m_intersectionConstructorFactory = intersectionConstructorFactory;
            m_scratchWorkspaceFactory = sratchScratchWorkspaceFactory;
        }

        /// <summary>
        /// Calculates the dependent layers.
        /// </summary>
        public IFogSimpleMessages Calculate(
            IHe7AreaCalculationParameters parameters,
            IFogProgressBar progressBar = null)
        {
            // Structure is a settable property rather than a constructor argument, so it has to be
            // assigned before Calculate. Every element lookup, spatial reference and dataset used
            // below is read from it.
            if (Structure == null)
            {
                throw new InvalidOperationException("Structure is null");
            }

            // Parameters, the application context and the message list are stored in fields
            // because the private helpers read them instead of taking them as arguments. A second
            // call to Calculate replaces all of them.
            this.Parameters = parameters;
            m_appContext = new ApplicationContext(Structure.Application);

            // A missing progress bar is replaced by a dummy, so the helpers can call Initialize,
            // Step and CreateShareCoverer without checking for null.
            progressBar = progressBar ?? new DummyProgressBar();
            
            // A new message list is created on every call and returned to the caller. It collects
            // either the damaged-geometry message or the warnings about coverage degrees that are
            // too high.
            m_messages = new FogSimpleMessages();

            // These elements are looked up once by internal name and cached in properties. The
            // inheritance, statistics and write-back methods all read them from there.
            this.CatchmentElement = Structure["Catchment"];
            this.SanitaryCatchmentElement = Structure["SanitaryCatchment"];
            this.ConnectionPointElement = Structure["ConnectionPoint"];
            this.PipeElement = Structure["Pipe"];
            this.PointSourceElement = Structure["PointSource"];
            this.VirtualAreaElement = Structure["VirtualArea"];

            // The weights must line up with the CreateShareCoverer calls below, in order:
            // validation (optional), virtual area representation, catchment inheritance, sanitary
            // catchment inheritance, and statistics (optional). With both options off the shares
            // are 1:4:1, so catchment inheritance gets 4/6 of the bar. With both on, the total
            // weight is 9.
            List<int> taskWeights = new List<int>();
            if (parameters.ValidateGeometries)
            {
                taskWeights.Add(1);
            }

            taskWeights.Add(1); // Initialize virtual area representation
            // Catchment inheritance gets the largest weight because it repeats intersection,
            // collection, transfer and allocation for every runoff layer.
            taskWeights.Add(4); 
            taskWeights.Add(1); // Write QA-Attributes

            if (parameters.UpdateStatistics)
            {
                taskWeights.Add(2); // Calculate Statistics
            }

            progressBar.PrepareWeightedTaskSharing(taskWeights.ToArray());

            // Validation covers only runoff layers that have features, plus the two catchment
            // layers when they are non-empty. Empty classes are never passed to the validator.
            if (parameters.ValidateGeometries)
            {
                progressBar.Message = Common.Properties.Resources.CHECKING_GEOMETRY;
                List<IFogElement> elementsToValidate = Structure.RunoffDataset.Layers
                    .Select(l => l.Element)
                    .Where(e => e.FeatureCount > 0)
                    .ToList();

                if (CatchmentElement.FeatureCount > 0)
                {
                    elementsToValidate.Add(CatchmentElement);
                }

                if (SanitaryCatchmentElement.FeatureCount > 0)
                {
                    elementsToValidate.Add(SanitaryCatchmentElement);
                }

                // An invalid geometry stops the whole calculation before any edit operation
                // starts. The caller receives a single message naming the damaged feature class,
                // and nothing is written to the data.
                try
                {
                    using (IFogProgressBar p = progressBar.CreateShareCoverer())
                    {
                        m_elementGeometryValidator.Validate(
                            elementsToValidate.ToArray(),
                            p, null, false);
                    }
                }
                catch (FeatureClassGeometryIsInvalidException exception)
                {
                    m_messages.Add(
                        string.Format(
                            Resources.AREA_CALC_NOT_POSSIBLE_DUE_TO_DAMAGED_GEOMETRIES_TEMPLATE,
                            exception.FeatureClassName));
                    return m_messages;
                }
            }

            // The virtual area point representation is built before editing begins.
            // GetIntersectionFeatureClass substitutes it for the virtual area layer, so it must
            // exist before either inheritance step runs.
            var virtualAreaRepresentationConstructor = new He7VirtualAreaPointFeatureClassConstructor(Structure, m_scratchWorkspaceFactory);

            // Generate Representation
            string[] virtualAreaFields = new[] { "Name", "ModelArea", "ParameterSetId", "VirtualLocation" };
            // The copied fields include ModelArea, ParameterSetId and VirtualLocation. The point
            // analyzer looks these up by name in the intersection class.
            using (IFogProgressBar p = progressBar.CreateShareCoverer())
            {
                this.VirtualAreaRepresentationClass = virtualAreaRepresentationConstructor.GetPointFeatureClassForVirtualAreas(
                   VirtualAreaElement,
                   null,
                   virtualAreaFields,
                   p);
            }

            // One edit operation on the catchment workspace wraps every write that follows. The
            // source assignments, catchment degrees, connection point and pipe totals and point
            // source inflows are therefore committed together or not at all.
            var operation = FogWorkspaceEditingOperation.Create(
                CatchmentElement.Workspace);

            // Any exception from the steps below aborts the edit operation and is rethrown. The
            // caller then receives no message list, and none of the partial writes are kept.
            try
            {
                operation.StartEditing();

                // The share coverer is created even when the catchment layer is empty. This keeps
                // the consumed shares aligned with the weight list prepared above.
                using (IFogProgressBar p = progressBar.CreateShareCoverer())
                {
                    if (CatchmentElement.FeatureCount > 0)
                    {
                        InheritAssignmentFromCatchments(p);
                    }
                }

                // The sanitary pass runs after the catchment pass and touches only point sources.
                // Its intersection uses the non-storm SewageType filter, while the catchment pass
                // uses the storm filter.
                using (IFogProgressBar p = progressBar.CreateShareCoverer())
                {
                    if (SanitaryCatchmentElement.FeatureCount > 0)
                    {
                        InheritAssignmentFromSanitaryCatchments(p);
                    }
                }

                // Statistics come last because they read the inlet ids on site features and
                // sanitary catchments, which the inheritance steps above may have just updated.
                if (parameters.UpdateStatistics)
                {
                    using (IFogProgressBar p = progressBar.CreateShareCoverer())
                    {
                        CalculateAreaStatisticsAndModelInflow(p);
                    }
                }

                // StopEditing commits every write made since StartEditing under the area
                // calculation operation name.
                operation.StopEditing(Resources.AREA_CALCULATION_OPERATION);
            }
            catch (Exception)
            {
                operation.AbortEditing();

                throw;
            }
            
            // The list may be empty. It contains only messages; any failures inside the edit
            // operation surface as exceptions instead.
            return m_messages;
        }

        /// <summary>
        /// Inherits the assignments from the catchments to the runoff sources.
        /// </summary>
        private void InheritAssignmentFromCatchments(IFogProgressBar progressBar)
        {
            // Each runoff layer reserves four shares (intersection, collection, transfer and
            // allocation), and one more is reserved for writing the catchment results. A layer
            // skipped as empty consumes none of its four shares.
            progressBar.PrepareSimpleTaskSharing(4 * Structure.RunoffDataset.LayerCount + 1);

            // We need a query filter for the catchment element to determine on which catchments we are working.
            IQueryFilter catchmentQueryFilter = GetCatchmentQueryFilter(CatchmentElement);

            // As we need this all the time lets get a hash set of all the catchment names by the query filter.
            HashSet<string> includedCatchments = GetCatchmentNamesByQueryFilter(
                CatchmentElement,
                catchmentQueryFilter);

            // We collect the catchment assignments for all runoff sources in here.
            Dictionary<string, CatchmentAllocationInformation> catchmentAllocationInfos =
                new Dictionary<string, CatchmentAllocationInformation>();

            // The allocation dictionary persists across all runoff layers. A catchment's total and
            // sealed allocated area therefore add up over every area layer that overlaps it,
            // before anything is written back.
            foreach (var layer in this.Structure.RunoffDataset.Layers)
            {
                // Lets get the element.
                IFogElement runoffSourceElement = layer.Element;

                // Small optimization for former models with empty fcs but configured sitelayers
                if (runoffSourceElement.FeatureCount == 0)
                {
                    // Empty source layers are skipped entirely: no intersection is built, and no
                    // assignments are transferred to them.
                    continue;
                }

                // Lets do the actual intersection.
                IFeatureClass intersectionFeatureClass;
                using (IFogProgressBar p = progressBar.CreateShareCoverer())
                {
                    // The intersection class combines catchment and source attributes. The
                    // collection and allocation steps that follow both read the same class.
                    intersectionFeatureClass = GetIntersectionFeatureClass(
                        CatchmentElement,
                        runoffSourceElement,
                        catchmentQueryFilter,
                        p);
                }

                // Let's collect the results from this class and store it in the dictionary.
                Dictionary<string, CatchmentInformation> intersectedCatchmentAssignments;
                using (IFogProgressBar p = progressBar.CreateShareCoverer())
                {
                    // The result is keyed by runoff source name (Name_1). It holds one winning
                    // catchment per source, picked by the analyzer that matches the source's
                    // geometry type.
                    intersectedCatchmentAssignments = CollectCatchmentAssignmentsForSourceElement(
                        CatchmentElement,
                        runoffSourceElement,
                        intersectionFeatureClass,
                        p);
                }

                using (IFogProgressBar p = progressBar.CreateShareCoverer())
                {
                    // Assignments are written only when the winning catchment is in the included
                    // set. This matters when the pre-intersection optimisation has dropped the
                    // catchment filter.
                    TransferAssignmentFromCatchmentToDependentRunoffSources(
                        intersectedCatchmentAssignments,
                        runoffSourceElement,
                        includedCatchments,
                        p);
                }

                // The assignment dictionary is emptied once it has been written. The intersection
                // class itself is still needed by the allocation step below.
                intersectedCatchmentAssignments.Clear();

                using (IFogProgressBar p = progressBar.CreateShareCoverer())
                {
                    // Let's calculate the Area Coverage Degree and update in catchment afterwords.
                    // point sources don't contribute to those areas.
                    if (runoffSourceElement.InternalName != "PointSource")
                    {
                        AppendCatchmentAllocationInformationForSourceElement(
                            catchmentAllocationInfos,
                            runoffSourceElement,
                            intersectionFeatureClass,
                            p);
                    }
                }
            }

            // Write-back happens only after every layer has been processed, so each catchment's
            // degrees reflect the sum over all layers and not just the last one.
            using (IFogProgressBar p = progressBar.CreateShareCoverer())
            {
                // Now we have all the results for the catchments -> Area Coverage Degree, let's write that back
                // to the calculated catchments.
                WriteCatchmentAllocationInfoToCatchments(catchmentAllocationInfos, catchmentQueryFilter, p);
            }
        }

        /// <summary>
        /// Inherits the assignments from the sanitary catchment to the point sources.
        /// </summary>
        private void InheritAssignmentFromSanitaryCatchments(IFogProgressBar progressBar)
        {
            // Three shares are needed: intersection, collection and transfer. Sanitary catchments
            // have no allocation step, so their coverage or sealing degrees are never written
            // here.
            progressBar.PrepareSimpleTaskSharing(3);
            
            // Only the point source layer is linked to sanitary catchments. The SewageType filter
            // in GetIntersectionFeatureClass restricts it to non-storm sources.
            IFogElement runoffSourceElement = PointSourceElement;
            // The same catchment-set mode (all, selected or map extent) applies to sanitary
            // catchments, using their own layer selection or the same map extent.
            IQueryFilter catchmentQueryFilter = GetCatchmentQueryFilter(SanitaryCatchmentElement);
            HashSet<string> includedCatchments = GetCatchmentNamesByQueryFilter(
                SanitaryCatchmentElement,
                catchmentQueryFilter);

            // Lets do the actual intersection.
            IFeatureClass intersectionFeatureClass;
            using (IFogProgressBar p = progressBar.CreateShareCoverer())
            {
                intersectionFeatureClass = GetIntersectionFeatureClass(
                    SanitaryCatchmentElement,
                    runoffSourceElement,
                    catchmentQueryFilter,
                    p);
            }

            // Let's collect the results from this class and store it in the dictionary.
            Dictionary<string, CatchmentInformation> assignments;
            using (IFogProgressBar p = progressBar.CreateShareCoverer())
            {
                assignments = CollectCatchmentAssignmentsForSourceElement(
                    SanitaryCatchmentElement,
                    runoffSourceElement,
                    intersectionFeatureClass,
                    p);
            }

            using (IFogProgressBar p = progressBar.CreateShareCoverer())
            {
                TransferAssignmentFromCatchmentToDependentRunoffSources(
                    assignments,
                    runoffSourceElement,
                    includedCatchments,
                    p);
            }

            assignments.Clear();
        }

        /// <summary>
        /// Calculates the catchment information from a source element...
        /// </summary>
        private Dictionary<string, CatchmentInformation> CollectCatchmentAssignmentsForSourceElement(
            IFogElement catchmentElement,
            IFogElement runoffSourceElement,
            IFeatureClass intersectedRunoffSources,
            IFogProgressBar progressBar)
        {
            // Point sources and virtual areas (represented by points) use the first-hit point
            // analyzer. Every other layer uses the area analyzer, which assigns each source to the
            // catchment holding its largest overlapping piece.
            IntersectionClassAnalyzer intersectionAnalyzer;
            if (runoffSourceElement.InternalName == "PointSource" ||
                runoffSourceElement.InternalName == "VirtualArea")
            {
                intersectionAnalyzer = new PointIntersectionClassAnalyzer(catchmentElement, runoffSourceElement);
            }
            else
            {
                intersectionAnalyzer = new AreaIntersectionClassAnalyzer(catchmentElement, runoffSourceElement);
            }

            // Create the summary of all the connection in an intersection class.
            return intersectionAnalyzer.ExtractCatchmentConnectionsPerSource(
                intersectedRunoffSources,
                progressBar);
        }

        /// <summary>
        /// Collects information about allocated areas.
        /// </summary>
        private void AppendCatchmentAllocationInformationForSourceElement(
            Dictionary<string, CatchmentAllocationInformation> allocations,
            IFogElement runoffSourceElement,
            IFeatureClass intersectedRunoffSources,
            IFogProgressBar progressBar)
        {
            // Create the summary of all the connection in an intersection class.
            IntersectionClassAnalyzer intersectionAnalyzer;
            // Point sources never reach this method, so the only point class here is the virtual
            // area representation. Its allocated area comes from the ModelArea field rather than
            // from shape geometry.
            if (runoffSourceElement.InternalName != "VirtualArea")
            {
                intersectionAnalyzer = new AreaIntersectionClassAnalyzer(CatchmentElement, runoffSourceElement);
            }
            else
            {
                intersectionAnalyzer = new PointIntersectionClassAnalyzer(CatchmentElement, runoffSourceElement);
            }

            // Allocations are added into the shared dictionary, so totals for the same catchment
            // name accumulate across layers.
            intersectionAnalyzer.AppendCatchmentAllocation(
                allocations,
                intersectedRunoffSources,
                progressBar);
        }

        /// <summary>
        /// Generates intersection class.
        /// </summary>
        private IFeatureClass GetIntersectionFeatureClass(
            IFogElement catchmentElement,
            IFogElement runoffSourceElement,
            IQueryFilter catchmentQueryFilter,
            IFogProgressBar progressBar)
        {
            // The virtual area layer never takes the pre-intersection branch and needs only the
            // final intersection share. Other layers reserve a second share for the optional
            // pre-intersection.
            int stepsNeeded = runoffSourceElement.InternalName == "VirtualArea" ? 1 : 2;
            progressBar.PrepareSimpleTaskSharing(stepsNeeded);

            // Lets do the actual intersection.
            IFeatureClass intersectionFeatureClass;
            IQueryFilter runoffSourceFilter = null;

            // When a catchment filter exists and the source is an area layer, a first intersection
            // finds the sources that touch the filtered catchments. The final intersection is then
            // restricted to those sources, without a catchment filter. Because of this, unselected
            // catchments can appear in the result; later steps filter them out using the included
            // names and the catchment query filter.
            if (runoffSourceElement.InternalName != VirtualAreaElement.InternalName &&
                runoffSourceElement.InternalName != PointSourceElement.InternalName &&
                catchmentQueryFilter != null)
            {
                // We need to create a query filter for the site elements that overlap only the selected
                // catchment areas and do the intersection on these site features with the query filter.
                // This increases the performance of the calculation.

                string siteAreasOverlappingCatchmentsQuery;
                using (IFogProgressBar p = progressBar.CreateShareCoverer())
                {
                    siteAreasOverlappingCatchmentsQuery = GetQueryFilterForSiteAreasOverlappingCatchments(
                        catchmentElement,
                        catchmentQueryFilter,
                        runoffSourceElement,
                        p);
                }

                runoffSourceFilter = GdbUtils.CreateQueryFilter(
                    string.Empty,
                    siteAreasOverlappingCatchmentsQuery);

                // No need to use the catchment query filter: We already optimized the runoffSourceFilter!
                catchmentQueryFilter = null;
            }
            else if (runoffSourceElement.InternalName == PointSourceElement.InternalName)
            {
                // Point sources are split by SewageType. The storm catchment layer receives
                // sources whose SewageType equals StormSewageType, and the sanitary catchment
                // layer receives all others. In both cases the catchment filter still applies.
                const int StormSewageType = 4;
                string fieldQuery;
                if (catchmentElement.InternalName == "Catchment")
                {
                    // Strom only...
                    fieldQuery = FogQueryConstructor.FieldEquals(runoffSourceElement, "SewageType", StormSewageType);
                }
                else
                {
                    // Sanitary only...
                    fieldQuery = FogQueryConstructor.FieldIsNotEqual(runoffSourceElement, "SewageType", StormSewageType);
                }

                runoffSourceFilter = GdbUtils.CreateQueryFilter(
                    string.Empty,
                    fieldQuery);
            }

            using (IFogProgressBar p = progressBar.CreateShareCoverer())
            {
                // The virtual area element is intersected through its point representation, not
                // through its own feature class.
                IFeatureClass runoffFeatureClass = runoffSourceElement.InternalName != VirtualAreaElement.InternalName
                                                       ? runoffSourceElement.ESRIFeatureClass
                                                       : VirtualAreaRepresentationClass;
                IQuickIntersectionClassConstructor intersectionClassConstructor =
                    m_intersectionConstructorFactory.CreateIntersectionClassConstructor(
                        catchmentElement.ESRIFeatureClass,
                        runoffFeatureClass,
                        p);

                // Both failure kinds become FogCatchmentException, naming both classes. A COM
                // failure adds a hint to repair geometry, and a geoprocessing failure adds its own
                // message. Either one propagates to Calculate, which aborts the edit operation.
                try
                {
                    intersectionFeatureClass = intersectionClassConstructor.CreateIntersection(
                        catchmentQueryFilter,
                        runoffSourceFilter);
                }
                catch (COMException)
                {
                    string exception = string.Format(
                        Common.Properties.Resources.ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE,
                        catchmentElement.ESRIFeatureClass.GetFeatureClassName(),
                        runoffSourceElement.ESRIFeatureClass.GetFeatureClassName());
                    string help = Common.Properties.Resources.VALIDATE_AND_REPAIR_GEOMTRY_VIA_TOOLBOX;
                    throw new FogCatchmentException(exception + Environment.NewLine + help);
                }
                catch (FogGeoprocessingException exception)
                {
                    string msg = string.Format(
                        Common.Properties.Resources.ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE,
                        catchmentElement.ESRIFeatureClass.GetFeatureClassName(),
                        runoffSourceElement.ESRIFeatureClass.GetFeatureClassName());
                    throw new FogCatchmentException(msg + Environment.NewLine + exception.Message);
                }
            }
            
            return intersectionFeatureClass;
        }

        /// <summary>
        /// Creates a query filter for catchments based on the current element.
        /// </summary>
        private IQueryFilter GetCatchmentQueryFilter(IFogElement catchmentElement)
        {
            // A null filter means every catchment takes part. This holds for any CatchmentSet
            // value other than Selected or MapExtent.
            IQueryFilter query = null;

            if (Parameters.CatchmentSet == ECatchmentSet.Selected)
            {
                // Selected mode reads the selection from the map layer, so the catchment element
                // must have a feature layer in the map.
                if (catchmentElement.ESRIFeatureLayer == null)
                {
                    throw new FogValidationException(
                        "Layer for " + catchmentElement.DisplayName + " must exist if using option selected catchments");
                }

                List<int> selectedIds = catchmentElement.ESRIFeatureLayer.GetSelectedOids().ToList();

                // An empty selection produces an always-false query rather than no filter. With
                // nothing selected, no catchment is calculated, instead of all of them.
                string catchmentQuery = selectedIds.Any()
                                            ? FogQueryConstructor.OidInList(catchmentElement, selectedIds)
                                            : FogQueryConstructor.False(catchmentElement);

                query = GdbUtils.CreateQueryFilter(string.Empty, catchmentQuery);
            }
            else if (Parameters.CatchmentSet == ECatchmentSet.MapExtent)
            {
                // In map extent mode the filter is spatial, built from the current default map's
                // extent applied to the catchment feature class.
                query = GdbUtils.CreateSpatialFilter(
                    GeometryUtils.CreateCopy<IEnvelope>(m_appContext.DefaultMapContext.Extent),
                    catchmentElement.ESRIFeatureClass);
            }

            return query;
        }

        /// <summary>
        /// Calculates a Query Filter string for the site area element that are only about the
        /// selected catchments which shall be calculates (performance saver).
        /// </summary>
        private string GetQueryFilterForSiteAreasOverlappingCatchments(
            IFogElement catchmentElement,
            IQueryFilter catchmentQueryFilter,
            IFogElement runoffSourceElement,
            IFogProgressBar progressBar)
        {
            // This pre-intersection applies the catchment filter and no source filter, so it
            // yields every source piece touching a filtered catchment.
            IQuickIntersectionClassConstructor intersectionClassConstructor =
                    m_intersectionConstructorFactory.CreateIntersectionClassConstructor(
                        catchmentElement.ESRIFeatureClass,
                        runoffSourceElement.ESRIFeatureClass,
                        progressBar);

            IFeatureClass preIntersectionFeatureClass;

            try
            {
                preIntersectionFeatureClass = intersectionClassConstructor.CreateIntersection(
                    catchmentQueryFilter,
                    null);
            }
            catch (COMException)
            {
                string exception = string.Format(
                    Common.Properties.Resources.ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE,
                    catchmentElement.ESRIFeatureClass.GetFeatureClassName(),
                    runoffSourceElement.ESRIFeatureClass.GetFeatureClassName());
                string help = Common.Properties.Resources.VALIDATE_AND_REPAIR_GEOMTRY_VIA_TOOLBOX;
                throw new FogCatchmentException(exception + Environment.NewLine + help);
            }
            catch (FogGeoprocessingException exception)
            {
                string msg = string.Format(
                    Common.Properties.Resources.ERROR_FINDING_INTERSECTIONS_BETWEEN_LAYERS_TEMPLATE,
                    catchmentElement.ESRIFeatureClass.GetFeatureClassName(),
                    runoffSourceElement.ESRIFeatureClass.GetFeatureClassName());
                throw new FogCatchmentException(msg + Environment.NewLine + exception.Message);
            }

            // Get the names of the catchment areas in the map.
            var catchmentNamesInFeatureClass = new HashSet<string>();
            // The Name_1 values are matched below against the runoff source's ID field, so the set
            // collects source identifiers from the pre-intersection.
            const string name1Field = "Name_1";
            int nameIndex = preIntersectionFeatureClass.FindField(name1Field);

            // The query reads only the Name_1 field, which is all that is needed to gather the
            // identifiers.
            IQueryFilter nameQueryFilter = GdbUtils.CreateQueryFilter(
                name1Field,
                null);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(
                preIntersectionFeatureClass,
                nameQueryFilter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    var name = row.Value[nameIndex] as string;
                    // Null and empty values are skipped, and the hash set collapses sources that
                    // were split across several catchments into a single entry.
                    if (!string.IsNullOrEmpty(name))
                    {
                        catchmentNamesInFeatureClass.Add(name);
                    }
                }
            }

            // When no source touches the filtered catchments, an always-false query is returned.
            // The final intersection then contains no source features.
            if (!catchmentNamesInFeatureClass.Any())
            {
                return FogQueryConstructor.False(runoffSourceElement);
            }

            // Generates the query in site area field: "Catchment" IN (........)
            // The Quotes will be added during this process.
            return FogQueryConstructor.IdFieldInList(
                runoffSourceElement, 
                runoffSourceElement.Fields.IDFieldName,
                catchmentNamesInFeatureClass);
        }

        /// <summary>
        /// Creates a hashset of all catchments given by the query filter.
        /// </summary>
        private HashSet<string> GetCatchmentNamesByQueryFilter(IFogElement catchmentElement, IQueryFilter filter)
        {
            // The names come from the catchment's ID field, limited by the same filter as the
            // calculation. The transfer step uses the set only to test membership.
            HashSet<string> names = new HashSet<string>();
            string catchmentIdField = catchmentElement.Fields.IDFieldName;

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(catchmentElement, filter))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string name = catchmentElement.GetRowValue<string>(row, catchmentIdField);
                    names.Add(name);
                }
            }

            return names;
        }

        /// <summary>
        /// Applies the dictionary to the underlying model. Only catchments that are in
        /// includedCatchments are changed.
        /// </summary>
        private void TransferAssignmentFromCatchmentToDependentRunoffSources(
            Dictionary<string, CatchmentInformation> catchmentInformations,
            IFogElement runoffSourceElement,
            HashSet<string> includedCatchments,
            IFogProgressBar progressBar)
        {
            // The model creates a dataset wrapper for this source element. Its dependent query
            // decides which source features are visited and counted here.
            var runoffSourceDataset = (IHe7RunoffSourceAssignmentDataset)
                Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(runoffSourceElement);
            IQueryFilter assignmentQueryFilter = runoffSourceDataset.CreateAllPossiblyCatchmentDependentQuery(null);

            string siteAreaIdField = runoffSourceElement.Fields.IDFieldName;

            int count = runoffSourceElement.ESRIFeatureClass.FeatureCount(assignmentQueryFilter);
            progressBar.Initialize(
                string.Format(
                    Resources.WRITING_RESULTS_TO_LAYER,
                    runoffSourceElement.DisplayName),
                count);

            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(
                runoffSourceElement.ESRIFeatureClass,
                assignmentQueryFilter))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    progressBar.Step();

                    string name = runoffSourceElement.GetRowValue<string>(feature, siteAreaIdField);

                    CatchmentInformation information;
                    // A feature is updated only if it appears in the intersection and its winning
                    // catchment is in the included set. For example, if source S's largest piece
                    // lies in an unselected catchment, S keeps its current values.
                    if (catchmentInformations.TryGetValue(name, out information) &&
                        includedCatchments.Contains(information.CatchmentName))
                    {
                        // The new assignment carries only the source name and the inlet id taken
                        // from the catchment. SaveAssignmentInFeature writes it into the current
                        // feature.
                        IHe7SingleRunoffAreaAssignment assignment = new He7SingleRunoffAreaAssignment(name);
                        assignment.InletId = information.PipeConnection;
                        runoffSourceDataset.SaveAssignmentInFeature(assignment, feature);

                        // A null NoRunoff counts as false. ProhibitCalculation is called only when
                        // the flag is true; no call is made when it is false.
                        bool noRunoff = information.NoRunoff.GetValueOrDefault();
                        if (noRunoff)
                        {
                            runoffSourceDataset.ProhibitCalculation(feature);
                        }

                        // Assignment to a Stormwatertreatment
                        if (((He7CatchmentModel)Structure.Catchment.CatchmentModel).IsSiteArea(runoffSourceElement))
                        {
                            // The stormwater treatment id is written only for site area layers. It
                            // may be null, either because the catchment lacked one or because an
                            // empty string was normalised to null.
                            runoffSourceElement.SetRowValue(
                                feature,
                                "StormwaterTreatmentID",
                                information.StormwaterTreatmentConnection);
                        }

                        // Only features that received an assignment are written back. All other
                        // visited features are left unchanged.
                        cursor.UpdateCurrent();
                    }
                }
            }
        }
        
        /// <summary>
        /// Calculates the Area Coverage Degree for the nodes of the catchment layer and writes it to the catchment assoc.
        /// </summary>
        private void WriteCatchmentAllocationInfoToCatchments(
            Dictionary<string, CatchmentAllocationInformation> allocations,
            IQueryFilter catchmentQueryFilter,
            IFogProgressBar progressBar)
        {
            // The progress count uses the same filter as the update cursor, so the bar ends at the
            // number of catchments actually visited.
            progressBar.Initialize(
                  string.Format(
                      Resources.WRITING_RESULTS_TO_LAYER,
                      CatchmentElement.DisplayName),
                  CatchmentElement.ESRIFeatureClass.FeatureCount(catchmentQueryFilter));

            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(
                CatchmentElement.ESRIFeatureClass,
                catchmentQueryFilter))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    // Gets the Name and checks if an allocated area is there.
                    const string FieldCatchmentName = "CatchmentID";
                    // CatchmentID is the key for the allocation dictionary. The analyzers fill
                    // that dictionary from the same field, as carried into the intersection class.
                    string catchmentName = CatchmentElement.GetRowValue<string>(feature, FieldCatchmentName);

                    progressBar.Step();

                    // A catchment without an id is stepped but not written, so its previous
                    // degrees remain.
                    if (catchmentName == null)
                    {
                        continue;
                    }

                    if (allocations.ContainsKey(catchmentName))
                    {
                        CatchmentAllocationInformation allocationInformation = allocations[catchmentName];
                        double area = ((IArea)feature.Shape).Area;
                        // The value -100 is written when the catchment shape has no positive area.
                        // It covers both degrees, because the division below would otherwise
                        // divide by zero.
                        double sealingDegree = -100;
                        double areaCoverageDegree = -100;

                        // For example, a catchment of 2000 with 500 sealed and 1800 total
                        // allocated gets a sealing degree of 25 and a coverage degree of 90.0.
                        // Only coverage is rounded, to one decimal place.
                        if (area > 0)
                        {
                            sealingDegree = 100 * allocationInformation.SealedAllocatedArea / area;
                            areaCoverageDegree = Math.Round(100 * allocationInformation.TotalAllocatedArea / area, 1);
                        }

                        if (Parameters.UpdateSealingDegree)
                        {
                            CatchmentElement.SetRowValue(
                                feature,
                                "SealingDegree",
                                sealingDegree);
                        }

                        CatchmentElement.SetRowValue(feature, "AreaCoverageDegree", areaCoverageDegree);

                        // The warning triggers from 101 upward, so a rounded coverage of 100.9 is
                        // written silently, and 101.0 adds a message naming the catchment.
                        if (areaCoverageDegree >= 101)
                        {
                            string msg = string.Format(
                                Resources.AREA_COVERAGE_DEGREE_OF_CATCHMENT_GREATER_THAN_TEMPLATE,
                                catchmentName,
                                areaCoverageDegree);
                            m_messages.Add(msg);
                        }
                    }
                    else
                    {
                        // Catchments that no area layer overlapped get zero for both degrees,
                        // instead of keeping their old values.
                        if (Parameters.UpdateSealingDegree)
                        {
                            CatchmentElement.SetRowValue(feature, "SealingDegree", 0);
                        }

                        CatchmentElement.SetRowValue(feature, "AreaCoverageDegree", 0);
                    }

                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Calculates all the area statistics.
        /// </summary>
        private void CalculateAreaStatisticsAndModelInflow(IFogProgressBar progressBar)
        {
            // Summaries are keyed by inlet id. They are shared by the site layers and the sanitary
            // catchments, then read by both the connection point writer and the pipe writer.
            Dictionary<string, He7CalculatedRunoffSummary> outletSummaries =
                new Dictionary<string, He7CalculatedRunoffSummary>();

            // One share is reserved per non-point-source layer, plus four for sanitary catchments,
            // connection points, pipes and model inflow.
            int activeSiteLayersCount = Structure.RunoffDataset.Layers
                .Select(l => l.Element)
                .Count(siteElement => siteElement.InternalName != "PointSource");

            progressBar.PrepareSimpleTaskSharing(activeSiteLayersCount + 4);

            foreach (IFogElement siteElement in Structure.RunoffDataset.Layers.Select(l => l.Element))
            {
                using (IFogProgressBar p = progressBar.CreateShareCoverer())
                {
                    if (siteElement.InternalName == "PointSource")
                    {
                        continue;
                    }

                    // Each site layer adds its areas into the shared summaries, grouped by the
                    // inlet id stored on each feature.
                    UpdateAreaStatistisForSiteElement(siteElement, outletSummaries, p);
                }
            }

            using (IFogProgressBar p = progressBar.CreateShareCoverer())
            {
                // Sanitary catchments run after the site layers but before the writers. The pipe
                // writer reads TotalSanitaryCatchmentArea, which this step fills.
                UpdateAreaStatisticsForSanitaryCatchments(outletSummaries, p);
            }

            using (IFogProgressBar p = progressBar.CreateShareCoverer())
            {
                // Connection points are written after every contribution has been summed, because
                // each one reads its complete summary.
                WriteConnectionPointResults(outletSummaries, p);
            }

            using (IFogProgressBar p = progressBar.CreateShareCoverer())
            {
                WritePipeResults(outletSummaries, p);
            }

            using (IFogProgressBar p = progressBar.CreateShareCoverer())
            {
                // Model inflow is recomputed for every point source, regardless of the catchment
                // selection mode.
                CalculateModelInflow(p);
            }

            outletSummaries.Clear();
        }

        /// <summary>
        /// Writes connection point results.
        /// </summary>
        private void WriteConnectionPointResults(
            Dictionary<string, He7CalculatedRunoffSummary> dictionary,
            IFogProgressBar progressBar)
        {
            // Only connection points with a non-null ConnectionPointID are visited, because that
            // id is the key into the summaries.
            const string ConnectionPointId = "ConnectionPointID";
            string query = FogQueryConstructor.FieldIsNotNull(ConnectionPointElement, ConnectionPointId);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(null, query);

            int count = ConnectionPointElement.ESRIFeatureClass.FeatureCount(filter);

            const string SealedAreaPropName = "Sealed";
            const string UnsealedAreaPropName = "Unsealed";
            const string NoParameterAreaPropName = "WithoutParameter";
            const string TotalAreaPropName = "TotalArea";

            progressBar.Initialize(
                string.Format(
                    Resources.WRITING_RESULTS_TO_LAYER,
                    ConnectionPointElement.DisplayName),
                count);

            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(
                ConnectionPointElement.ESRIFeatureClass,
                filter))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    string id = ConnectionPointElement.GetRowValue<string>(feature, ConnectionPointId);

                    He7CalculatedRunoffSummary summary;
                    // A connection point with no contributions gets a new cleared summary. Its
                    // four area fields are therefore overwritten with cleared values rather than
                    // keeping earlier results.
                    if (dictionary.ContainsKey(id))
                    {
                        summary = dictionary[id];
                    }
                    else
                    {
                        summary = new He7CalculatedRunoffSummary(Structure.CalculationSpatialReference);
                        summary.Clear();
                    }

                    ConnectionPointElement.SetRowValue(feature, SealedAreaPropName, summary.SealedArea);
                    ConnectionPointElement.SetRowValue(feature, UnsealedAreaPropName, summary.UnsealedArea);
                    ConnectionPointElement.SetRowValue(feature, NoParameterAreaPropName, summary.NoParameterArea);
                    ConnectionPointElement.SetRowValue(feature, TotalAreaPropName, summary.TotalArea);

                    cursor.UpdateCurrent();
                    progressBar.Step();
                }
            }
        }

        /// <summary>
        /// Writes statistics of all pipes.
        /// </summary>
        private void WritePipeResults(Dictionary<string, He7CalculatedRunoffSummary> runoffSummaries, IFogProgressBar progressBar)
        {
            // Only pipes without individual sanitary catchment area are collected here.
            const string PipeId = "PipeID";

            // Pipes are visited only if their PipeID is set and IndividualSanitaryCatchmentArea is
            // 0 or null. Pipes with any other value keep their TotalSanitaryCatchmentArea
            // unchanged.
            var idNotNullQuery = FogQueryConstructor.FieldIsNotNull(PipeElement, PipeId);
            var individualCachmentFieldQuery = FogQueryConstructor.FieldEquals(PipeElement, "IndividualSanitaryCatchmentArea", 0);
            var individialCatchmentFieldIsNull = FogQueryConstructor.FieldIsNull(PipeElement, "IndividualSanitaryCatchmentArea");
            var individualGroup = FogQueryConstructor.Or(individualCachmentFieldQuery, individialCatchmentFieldIsNull);

            string query = FogQueryConstructor.And(new[]{ idNotNullQuery, individualGroup});
            IQueryFilter filter = GdbUtils.CreateQueryFilter(null, query);

            int count = PipeElement.ESRIFeatureClass.FeatureCount(filter);

            progressBar.Initialize(
                string.Format(
                    Resources.WRITING_RESULTS_TO_LAYER,
                    PipeElement.DisplayName), 
                count);

            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(PipeElement.ESRIFeatureClass, filter))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    string id = PipeElement.GetRowValue<string>(feature, PipeId);
                    double totalSanitaryArea = 0;

                    // The pipe id is looked up in the inlet-keyed summaries. A pipe that no
                    // sanitary catchment or site area references gets 0.
                    if (runoffSummaries.ContainsKey(id))
                    {
                        totalSanitaryArea = runoffSummaries[id].TotalSanitaryCatchmentArea;
                    }

                    PipeElement.SetRowValue(
                        feature,
                        "TotalSanitaryCatchmentArea",
                        totalSanitaryArea);

                    cursor.UpdateCurrent();
                    progressBar.Step();
                }
            }
        }

        /// <summary>
        /// Updates the area statistic components of the runoff summaries dictionary for the given site elements.
        /// </summary>
        private void UpdateAreaStatistisForSiteElement(
            IFogElement siteElement,
            Dictionary<string, He7CalculatedRunoffSummary> runoffSummaries,
            IFogProgressBar progressBar)
        {
            // The parameter-set-to-type table is re-read for each site element. It maps
            // ParameterSetId values to the area types passed on to AddArea.
            Dictionary<string, He7AreaType?> areaTypes = GetAreaTypeDictionary();

            // Only features whose NoRunoff equals 0 are counted and visited. Sources marked as
            // no-runoff add nothing to any summary.
            string excludeProhibited = FogQueryConstructor.FieldEquals(siteElement, "NoRunoff", 0);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(null, excludeProhibited);
            int count = siteElement.ESRIFeatureClass.FeatureCount(filter);

            progressBar.Initialize(
                string.Format(
                    Resources.AREA_CALC_CALCULATING_STATISTICS_FOR,
                    siteElement.ESRIFeatureClass.GetFeatureClassName()),
                count); 
            
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(siteElement, filter))
            {
                foreach (IFeature siteFeature in cursor.Features)
                {
                    progressBar.Step();
                    // Features with a null or empty shape are stepped but skipped before any
                    // attribute is read.
                    if (siteFeature.Shape.IsNullOrEmpty())
                    {
                        // exclude jokers
                        continue;
                    }
                    string parameterSetId = siteElement.GetRowValue<string>(siteFeature, "ParameterSetId");
                    He7AreaType? areaType = null;

                    // An empty or unknown parameter set leaves the area type null. The area is
                    // still added, under that null type.
                    if (!string.IsNullOrEmpty(parameterSetId) && areaTypes.ContainsKey(parameterSetId))
                    {
                        areaType = areaTypes[parameterSetId];
                    }

                    string inletId = siteElement.GetRowValue<string>(siteFeature, "StormInletID");

                    // Features without a StormInletID cannot be keyed into the summaries and are
                    // skipped.
                    if (inletId == null)
                    {
                        continue;
                    }
                    
                    AddAreaToRunoffSummaries(runoffSummaries, siteElement, siteFeature, areaType, inletId);
                }
            }
        }

        /// <summary>
        /// Reads the runoffParameter table and creates dictionary with Name : AreaType.
        /// </summary>
        private Dictionary<string, He7AreaType?> GetAreaTypeDictionary()
        {
            // The first row for each non-empty name wins, and later duplicates are ignored. The
            // type may be null when the Type field is null.
            Dictionary<string, He7AreaType?> areaTypes = new Dictionary<string, He7AreaType?>();
            IFogElement parameterElement = Structure["RunoffParameters"];

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(parameterElement, null))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string name = parameterElement.GetRowValue<string>(row, "Name");
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }

                    He7AreaType? areaType = parameterElement.GetNullableRowValue<He7AreaType>(row, "Type");

                    if (!areaTypes.ContainsKey(name))
                    {
                        areaTypes.Add(name, areaType);
                    }
                }
            }

            return areaTypes;
        }

        /// <summary>
        /// Updates the area statistic components of the runoff summaries dictionary for the sanitary catchments.
        /// </summary>
        private void UpdateAreaStatisticsForSanitaryCatchments(
            Dictionary<string, He7CalculatedRunoffSummary> runoffSummaries,
            IFogProgressBar progressBar)
        {
            // All sanitary catchments are summed, without the selection or extent filter used for
            // the inheritance steps.
            int count = SanitaryCatchmentElement.ESRIFeatureClass.FeatureCount(null);
            progressBar.Initialize(
                string.Format(
                    Resources.AREA_CALC_CALCULATING_STATISTICS_FOR,
                    SanitaryCatchmentElement.ESRIFeatureClass.GetFeatureClassName()),
                count); 

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(SanitaryCatchmentElement, null))
            {
                foreach (IFeature sanitaryCatchment in cursor.Features)
                {
                    progressBar.Step();
                    string inletId = SanitaryCatchmentElement.GetRowValue<string>(
                        sanitaryCatchment,
                        "InletID");

                    // Sanitary catchments without an InletID are skipped, just as site features
                    // without a StormInletID are.
                    if (inletId == null)
                    {
                        continue;
                    }

                    AddSanitaryCatchmentToRunoffSummaries(runoffSummaries, sanitaryCatchment, inletId);
                }
            }
        }

        /// <summary>
        /// Adds area to the He7CalculatedRunoffSummary
        /// </summary>
        private void AddAreaToRunoffSummaries(
            Dictionary<string, He7CalculatedRunoffSummary> runoffSummaries,
            IFogElement siteAreaElement,
            IFeature siteFeature,
            He7AreaType? areaType,
            string inletId)
        {
            // A summary is created lazily, in the calculation spatial reference, the first time an
            // inlet id is seen.
            if (!runoffSummaries.ContainsKey(inletId))
            {
                He7CalculatedRunoffSummary summary = new He7CalculatedRunoffSummary(Structure.CalculationSpatialReference);
                summary.Clear();
                runoffSummaries.Add(inletId, summary);
            }

            ISpatialReference settingsSpatialReference = Structure.CalculationSpatialReference;
            // A copy of the shape is projected into the calculation spatial reference, so areas
            // from layers in different coordinate systems become comparable.
            var projectedArea = GeometryUtils.Project(siteFeature.ShapeCopy, settingsSpatialReference);

            // Virtual areas always use their model area. Other layers do so only when
            // ModelAreaEnabled is true, and a null value counts as false.
            bool correctByModelArea = siteAreaElement.InternalName == "VirtualArea";
            if (!correctByModelArea)
            {
                correctByModelArea = siteAreaElement.GetNullableRowValue<bool>(siteFeature, "ModelAreaEnabled").GetValueOrDefault();
            }

            if (correctByModelArea)
            {
                // A null ModelArea counts as 0, and the value is scaled by 0.0001 before being
                // added. For example, 25000 becomes 2.5.
                double modelArea =siteAreaElement.GetNullableRowValue<double>(siteFeature, "ModelArea").GetValueOrDefault() * 0.0001;
                runoffSummaries[inletId].AddArea(modelArea, areaType);
            }
            else
            {
                runoffSummaries[inletId].AddArea(projectedArea, areaType);
            }

            // The projected geometry is released after use, including when the model area was used
            // instead of the geometry.
            CommonUtils.ReleaseComObject(projectedArea);
        }

        /// <summary>
        /// Adds sanitary catchment to the He7CalculatedRunoffSummary
        /// </summary>
        private void AddSanitaryCatchmentToRunoffSummaries(Dictionary<string, He7CalculatedRunoffSummary> runoffSummaries, IFeature catchmentFeature, string inletId)
        {
            if (!runoffSummaries.ContainsKey(inletId))
            {
                He7CalculatedRunoffSummary summary = new He7CalculatedRunoffSummary(Structure.CalculationSpatialReference);
                summary.Clear();
                runoffSummaries.Add(inletId, summary);
            }

            ISpatialReference settingsSpatialReference = Structure.CalculationSpatialReference;
            var projectedArea = GeometryUtils.Project(catchmentFeature.ShapeCopy, settingsSpatialReference);
            // The projected sanitary catchment geometry goes into the summary's sanitary-catchment
            // total, which WritePipeResults later reads.
            runoffSummaries[inletId].AddSanitaryCatchment(projectedArea);
            CommonUtils.ReleaseComObject(projectedArea);
        }

        /// <summary>
        /// Calls the model inflow calculator algorithm of the site elements.
        /// </summary>
        private void CalculateModelInflow(IFogProgressBar progressBar)
        {
            // One inflow calculator serves every point source. Each feature is updated in place
            // through the update cursor.
            He7PointSourceModelInflowCalculator modelInflowCalculator = new He7PointSourceModelInflowCalculator(Structure);

            progressBar.Initialize(
                Resources.AREA_CALC_CALCULATING_MODEL_INFLOW_FOR_POINT_SOURCES,
                PointSourceElement.FeatureCount);

            // A null filter visits every point source feature in the layer.
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(PointSourceElement.ESRIFeatureClass, null))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    progressBar.Step();
                    modelInflowCalculator.UpdateModelInflow(PointSourceElement, feature);
                    cursor.UpdateCurrent();
                }
            }
        }

        /// <summary>
        /// Calculates the statistics for intersections...
        /// </summary>
        private abstract class IntersectionClassAnalyzer
        {
            /// <summary>
            /// The name field of the runoff source in the intersection class.
            /// </summary>
            private const string NAME_1 = "Name_1";

            /// <summary>
            /// Creates an instance of an IntersectionClassAnalyzer.
            /// </summary>
            protected IntersectionClassAnalyzer(
                IFogElement catchmentElement,
                IFogElement runoffSourceElement)
            {
                // The structure comes from the catchment element. PrepareRunoffParameters uses it
                // later to read the RunoffParameters table.
                m_structure = catchmentElement.Structure;
                m_runoffSourceElement = runoffSourceElement;

                if (catchmentElement == null)
                {
                    throw new ArgumentNullException("catchmentElement");
                }

                m_nameField = NAME_1;

                // Field names depend on the catchment kind. Storm catchments provide stormwater
                // treatment and no-runoff fields; sanitary catchments provide neither. A null name
                // later yields index -1 in InitializeIndices.
                if (catchmentElement.InternalName == "Catchment")
                {
                    m_inletIdField = catchmentElement.Fields.FindESRIName("StormInletID");
                    m_stormwaterTreatmentIdField = catchmentElement.Fields
                        .FindESRIName("StormwaterTreatmentID");
                    m_noRunoffField = catchmentElement.Fields.FindESRIName("NoRunoff");
                    m_catchmentNameField = catchmentElement.Fields.FindESRIName("CatchmentID");
                }
                else if (catchmentElement.InternalName == "SanitaryCatchment")
                {
                    m_inletIdField = catchmentElement.Fields.FindESRIName("InletID");
                    m_noRunoffField = null;
                    m_catchmentNameField = catchmentElement.Fields
                        .FindESRIName("SanitaryCatchmentID");
                }

                // The source-side field names are looked up on the source element. They may be
                // null for layers that lack those fields, and the optional ones then become index
                // -1.
                m_modelAreaEnabledField = runoffSourceElement.Fields.FindESRIName(
                    "ModelAreaEnabled");
                m_modelAreaField = runoffSourceElement.Fields.FindESRIName(
                    "ModelArea");
                m_runoffParameterField = runoffSourceElement.Fields.FindESRIName(
                    "ParameterSetId");
                m_virtualAreaVirtualLocationField = runoffSourceElement.Fields.FindESRIName(
                    "VirtualLocation");
            }

            /// <summary>
            /// Creates the dictionary of catchment assignments that need to be saved to the runoffsource elements.
            /// </summary>
            public Dictionary<string, CatchmentInformation> ExtractCatchmentConnectionsPerSource(
                IFeatureClass intersectFeatureClass,
                IFogProgressBar progressBar)
            {
                // The dictionary is keyed by source name (Name_1). Each subclass decides whether a
                // later row may replace an earlier entry.
                var dictionary = new Dictionary<string, CatchmentInformation>();
                // Indices are recomputed for every intersection class, because field positions
                // differ between classes.
                InitializeIndices(intersectFeatureClass);

                // Rows without a source name are excluded, both from the count and from the
                // cursor.
                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                    null,
                    FogQueryConstructor.FieldIsNotNull(m_nameField));
                int count = intersectFeatureClass.FeatureCount(queryFilter);

                progressBar.Initialize(
                    string.Format(
                        Resources.AREA_CALC_CALCULATING_RESULTS_FROM,
                        intersectFeatureClass.GetFeatureClassName()),
                    count);

                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(intersectFeatureClass, queryFilter))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        progressBar.Step();
                        // The subclass chooses the winning catchment per source: the largest piece
                        // for areas, the first hit for points.
                        AppendFeatureInformation(feature, dictionary);
                    }
                }

                return dictionary;
            }

            /// <summary>
            /// Appends the catchment information of a feature to the dictionary.
            /// </summary>
            protected abstract void AppendFeatureInformation(
                IFeature feature,
                Dictionary<string, CatchmentInformation> dictionary);

            /// <summary>
            /// Appends the allocated area to the allocation dictionary
            /// </summary>
            public void AppendCatchmentAllocation(
                Dictionary<string, CatchmentAllocationInformation> allocations,
                IFeatureClass intersectFeatureClass,
                IFogProgressBar progressBar)
            {
                // Indices are recomputed here as well, because this method can be called on an
                // analyzer that never ran ExtractCatchmentConnectionsPerSource.
                InitializeIndices(intersectFeatureClass);

                IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                    null,
                    FogQueryConstructor.FieldIsNotNull(m_nameField));

                int count = intersectFeatureClass.FeatureCount(queryFilter);
                progressBar.Initialize(
                    string.Format(
                        Resources.AREA_CALC_CALCULATING_RESULTS_FROM,
                        intersectFeatureClass.GetFeatureClassName()),
                    count);

                // PrepareModelArea must run before the loop, because the area analyzer's
                // GetModelArea reads the parent areas it collects. The base version does nothing.
                PrepareModelArea(intersectFeatureClass);
                // The set of sealed parameter ids is reloaded on every call.
                PrepareRunoffParameters();

                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(intersectFeatureClass, queryFilter))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        progressBar.Step();

                        string catchmentName = (string)feature.GetRowValue(m_catchmentNameIndex);
                        double area = GetModelArea(feature);

                        // Pieces with no catchment name or no positive area are ignored. This
                        // includes virtual locations, for which the point analyzer returns 0.
                        if (catchmentName == null || area <= 0)
                        {
                            continue;
                        }

                        string runoffParameter = (string)feature.GetRowValue(m_runoffParameterIndex);

                        if (!allocations.ContainsKey(catchmentName))
                        {
                            allocations[catchmentName] = new CatchmentAllocationInformation();
                        }

                        allocations[catchmentName].TotalAllocatedArea += area;

                        // For example, a catchment overlapped by a 300 sealed piece and a 200
                        // unsealed piece ends with a total of 500 and a sealed area of 300. Sealed
                        // area is only ever added together with total area.
                        if (m_sealedRunoffParameters.Contains(runoffParameter))
                        {
                            allocations[catchmentName].SealedAllocatedArea += area;
                        }
                    }
                }
            }

            /// <summary>
            /// Prepares the model area container...
            /// </summary>
            protected virtual void PrepareModelArea(IFeatureClass intersectionFeatureClass)
            {
            }

            /// <summary>
            /// Gets the model area of a feature.
            /// </summary>
            protected abstract double GetModelArea(IFeature feature);

            /// <summary>
            /// Stores the stormwatertreatment id field.
            /// </summary>
            private readonly string m_stormwaterTreatmentIdField;
            
            /// <summary>
            /// Stores the no runoff field.
            /// </summary>
            private readonly string m_noRunoffField;

            /// <summary>
            /// Stores the model area field.
            /// </summary>
            private readonly string m_modelAreaField;

            /// <summary>
            /// Stores the model area enabled field.
            /// </summary>
            private readonly string m_modelAreaEnabledField;

            /// <summary>
            /// Stores the runoff model parameter field.
            /// </summary>
            private readonly string m_runoffParameterField;

            /// <summary>
            /// Stores the self field.
            /// </summary>
            private readonly string m_nameField;

            /// <summary>
            /// Stores the catchment field.
            /// </summary>
            private readonly string m_catchmentNameField;

            /// <summary>
            /// Stores the structure...
            /// </summary>
            private readonly IFogStructure m_structure;

            /// <summary>
            /// Stores the element name...
            /// </summary>
            protected readonly IFogElement m_runoffSourceElement;

            /// <summary>
            /// Stores the inlet id field.
            /// </summary>
            private readonly string m_inletIdField;

            /// <summary>
            /// Stores the index of the inlet id field.
            /// </summary>
            private int m_inletIdIndex;

            /// <summary>
            /// Stores the index of the stormwater treatment id field.
            /// </summary>
            private int m_stormWaterTreatmentIdIndex;

            /// <summary>
            /// Stores the index of the no runoff field.
            /// </summary>
            private int m_noRunoffIndex;

            /// <summary>
            /// Stores the index of the name field.
            /// </summary>
            protected int m_nameIndex;

            /// <summary>
            /// Stores the index of the catchment name field.
            /// </summary>
            private int m_catchmentNameIndex;

            /// <summary>
            /// Stores the index of the model area field.
            /// </summary>
            protected int m_modelAreaIndex;

            /// <summary>
            /// Stores the index of the model area enabled field.
            /// </summary>
            protected int m_modelAreaEnabledIndex;

            /// <summary>
            /// Stores the index of the runoff model parameter field.
            /// </summary>
            private int m_runoffParameterIndex;

            /// <summary>
            /// The field of the virtual loction element...
            /// </summary>
            private readonly string m_virtualAreaVirtualLocationField;

            /// <summary>
            /// Stores the index of the virtual location field.
            /// </summary>
            protected int m_virtualAreaVirtualLocationIndex;

            /// <summary>
            /// Stores the ids of all sealed areas.
            /// </summary>
            private HashSet<string> m_sealedRunoffParameters;

            /// <summary>
            /// Initalizes the indices of the key columns.
            /// </summary>
            private void InitializeIndices(IFeatureClass intersectFeatureClass)
            {
                // FindField returns -1 for a missing field. Optional fields are set to -1 directly
                // when their name is null, and later code checks for that value.
                m_inletIdIndex = intersectFeatureClass.FindField(m_inletIdField);
                m_stormWaterTreatmentIdIndex = m_stormwaterTreatmentIdField != null
                                                   ? intersectFeatureClass.FindField(m_stormwaterTreatmentIdField)
                                                   : -1;
                m_noRunoffIndex = m_noRunoffField == null
                                      ? -1
                                      : intersectFeatureClass.FindField(m_noRunoffField);
                m_nameIndex = intersectFeatureClass.FindField(m_nameField);
                m_catchmentNameIndex = intersectFeatureClass.FindField(m_catchmentNameField);
                m_modelAreaIndex = m_modelAreaField == null
                                       ? -1
                                       : intersectFeatureClass.FindField(m_modelAreaField);
                m_modelAreaEnabledIndex = m_modelAreaEnabledField == null
                              ? -1
                              : intersectFeatureClass.FindField(m_modelAreaEnabledField);
                m_runoffParameterIndex = m_runoffParameterField == null 
                    ? -1
                    : intersectFeatureClass.FindField(m_runoffParameterField);

                m_virtualAreaVirtualLocationIndex = m_virtualAreaVirtualLocationField == null ? -1 : intersectFeatureClass.FindField(m_virtualAreaVirtualLocationField);

            }

            /// <summary>
            /// Calculates the sealed areas...
            /// </summary>
            private void PrepareRunoffParameters()
            {
                // A new set is built on each call, so changes in the parameter table between calls
                // are picked up.
                m_sealedRunoffParameters = new HashSet<string>();
                IFogElement parameterElement = m_structure["RunoffParameters"];

                const String RunoffTypeField = "Type";
                // Only parameter rows whose Type matches He7AreaType.Sealed, compared as an
                // integer, are collected.
                string queryForSealedArea = FogQueryConstructor.FieldEquals(parameterElement, RunoffTypeField, (int)He7AreaType.Sealed);

                IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, queryForSealedArea);

                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(parameterElement, filter))
                {
                    foreach (IRow row in cursor.Rows)
                    {
                        // The parameter table's ID field supplies the values compared with
                        // ParameterSetId on intersection pieces.
                        string identifier = parameterElement.GetRowValue<string>(row, parameterElement.Fields.IDFieldName);

                        m_sealedRunoffParameters.Add(identifier);
                    }
                }
            }

            /// <summary>
            /// Initializes the catchment information...
            /// </summary>
            protected void AppendConnectionFromFeature(IFeature feature, Dictionary<string, CatchmentInformation> dictionary, double area)
            {
                // Finds the assignment
                string name = (string)feature.GetRowValue(m_nameIndex);

                // Finds the catchment name.
                string catchmentName = (string)feature.GetRowValue(m_catchmentNameIndex);

                // Finds the connections...
                string inletConnection = (string)feature.GetRowValue(m_inletIdIndex);
                // The stormwater treatment id is read only when the intersection class has that
                // field, which in practice means storm catchments.
                string stormwaterTreatmentConnection = null;
                if (m_stormWaterTreatmentIdIndex >= 0)
                {
                    stormwaterTreatmentConnection = feature.GetRowValue(m_stormWaterTreatmentIdIndex) as string;
                }

                bool? noRunoff;
                // With no no-runoff field the flag is false. A null value stays null and is
                // treated as false when the assignment is written.
                if (m_noRunoffIndex < 0)
                {
                    noRunoff = false;
                }
                else
                {
                    object value = feature.GetRowValue(m_noRunoffIndex);
                    noRunoff = value == null ? null : (bool?)Convert.ToBoolean(value);
                }

                // Empty strings are normalised to null, so the transfer step writes null rather
                // than an empty id.
                if (inletConnection == string.Empty)
                {
                    inletConnection = null;
                }

                // The indexer below replaces any existing entry for the same source name. The
                // subclasses decide beforehand whether that replacement is allowed.
                if (stormwaterTreatmentConnection == string.Empty)
                {
                    stormwaterTreatmentConnection = null;
                }

                // Store information
                dictionary[name] = new CatchmentInformation
                    {
                        CatchmentName = catchmentName,
                        Area = area,
                        PipeConnection = inletConnection,
                        StormwaterTreatmentConnection = stormwaterTreatmentConnection,
                        NoRunoff = noRunoff
                    };
            }
        }

        /// <summary>
        /// Intersection analyzer
        /// </summary>
        private class AreaIntersectionClassAnalyzer : IntersectionClassAnalyzer
        {
            /// <summary>
            /// Stores the full areas of the site features by their ids.
            /// </summary>
            private Dictionary<string, double> m_parentAreas;

            /// <summary>
            /// Creates an instance of an AreaIntersectionClassAnalyzer.
            /// </summary>
            public AreaIntersectionClassAnalyzer(IFogElement catchmentElement, IFogElement runoffSourceElement)
                : base(catchmentElement, runoffSourceElement)
            {
            }

            /// <summary>
            /// Appends the feature dictionary...
            /// </summary>
            protected override void AppendFeatureInformation(IFeature feature, Dictionary<string, CatchmentInformation> dictionary)
            {
                // The piece area is measured on the intersection shape, in that class's coordinate
                // units.
                double area = ((IArea)feature.Shape).Area;
                string name = (string)feature.Value[m_nameIndex];
                CatchmentInformation value;

                // The larger piece wins, and ties keep the earlier one. For example, source S with
                // 120 in C1 and 80 in C2 is assigned to C1 whatever the row order.
                if (dictionary.TryGetValue(name, out value))
                {
                    if (value.Area >= area)
                    {
                        return;
                    }
                }

                AppendConnectionFromFeature(feature, dictionary, area);
            }

            /// <summary>
            /// Prepares the model area from the site feature class and creates a dictionary
            /// that connects full site areas with representing elements.
            /// </summary>
            protected override void PrepareModelArea(IFeatureClass intersectionFeatureClass)
            {
                // This collects the full, unsplit area of each source that appears in the
                // intersection. GetModelArea uses it to share a model area out across the pieces.
                m_parentAreas = new Dictionary<string, double>();
                var included = new HashSet<string>();

                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(intersectionFeatureClass, null))
                {
                    foreach (IRow row in cursor.Rows)
                    {
                        string name = (string)row.GetRowValue(m_nameIndex);

                        if (!string.IsNullOrEmpty(name))
                        {
                            included.Add(name);
                        }
                    }
                }

                // When there are no named pieces, the parent-area dictionary stays empty and no
                // query is run against the source layer.
                if (!included.Any())
                {
                    return;
                }

                string siteAreaQuery = FogQueryConstructor.IdFieldInList(
                    m_runoffSourceElement,
                    m_runoffSourceElement.Fields.IDFieldName,
                    included);

                // The field list requested for the source layer includes its ID field, which is
                // used to key the parent areas.
                IQueryFilter fieldsAndQuery = GdbUtils.CreateQueryFilter(
                    FogQueryConstructor.MakeFieldsList(
                        m_runoffSourceElement,
                        true,
                        true,
                        (new[] { m_runoffSourceElement.Fields.IDFieldName })),
                    siteAreaQuery);

                using (FOGCursor cursor = FOGCursor.MakeSearchCursor(
                    m_runoffSourceElement,
                    fieldsAndQuery))
                {
                    foreach (IFeature feature in cursor.Features)
                    {
                        string name = m_runoffSourceElement.GetRowValue<string>(
                            feature,
                            m_runoffSourceElement.Fields.IDFieldName);

                        // The first feature read for each id is kept. Any later duplicates with
                        // the same id do not change the stored area.
                        if (!m_parentAreas.ContainsKey(name))
                        {
                            m_parentAreas[name] = ((IArea)feature.Shape).Area;
                        }
                    }
                }
            }

            /// <summary>
            /// Gets the model area.
            /// </summary>
            protected override double GetModelArea(IFeature feature)
            {
                double totalShapeArea = ((IArea)feature.Shape).Area;

                // Without both model-area fields, the geometric piece area is used as-is.
                if (m_modelAreaEnabledIndex < 0 || m_modelAreaIndex < 0)
                {
                    return totalShapeArea;
                }

                bool useModelArea = FogValuesConverter.ToBoolean(feature.GetRowValue(m_modelAreaEnabledIndex), false);

                if (!useModelArea)
                {
                    return totalShapeArea;
                }

                // A null ModelArea counts as 0. The source's full area is then taken from the
                // dictionary built by PrepareModelArea.
                double modelArea = ((double?) feature.GetRowValue(m_modelAreaIndex)).GetValueOrDefault();
                string name = (string)feature.Value[m_nameIndex];

                double syntheticArea = m_parentAreas[name];
                // A parent area below Double.Epsilon would make the ratio meaningless, so in that
                // case the full model area is returned unscaled.
                if (syntheticArea < Double.Epsilon)
                {
                    return modelArea;
                }

                // The model area is shared out in proportion to the piece. For example, a piece of
                // 40 from a parent of 200 with model area 1000 receives 200.
                return totalShapeArea / syntheticArea * modelArea;
            }
        }

        /// <summary>
        /// Analyzes the intersections with empty source elementes.
        /// </summary>
        private class PointIntersectionClassAnalyzer : IntersectionClassAnalyzer
        {
            /// <summary>
            /// Creates an instance of an PointIntersectionClassAnalyzer.
            /// </summary>
            public PointIntersectionClassAnalyzer(IFogElement catchmentElement, IFogElement runoffSourceElement)
                : base(catchmentElement, runoffSourceElement)
            {
            }

            /// <summary>
            /// Appends the feature dictionary...
            /// </summary>
            protected override void AppendFeatureInformation(IFeature feature, Dictionary<string, CatchmentInformation> dictionary)
            {
                // A point lies in a single catchment, so the first row for a name wins. The stored
                // area is always 0.
                string name = (string)feature.Value[m_nameIndex];
                if (dictionary.ContainsKey(name))
                {
                    // Cause no intersection -> only one catchment to point...
                    return;
                }

                AppendConnectionFromFeature(feature, dictionary, 0);
            }

            /// <summary>
            /// Gets the model area.
            /// </summary>
            protected override double GetModelArea(IFeature feature)
            {
                // Allocation from points depends entirely on the ModelArea attribute, so a class
                // without that field is rejected.
                if (m_modelAreaIndex < 0)
                {
                    throw new InvalidOperationException("Can't append allovated area from point feature class without model area field");
                }

                // Virtual areas flagged with VirtualLocation return 0 and are skipped by
                // AppendCatchmentAllocation, so they add no allocated area.
                if (m_runoffSourceElement.InternalName == "VirtualArea" &&
                    FogValuesConverter.ToBoolean(feature.GetRowValue(m_virtualAreaVirtualLocationIndex), false))
                {
                    // Ignore virtual locations.
                    return 0;
                }

                // A null or unconvertible ModelArea counts as 0. The caller skips such points,
                // because it ignores non-positive areas.
                return FogValuesConverter.ToNullableDouble(feature.Value[m_modelAreaIndex]).GetValueOrDefault();
            }
        }

        /// <summary>
        /// Stores the catchment information
        /// </summary>
        private class CatchmentInformation
        {
            /// <summary>
            /// Stores the sreamflow source id.
            /// </summary>
            public string CatchmentName { get; set; }

            /// <summary>
            /// Stores the allocated area.
            /// </summary>
            public double Area { get; set; }

            /// <summary>
            /// Stores the id of the pipe the catchment is assigned to.
            /// </summary>
            public string PipeConnection { get; set; }

            /// <summary>
            /// Stores the connection to the stormwater treatment.
            /// </summary>
            public string StormwaterTreatmentConnection { get; set; }

            /// <summary>
            /// Stores whether the runoff source area is excludeded from calculation.
            /// </summary>
            public bool? NoRunoff { get; set; }
        }

        /// <summary>
        /// This holds the running area sums for one catchment across all area layers. Because
        /// sealed area is only added alongside the total, SealedAllocatedArea never exceeds
        /// TotalAllocatedArea.
        /// </summary>
        private class CatchmentAllocationInformation
        {
            /// <summary>
            /// Stores the total allocated area.
            /// </summary>
            public double TotalAllocatedArea { get; set; }

            /// <summary>
            /// Stores the sealed allocated area.
            /// </summary>
            public double SealedAllocatedArea { get; set; }
        }
    }
}
