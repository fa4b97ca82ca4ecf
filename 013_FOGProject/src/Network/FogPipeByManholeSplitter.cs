/*
 * Splits one pipe in two at the position of a chosen manhole and updates levels, identifiers and
 * lengths on both parts, the manhole and its linked pipes. Perform sets the four object fields
 * first; the helpers and the virtual hooks read them, so the helpers are only meaningful inside or
 * after a Perform call. The manhole's position gives a ratio along the pipe polyline, and that
 * ratio drives the pipe-level and manhole-level interpolation. The original row keeps the first
 * sub-curve, and a new row cloned from it takes the second. Each object fetched from an object
 * group is stored and then disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.Network
{
    /// <summary>
    /// Class responsible for splitting a pipe given some manhole and to do the necessary changes on the original pipe and in the manholes.
    /// </summary>
    public class FogPipeByManholeSplitter
    {
        /// <summary>
        /// From and to manholes of the pipe being split, ordered to match its FromManholeID and
        /// ToManholeID values; set by InitializeAssociateManholesObject.
        /// </summary>
        private IFogObject m_fromManhole;
        private IFogObject m_toManhole;
        /// <summary>
        /// Pipe being split; InsertSecondSplittedPipe clones its values after Perform has already
        /// rewritten them.
        /// </summary>
        private IFogObject m_pipeToSplitObject;
        /// <summary>
        /// Protected so derived classes can read the splitting manhole in
        /// UpdateSplittingManholeLinkedPipeLevels and in the hooks.
        /// </summary>
        protected IFogObject m_splittingManholeObject;

        /// <summary>
        /// Constructor
        /// </summary>
        public FogPipeByManholeSplitter(IFogProject project)
        {
            if (project == null)
            {
                throw new ArgumentNullException(nameof(project));
            }

            Network = project.Structure.Network;
            Project = project;

            // Both elements are looked up by name once and reused for every Perform call.
            ManholeElement = this.Project.Structure["Manhole"];
            PipeElement = this.Project.Structure["Pipe"];
        }

        /// <summary>
        /// Gets the network model used in the splitting and interpolating process.
        /// </summary>
        protected IFogNetwork Network { get; }

        /// <summary>
        /// Gets the project instance.
        /// </summary>
        protected IFogProject Project { get; }

        /// <summary>
        /// Gets the 'Pipe' element of the current project.
        /// </summary>
        protected IFogElement PipeElement { get; }

        /// <summary>
        /// Gets the 'Manhole' element of the current project.
        /// </summary>
        protected IFogElement ManholeElement { get; }

        /// <summary>
        /// Splits a pipe given some manhole and updates the data.
        /// </summary>
        /// <param name="splitPipeOid">Pipe Object Id to be splitted.</param>
        /// <param name="splittingManholeOid">Manhole Object Id to split the pipe.</param>
        public void Perform(int splitPipeOid, int splittingManholeOid)
        {
            // Zero and positive OIDs pass; a negative one is rejected before anything is fetched.
            if (splitPipeOid < 0)
            {
                throw new ArgumentException("Invalid object Id", nameof(splitPipeOid));
            }

            if (splittingManholeOid < 0)
            {
                throw new ArgumentException("Invalid object Id", nameof(splittingManholeOid));
            }

            // Fetch data from pipe
            m_pipeToSplitObject = PipeElement.FogObjectGroup.GetObject(splitPipeOid);
            // Must run before the manhole fields are read at the direction test and the level
            // interpolation; a pipe without both manholes raises NotApplicableDataException.
            InitializeAssociateManholesObject(m_pipeToSplitObject);
            m_splittingManholeObject = ManholeElement.FogObjectGroup.GetObject(splittingManholeOid);
            // Projected into the pipe's spatial reference so the distance along the curve is
            // measured in the same space as the polyline.
            var splittingPointProj = (IPoint)GeometryUtils.CopyAndProject(m_splittingManholeObject.Geometry, PipeElement.ESRISpatialReference);
            // A fraction of the polyline length, counted from the polyline's digitized start;
            // GetSubcurve below reads it as a ratio.
            var splittingRatio = CalculateSplittingRatio(splitPipeOid, splittingPointProj);

            // Captured before the row's manhole IDs are overwritten, because the new part needs
            // the end that gets replaced.
            string originalFromMhId = (string)m_pipeToSplitObject.GetValue("FromManholeID");
            string originalToMhId = (string)m_pipeToSplitObject.GetValue("ToManholeID");

            var originalPolyline = (IPolyline)m_pipeToSplitObject.Geometry;

            // True when the digitized direction runs from the From manhole to the To manhole; it
            // decides which manhole each sub-curve touches.
            bool isPipeFrom2To = GeometryUtils.IsPolylineDirectionFromTo(originalPolyline, (IPoint)m_fromManhole.Geometry, (IPoint)m_toManhole.Geometry);

            // curveA always runs from the digitized start to the split point, and curveB from the
            // split point to the end, whatever the flow direction.
            originalPolyline.GetSubcurve(0d, splittingRatio, true, out var curveA);
            originalPolyline.GetSubcurve(splittingRatio, 1d, true, out var curveB);
            // The ratio is measured from the From manhole. On a 100-long polyline split 30 from
            // its start, it is 0.3 when the polyline runs from→to; when reversed, the From manhole
            // sits at the end, so curveB (70) gives 0.7.
            var manholeInterpolationRatio = (isPipeFrom2To ? curveA.Length : curveB.Length) / originalPolyline.Length;

            // Interpolate the splitting manhole level.
            var fromPipeTopLevel = GetPipeLevel(m_pipeToSplitObject, true);
            var toPipeTopLevel = GetPipeLevel(m_pipeToSplitObject, false);

            // Linear interpolation between the pipe's end levels: From 10, To 8 and ratio 0.3 give
            // 9.4. If either level is null, nullable arithmetic makes the result null.
            var levelOfPipeAtSplittingPoint = fromPipeTopLevel + ((toPipeTopLevel - fromPipeTopLevel) * manholeInterpolationRatio);

            var pipeLevelType = Network.PipeLevelType;
            var linkedPipesToSplittingManhole = m_splittingManholeObject.GetAssociatedObjects("Pipe");
            // Diameter of the pipe being split, used for its cross-section at the split point.
            var splittingManholeDiameter = (double?)m_pipeToSplitObject.GetValue("Diameter");

            // Turns the split-point level into the top and bottom of the split pipe's
            // cross-section, according to how the network defines a pipe level.
            CalculateTopAndBottomOfPipe(
                levelOfPipeAtSplittingPoint,
                splittingManholeDiameter,
                pipeLevelType,
                out var sourceManholeTopLevel,
                out var sourceManholeBottomLevel);

            // The manhole bottom starts at the split pipe's bottom and may be lowered further by
            // the widest linked pipe.
            var manholeBottomLevel = sourceManholeBottomLevel;
            double? splittingManholeTopLevel;

            var fromManholeLevel = GetManholeLevel(m_fromManhole, true);
            var toManholeLevel = GetManholeLevel(m_toManhole, true);

            // Manhole tops are interpolated with the same ratio, then raised to the pipe top if
            // needed: tops 12 and 10 at 0.3 give 11.4, and a pipe top of 11.6 makes it 11.6.
            if (fromManholeLevel.HasValue && toManholeLevel.HasValue)
            {
                var manholesLevelDelta = toManholeLevel - fromManholeLevel;
                var splittingPipeLevelInterpolatedByManholes = fromManholeLevel.Value + (manholesLevelDelta.Value * manholeInterpolationRatio);

                // Now we need to update the interpolated top level of the splittingManhole.
                splittingManholeTopLevel = Math.Max(splittingPipeLevelInterpolatedByManholes, sourceManholeTopLevel ?? double.MinValue);
            }
            else
            {
                // If the manholes top levels are not set we cannot do an interpolation.
                splittingManholeTopLevel = null;
            }

            // Levels of the widest pipe linked to the splitting manhole.
            double? splittingManholeBottomLevel = null;
            // Stays null unless the splitting manhole already has linked pipes.
            double? targetManholeTopLevel = null;

            // Max over nullable diameters skips nulls and yields null when no linked pipe has a
            // diameter.
            if (linkedPipesToSplittingManhole != null && linkedPipesToSplittingManhole.Count > 0)
            {
                var splittingPipeDiameter = linkedPipesToSplittingManhole.Max(pipeObject => (double?)pipeObject.GetValue("Diameter"));

                // The widest pipe's top is written into splittingManholeBottomLevel and its bottom
                // into targetManholeTopLevel.
                CalculateTopAndBottomOfPipe(
                    levelOfPipeAtSplittingPoint,
                    splittingPipeDiameter,
                    pipeLevelType,
                    out splittingManholeBottomLevel,
                    out targetManholeTopLevel);

                // Min and Max cannot take nulls here, so a null becomes double.MinValue or
                // double.MaxValue to drop out of the comparison. A value still at a sentinel
                // afterwards means both inputs were null, and it is reset to null below.
                splittingManholeBottomLevel = Math.Max(splittingManholeBottomLevel ?? double.MinValue, sourceManholeTopLevel ?? double.MinValue);
                targetManholeTopLevel = Math.Min(targetManholeTopLevel ?? double.MaxValue, sourceManholeBottomLevel ?? double.MaxValue);
                splittingManholeTopLevel = Math.Max(splittingManholeTopLevel ?? double.MinValue, splittingManholeBottomLevel ?? double.MinValue);
                manholeBottomLevel = Math.Min(manholeBottomLevel ?? double.MaxValue, targetManholeTopLevel ?? double.MaxValue);

                // Remove unneeded levels
                if (manholeBottomLevel == double.MaxValue)
                {
                    manholeBottomLevel = null;
                }

                if (splittingManholeBottomLevel == double.MinValue)
                {
                    splittingManholeBottomLevel = null;
                }

                if (splittingManholeTopLevel == double.MinValue)
                {
                    splittingManholeTopLevel = null;
                }
            }
            
            // SetManholeLevels also nulls any leftover sentinel, including when the linked-pipe
            // block was skipped.
            SetManholeLevels(m_splittingManholeObject, splittingManholeTopLevel, manholeBottomLevel);
            // The hook receives the clamped splittingManholeBottomLevel as its minTopLevel
            // argument.
            OnManholeInterpolationCompleted(m_fromManhole, m_toManhole, m_splittingManholeObject, manholeInterpolationRatio, splittingManholeBottomLevel);

            // Update splitting manhole object
            ManholeElement.FogObjectGroup.StoreObject(m_splittingManholeObject);

            // Linked pipes get the split level on their end at this manhole and are then released.
            // An empty list still reaches the update, which does nothing.
            if (linkedPipesToSplittingManhole != null)
            {
                UpdateSplittingManholeLinkedPipeLevels(levelOfPipeAtSplittingPoint, linkedPipesToSplittingManhole);

                for (var index = 0; index < linkedPipesToSplittingManhole.Count; index++)
                {
                    // Release linked pipe objects.
                    PipeElement.FogObjectGroup.DisposeObject(linkedPipesToSplittingManhole[index].OID);
                }
            }

            // The original row always keeps curveA; curveB goes to the inserted row.
            m_pipeToSplitObject.Geometry = curveA;

            // A null PipeID becomes empty, so the parts are named "_A" and "_B".
            string original_pipeId = (string)m_pipeToSplitObject.GetValue("PipeID") ?? string.Empty;
            string pipeId_partA = original_pipeId + "_A";
            string pipeId_partB = original_pipeId + "_B";

            // Enforcing unique connections.
            var nsStrategy = PipeElement.Structure.NamingPolitics.CreateSingleItemNamingStrategy(PipeElement);
            // The naming strategy may change the suffixed IDs so they do not clash with existing
            // pipe IDs.
            pipeId_partA = nsStrategy.GetNextUniqueId(pipeId_partA);
            pipeId_partB = nsStrategy.GetNextUniqueId(pipeId_partB);

            // Saves the level of the end that curveA loses (ToLevel when from→to, otherwise
            // FromLevel), so the new part can carry it.
            var currToLevel = GetPipeLevel(m_pipeToSplitObject, !isPipeFrom2To);

            // The cut end of the original row now sits at the splitting manhole, so it takes the
            // interpolated level.
            SetPipeLevel(m_pipeToSplitObject, levelOfPipeAtSplittingPoint, !isPipeFrom2To);

            bool originalDefaultPropValueMerge;

            // From→to: the original row becomes From manhole→splitting manhole, named _A, and the
            // new row takes the old To status. Reversed: curveA touches the To manhole, so the
            // original becomes splitting manhole→To manhole, named _B, and the new row takes the
            // old From status.
            if (isPipeFrom2To)
            {
                originalDefaultPropValueMerge = FogValuesConverter.ToBoolean(m_pipeToSplitObject.GetValue("ToStatus"), false);
                m_pipeToSplitObject.SetValueNoValidation("ToManholeID", m_splittingManholeObject.ID);
                m_pipeToSplitObject.SetValueNoValidation("PipeID", pipeId_partA);
            }
            else
            {
                originalDefaultPropValueMerge = FogValuesConverter.ToBoolean(m_pipeToSplitObject.GetValue("FromStatus"), false);
                m_pipeToSplitObject.SetValueNoValidation("FromManholeID", m_splittingManholeObject.ID);
                m_pipeToSplitObject.SetValueNoValidation("PipeID", pipeId_partB);
            }

            // Length is recomputed after the geometry change, before the row is stored.
            UpdatePipeLength(m_pipeToSplitObject);
            PipeElement.FogObjectGroup.StoreObject(m_pipeToSplitObject);
            // Stored before the second part is inserted; InsertSecondSplittedPipe copies this
            // object's updated values into the new row.
            PipeElement.FogObjectGroup.DisposeObject(m_pipeToSplitObject.OID);

            // Create second part.
            IFogObject newPipeObject;

            if (isPipeFrom2To)
            {
                // The new row runs from the splitting manhole to the original To manhole along
                // curveB.
                newPipeObject = InsertSecondSplittedPipe(m_splittingManholeObject.ID, originalToMhId, (IPolyline)curveB, pipeId_partB);
                // The new part starts at the splitting manhole, so its FromLevel gets the split
                // level; its copied ToLevel is then replaced by the saved level.
                SetPipeLevel(newPipeObject, levelOfPipeAtSplittingPoint, isPipeFrom2To);
                // A missing level stays missing.
                newPipeObject.SetValueNoValidation("ToLevel", currToLevel);
                newPipeObject.SetValueNoValidation("ToStatus", originalDefaultPropValueMerge);
            }
            else
            {
                // Reversed case: the new row runs from the original From manhole to the splitting
                // manhole, and its ToLevel gets the split level.
                newPipeObject = InsertSecondSplittedPipe(originalFromMhId, m_splittingManholeObject.ID, (IPolyline)curveB, pipeId_partA);
                SetPipeLevel(newPipeObject, levelOfPipeAtSplittingPoint, isPipeFrom2To);
                newPipeObject.SetValueNoValidation("FromLevel", currToLevel);
                newPipeObject.SetValueNoValidation("FromStatus", originalDefaultPropValueMerge);
            }

            // The inserted row's copied Length is that of the shortened original, so it is
            // recomputed from curveB.
            UpdatePipeLength(newPipeObject);
            PipeElement.FogObjectGroup.StoreObject(newPipeObject);
            PipeElement.FogObjectGroup.DisposeObject(newPipeObject.OID);

            // Passes the original ID and both final part IDs, after any uniqueness changes.
            OnPipeSplitIsCompleted(original_pipeId, pipeId_partA, pipeId_partB);

            // Dispose of used objects.
            ManholeElement.FogObjectGroup.DisposeObject(m_splittingManholeObject.OID);
            // Releases the manholes fetched by InitializeAssociateManholesObject.
            ManholeElement.FogObjectGroup.DisposeObject(m_fromManhole.OID);
            ManholeElement.FogObjectGroup.DisposeObject(m_toManhole.OID);
        }

        /// <summary>
        /// For each linked pipe, writes the level to FromLevel when the pipe's FromManholeID is the
        /// splitting manhole, otherwise to ToLevel, and stores the pipe.
        /// </summary>
        protected virtual void UpdateSplittingManholeLinkedPipeLevels(double? splitPipeLevelAtIntersection, IList<IFogObject> linkedPipeObjects)
        {
            var splittingMhObject = m_splittingManholeObject;
            foreach (var pipeObject in linkedPipeObjects)
            {
                // Determine flag.
                bool isFromMh = splittingMhObject.ID == pipeObject.GetValue<string>("FromManholeID");

                // Update pipe level.
                SetPipeLevel(pipeObject, splitPipeLevelAtIntersection, isFromMh);
                PipeElement.FogObjectGroup.StoreObject(pipeObject);
            }
        }

        /// <summary>
        /// Fields are cleared first, so a failure leaves no manholes from an earlier call. If the
        /// two associated manholes match neither ordering, both stay null.
        /// </summary>
        protected void InitializeAssociateManholesObject(IFogObject pipeObject)
        {
            m_fromManhole = null;
            m_toManhole = null;

            // Any exception here, such as fewer than two associated manholes, is rethrown as
            // NotApplicableDataException.
            try
            {
                // Determine from and to manhole.
                var linkedManholes = pipeObject.GetAssociatedObjects("Manhole");

                // Are they sorted?
                if (linkedManholes[0].ID == (string)pipeObject.GetValue("FromManholeID") &&
                    linkedManholes[1].ID == (string)pipeObject.GetValue("ToManholeID"))
                {
                    m_fromManhole = linkedManholes[0];
                    m_toManhole = linkedManholes[1];
                }
                else if (linkedManholes[0].ID == (string)pipeObject.GetValue("ToManholeID") &&
                         linkedManholes[1].ID == (string)pipeObject.GetValue("FromManholeID"))
                {
                    // Associated objects came back in To/From order, so they are swapped.
                    m_fromManhole = linkedManholes[1];
                    m_toManhole = linkedManholes[0];
                }
            }
            catch (Exception)
            {
                throw new NotApplicableDataException(Resources.SPLITTING_PIPE_WITHOUT_MANHOLES);
            }
        }

        /// <summary>
        /// Calculates the splitting ratio considering a point, fetching the splitting pipe and calculating from the closest point in the polyline to the point.
        /// </summary>
        /// <param name="splitPipeOid">The poline object identifier.</param>
        /// <param name="splittingPoint">The point on the arcmap.</param>
        /// <returns>The ratio of 'polyline' splitting indepedent of it's real length.</returns>
        protected double CalculateSplittingRatio(int splitPipeOid, IPoint splittingPoint)
        {
            // Reads the pipe's geometry straight from the feature class, filtered on the OID
            // field.
            var pipeFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(PipeElement, true, true),
                string.Format("{0}={1}", PipeElement.Fields.OIDFieldName, splitPipeOid));

            using (var fc = FOGCursor.MakeSearchCursor(PipeElement.ESRIFeatureClass, pipeFilter, true))
            {
                var pointProj = GeometryUtils
                    .CopyAndProject(splittingPoint, PipeElement.ESRISpatialReference);

                // Returns on the first row; an OID filter matches at most one.
                foreach (var feature in fc.Features)
                {
                    return GeometryUtils.GetDistanceAlongCurve(
                        feature.ShapeCopy as IPolyline,
                        pointProj,
                        true);
                }
            }

            // Reached only when no row has the given OID.
            throw new Exception("Invalid pipe OID");
        }

        /// <summary>
        /// A double.MinValue from the converter is treated as no level and returned as null.
        /// </summary>
        protected double? GetPipeLevel(IFogObject pipeObject, bool fromLevel)
        {
            double? cValue = FogValuesConverter
                .ToDouble(fromLevel ? pipeObject.GetValue("FromLevel") : pipeObject.GetValue("ToLevel"));

            if (double.MinValue == cValue)
            {
                cValue = null;
            }

            return cValue;
        }

        /// <summary>
        /// Sentinels left by Perform's Min/Max clamping become null before the values are written.
        /// </summary>
        protected void SetManholeLevels(IFogObject manholeObject, double? topLevel, double? bottomLevel)
        {
            if (double.MinValue == topLevel || double.MaxValue == topLevel)
            {
                topLevel = null;
            }

            if (double.MinValue == bottomLevel || double.MaxValue == bottomLevel)
            {
                bottomLevel = null;
            }

            // Update object
            manholeObject.SetValueNoValidation(Network.ModelBottomLevelFieldName, bottomLevel);
            manholeObject.SetValueNoValidation(Network.ModelTopLevelFieldName, topLevel);
        }

        /// <summary>
        /// Writes a null level as well, clearing the field.
        /// </summary>
        protected void SetPipeLevel(IFogObject pipeObject, double? level, bool treatAsFromLevel)
        {
            if (treatAsFromLevel)
            {
                // A null level stays missing.
                pipeObject.SetValueNoValidation("FromLevel", level);
            }
            else
            {
                pipeObject.SetValueNoValidation("ToLevel", level);
            }
        }

        /// <summary>
        /// The top or bottom field names come from the network model; a double.MinValue result is
        /// treated as no level.
        /// </summary>
        protected double? GetManholeLevel(IFogObject manholeObject, bool topLevel)
        {
            double? cValue = FogValuesConverter
                .ToDouble(topLevel
                    ? manholeObject.GetValue(Network.ModelTopLevelFieldName)
                    : manholeObject.GetValue(Network.ModelBottomLevelFieldName));

            if (double.MinValue == cValue)
            {
                cValue = null;
            }

            return cValue;
        }

        /// <summary>
        /// Level 5, diameter 0.4: Center gives bottom 4.8 and top 5.2, Top gives bottom 4.6, and
        /// Bottom gives top 5.4. Without a diameter only the matching edge is set, so Center yields
        /// both null. A null level always yields both null.
        /// </summary>
        protected void CalculateTopAndBottomOfPipe(double? pipeLevel, double? pipeDiameter, PipeLevelLocationType pipeAssignmentType, out double? top, out double? bottom)
        {
            bottom = top = (double?)null;

            if (pipeLevel.HasValue)
            {
                if (pipeAssignmentType == PipeLevelLocationType.Bottom)
                {
                    bottom = pipeLevel;
                }
                else if (pipeAssignmentType == PipeLevelLocationType.Top)
                {
                    top = pipeLevel;
                }

                if (pipeDiameter.HasValue)
                {
                    switch (pipeAssignmentType)
                    {
                        case PipeLevelLocationType.Top:
                            bottom = top - pipeDiameter;

                            break;

                        case PipeLevelLocationType.Center:
                            bottom = pipeLevel - (pipeDiameter / 2d);
                            top = pipeLevel + (pipeDiameter / 2d);

                            break;

                        case PipeLevelLocationType.Bottom:
                            top = bottom + pipeDiameter;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the length of a pipe object.
        /// </summary>
        /// <param name="pipeObject">The pipe object.</param>
        protected virtual void UpdatePipeLength(IFogObject pipeObject)
        {
            // Length is measured in the project's calculation spatial reference, not the pipe's
            // own one.
            var projection = Project.Structure.CalculationSpatialReference;
            var pipePolyline = (IPolyline)GeometryUtils.CopyAndProject(pipeObject.Geometry, projection);
            double lengthMeters = pipePolyline.Length;

            pipeObject.SetValue("Length", lengthMeters);
        }

        /// <summary>
        /// Inserts a row cloned from the pipe being split, overrides its manhole IDs, and returns a
        /// freshly fetched object for the new OID.
        /// </summary>
        private IFogObject InsertSecondSplittedPipe(string fromManholeId, string toManholeId, IPolyline pipePolyline, string newPipeId)
        {
            var sourcePipeObject = m_pipeToSplitObject;

            using (var insertCursor = FOGCursor.MakeInsertCursor(PipeElement.ESRIFeatureClass, false))
            {
                var buffer = ConstructBufferToInsert(pipePolyline, newPipeId, sourcePipeObject);

                // Update ids and polyline.
                PipeElement.SetRowValue(buffer, "FromManholeID", fromManholeId);
                PipeElement.SetRowValue(buffer, "ToManholeID", toManholeId);
                var newPipeOid = insertCursor.InsertFeature(buffer);
                return PipeElement.FogObjectGroup.GetObject(newPipeOid);
            }
        }

        /// <summary>
        /// Constructs the buffer of the second path.
        /// </summary>
        /// <param name="pipePolyline">The pipe polyline.</param>
        /// <param name="newPipeId">The new pipe id.</param>
        /// <param name="pipeObjectToClone">The pipe object to clone.</param>
        /// <returns>IFeatureBuffer.</returns>
        protected virtual IFeatureBuffer ConstructBufferToInsert(
            IPolyline pipePolyline,
            string newPipeId,
            IFogObject pipeObjectToClone)
        {
            // Clones every value, replaces the shape with the projected polyline, and sets PipeID,
            // falling back to a new unique ID when none is given.
            var featureClass = PipeElement.ESRIFeatureClass;
            var buffer = GdbUtils.CreateFeatureBuffer(featureClass);
            pipeObjectToClone.CopyValuesToBuffer(buffer);
            buffer.Shape = GeometryUtils.Project(pipePolyline, featureClass);
            this.PipeElement.SetRowValue(buffer, "PipeID", newPipeId ?? PipeElement.GetNewUniqueId());

            return buffer;
        }

        /// <summary>
        /// Invoked when the pipe splitting is completed.
        /// </summary>
        /// <param name="originalPipeId">Original pipe identifier.</param>
        /// <param name="firstPartId">First part identifier.</param>
        /// <param name="secondPartId">Second part identifier.</param>
        protected virtual void OnPipeSplitIsCompleted(string originalPipeId, string firstPartId, string secondPartId)
        {
            // Do nothing by default.
        }

        /// <summary>
        /// Invoked when the manhole level interpolation is completed.
        /// </summary>
        /// <param name="fromManholeObject">From manhole object.</param>
        /// <param name="toManholeObject">To manhole object.</param>
        /// <param name="splittingManholeObject">Splitting manhole object.</param>
        /// <param name="ratio">Applied interpolation ratio.</param>
        /// <param name="minTopLevel">Computed min level that the manhole will have.</param>
        protected virtual void OnManholeInterpolationCompleted(IFogObject fromManholeObject, IFogObject toManholeObject, IFogObject splittingManholeObject, double ratio, double? minTopLevel)
        {
            // Do nothing.
            return;
        }
    }
}
