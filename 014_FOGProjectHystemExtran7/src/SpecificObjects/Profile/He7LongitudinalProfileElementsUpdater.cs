using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Profile.Structures;
using FOG.GraphControls;
using FOG.GraphControls.ConstructPrimitive;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile
{
    /// <summary>
    /// Reads GIS features into manhole, pipe and structure objects of the longitudinal profile and
    /// aligns structure pipes and crossing pipes with the levels of their manholes.
    /// </summary>
    internal sealed class He7LongitudinalProfileElementsUpdater : LongitudinalProfileElementsUpdater
    {
        /// <summary>
        /// Length given to structure pipes so that they take the same width in the profile whatever
        /// length is stored on the feature.
        /// </summary>
        private const double DEFAULT_STRUCTURE_LENGTH = 30;

        public override ILongitudinalProfileDataset CreateNewProfileDataset()
        {
            return new He7LongitudinalProfileDataset();
        }


        /// <summary>
        /// Updates the manhole <paramref name="manholeObject"/>
        /// with the information from <paramref name="feature"/>
        /// </summary>
        /// <param name="manholeObject">Manhole to update</param>
        /// <param name="feature">Feature to retrieve manhole data from</param>
        /// <returns>True for an error occured during update, otherwise false</returns>
        public override bool UpdateManholeObject(IManholeObject manholeObject, IFeature feature)
        {
            // These locals keep their defaults if reading fails part way, so the Set call below
            // still runs with partial data and the object is flagged with a load error instead of
            // being left unset.
            bool errorOccurred = false;
            string id = "";
            double x = 0, y = 0;
            double? topLevel = null;
            double? bottomLevel = null;
            bool topStatusExact = false;
            bool bottomStatusExact = false;
            bool hasStructures = false;

            try
            {
                // Get some generic attributes (available for all manhole types)
                id = NodeElement.GetRowValue<string>(feature, "ManholeID")
                     ?? UNKNOWN_ID;
                // A null shape gives the origin rather than failing; a shape that is not a point
                // throws on the cast and lands in the catch.
                x = ((IPoint)feature.Shape)?.X ?? 0.0;
                y = ((IPoint)feature.Shape)?.Y ?? 0.0;

                // Get the very specific attributes (available for all manholes of 
                // new generation which have a special subclass)
                topLevel = NodeElement.GetNullableRowValue<double>(feature, ManholeTopLevelFieldName);
                bottomLevel = NodeElement.GetNullableRowValue<double>(feature, ManholeBottomLevelFieldName);
                // When the status field is missing from the layer the level is taken as exact, but
                // the null checks below still turn that off for a level that is absent.
                if (NodeElement.Fields.FindESRIIndex(ManholeTopStatusFieldName) >= 0)
                {
                    topStatusExact = NodeElement.GetNullableRowValue<bool>(feature, ManholeTopStatusFieldName).
                                         GetValueOrDefault() == true;
                }
                else
                {
                    // The values have no meaning when this field does not exist
                    topStatusExact = true;
                }
                if (NodeElement.Fields.FindESRIIndex(ManholeBottomStatusFieldName) >= 0)
                {
                    bottomStatusExact = NodeElement.GetNullableRowValue<bool>(feature, ManholeBottomStatusFieldName).
                                            GetValueOrDefault() == true;
                }
                else
                {
                    // The values have no meaning when this field does not exist
                    bottomStatusExact = true;
                }

                // These checks must follow the status reads so that a missing level always ends up
                // non-exact, even where the status field says exact or does not exist.
                if (topLevel == null)
                {
                    // Cannot use exact if top level is not defined
                    topStatusExact = false;
                }
                if (bottomLevel == null)
                {
                    // Cannot use exact if bottom level is not defined
                    bottomStatusExact = false;
                }

                // Check if one type of structures are linked
                foreach (string structuresField in new[] {"Outlet", "Storage", "Soakaway"})
                {
                    // Any one of the three flags is enough; a null flag counts as false, and none
                    // set leaves hasStructures false.
                    if (NodeElement.GetNullableRowValue<bool>(feature, structuresField).GetValueOrDefault() == true)
                    {
                        hasStructures = true;
                    }
                }
            }
            catch (Exception)
            {
                // Should not occur but safety first
                errorOccurred = true;
            }

            // Runs even after an exception, so a manhole that failed to load still appears in the
            // profile with whatever was read before the failure.
            manholeObject.Set(feature.OID, id, new Point2D(x, y),
                              topLevel, bottomLevel, topStatusExact, bottomStatusExact, hasStructures);
            manholeObject.AssociatedGeometry = feature.ShapeCopy;
            manholeObject.MarkLoadError(errorOccurred);
            return errorOccurred;
        }

        /// <summary>
        /// Update the object <paramref name="pipeObject"/> with the information
        /// in the feature <paramref name="feature"/>
        /// </summary>
        /// <param name="pipeObject">Object to update</param>
        /// <param name="feature">Feature to get pipe information from</param>
        /// <returns>True for an error occurred, otherwise false</returns>
        public override bool UpdatePipeObject(IPipeObject pipeObject, IFeature feature)
        {
            // As with manholes, these defaults are what gets written to the pipe object when
            // reading fails part way through.
            bool errorOccurred = false;
            string id = "";
            string fromManholeId = "";
            string toManholeId = "";
            double length = 0, holeLength = 0;
            double roughness = 0;
            string pipeType = "";
            double? fromLevel = null;
            double? toLevel = null;
            double fromInStreamAngle = 0, toInStreamAngle = 0;
            double? slope = null;
            bool fromStatusExact = false;
            bool toStatusExact = false;
            PipeLevelLocationType assignmentType = PipeLevelLocationType.Bottom;
            bool isLevelStructure = false;

            try
            {
                // Read first so that the assignment type is set even if a later field read throws.
                assignmentType = this.Structure.Network.PipeLevelType;

                // Get some generic attributes (available for all manhole types)
                id =
                    PipeElement.GetRowValue<string>(feature, "PipeID") ??
                    UNKNOWN_ID;
                fromManholeId =
                    PipeElement.GetRowValue<string>(feature, "FromManholeID");
                toManholeId = PipeElement.GetRowValue<string>(feature, "ToManholeID");
                // A null length becomes 0 here; UpdateManholeAndPipeSystem later swaps a 0 length
                // for the default on pipes that carry structures.
                length = PipeElement.GetNullableRowValue<double>(feature, "Length")
                             .GetValueOrDefault(0);
                pipeType =
                    GdbUtils.GetDomainNameByValue(
                        PipeElement.GetRowValue(feature, "Type"),
                        (PipeElement.Fields["Type"] as IDbSetField)
                            .ESRIDomain);

                // At this moment it is not possible to adress a 2D geometry
                // which should be the best geometry to calculate the length.
                IPolyline polyline;

                // Check if there are structure pipes
                HePipeStructureType? structureType
                    = PipeElement.GetNullableRowValue<HePipeStructureType>(feature, "StructureType");
                // A pipe with no structure type is treated as an ordinary pipe and keeps its
                // length.
                isLevelStructure = structureType.HasValue && (structureType != HePipeStructureType.Pipe);

                // If yes: set the length to a default value
                // to look similiar in the long. profile to other structure pipes
                if (isLevelStructure)
                {
                    // Set the length
                    length = DEFAULT_STRUCTURE_LENGTH;
                }

                // Get the very specific attributes (available for all manholes of 
                // new generation which have a special subclass)
                fromLevel = PipeElement.GetNullableRowValue<double>(feature, "FromLevel");
                toLevel = PipeElement.GetNullableRowValue<double>(feature, "ToLevel");
                if (PipeElement.Fields.FindESRIIndex("FromStatus") >= 0)
                {
                    fromStatusExact = PipeElement.GetNullableRowValue<bool>(feature, "FromStatus").
                                          GetValueOrDefault() == true;
                }
                else
                {
                    // The values have no meaning when this field does not exist
                    fromStatusExact = true;
                }
                if (PipeElement.Fields.FindESRIIndex("ToStatus") >= 0)
                {
                    toStatusExact = PipeElement.GetNullableRowValue<bool>(feature, "ToStatus").
                                        GetValueOrDefault() == true;
                }
                else
                {
                    // The values have no meaning when this field does not exist
                    toStatusExact = true;
                }
                // A null or missing roughness becomes 0 through GetValueOrDefault.
                holeLength = GetPipeHeight(feature);

                roughness = PipeElement.GetNullableRowValue<double>(feature, this.Structure.Network.ModelRoughnessFieldName).GetValueOrDefault();
                if (holeLength == 0)
                    holeLength = 0;

                slope = PipeElement.GetNullableRowValue<double>(feature, "Slope");

                // Must run after the status reads so that a null level is never reported as exact.
                if (fromLevel == null)
                {
                    // No operations are implemented for this case
                    fromStatusExact = false;
                }
                if (toLevel == null)
                {
                    // No operations are implemented for this case
                    toStatusExact = false;
                }

                // The angles are computed on a copy of the shape, not on the feature's own
                // geometry.
                polyline = (IPolyline)GeometryUtils.CreateCopy<IGeometry>(feature.Shape);
                fromInStreamAngle = CalculateFromToAngles(polyline, true);
                toInStreamAngle = CalculateFromToAngles(polyline, false);
            }
            catch (Exception)
            {
                // Should not occur but safety first
                errorOccurred = true;
            }

            // Special case apply to some systems but not to others: we expect 
            // a main pipe as a main collector but we have a lateral feeding
            // this main collector. Then the pipe is irritated as reverse
            // orientation pipe which we have to consider while copying the
            // data according to the feature
            if (pipeObject.IsReverseOrientation == false)
            {
                pipeObject.Set(
                    feature.OID, // id
                    id, // name
                    fromManholeId, toManholeId, // from / to
                    length, holeLength, roughness, // length, height, roughness
                    fromLevel, toLevel, fromStatusExact, toStatusExact, // from / to
                    fromInStreamAngle, toInStreamAngle // from / to
                    );
            }
            else
            {
                // For reverse-oriented pipes every from/to pair, that is manhole IDs, levels,
                // status flags and angles, is swapped together so that each one stays with its own
                // end.
                pipeObject.Set(
                    feature.OID, // id
                    id, // name
                    toManholeId, fromManholeId, // from / to
                    length, holeLength, roughness, // length, height, roughness
                    toLevel, fromLevel, toStatusExact, fromStatusExact, // from / to
                    toInStreamAngle, fromInStreamAngle // from / to
                    );
            }

            // These properties are set on both branches and after a failure; a failed read leaves
            // Type empty and AssignmentType as Bottom.
            pipeObject.Type = pipeType;
            pipeObject.IsStructure = isLevelStructure;
            pipeObject.AssignmentType = assignmentType;
            pipeObject.MarkLoadError(errorOccurred);

            // Slope is copied as read and is not swapped for reverse orientation, unlike the
            // from/to values above.
            pipeObject.Slope = slope;
            pipeObject.AssociatedGeometry = feature.ShapeCopy;

            return errorOccurred;
        }

        /// <summary>
        /// Checks each manhole pipe object for an assigned pipe object and 
        /// updates the manhole information accordingly.
        /// The assumption for this algorithms is that the manhole array should
        /// be one longer than the pipes array.
        /// </summary>
        /// <param name="manholes">ManholeStructure array to update</param>
        /// <param name="pipes">PipeObject array these objects rely on</param>
        public override void UpdateManholeAndPipeSystem(IManholeArray manholes, IPipeArray pipes) 
        {
            // Pipe i runs from manholes[i] to manholes[i + 1], so the manhole array needs at least
            // pipes.Count + 1 entries or the indexer fails on the last pipe.
            for (int i = 0; i < pipes.Count; i++)
            {
                IPipeObject pipeObject = pipes[i];
                
                IManholeObject manholeObject = manholes[i];
                IManholeObject toManhole = manholes[i + 1];
                
                // Pipes without structures keep the levels read from their features.
                if (pipeObject.Structures.Count > 0)
                {
                    // Set the length to default
                    if (pipeObject.Length == 0)
                    {
                        pipeObject.Length = DEFAULT_STRUCTURE_LENGTH;
                    }

                    // Make sure the from / to level positions are set
                    pipeObject.FromLevelMeasured = true;
                    // The levels of a structure pipe are always rebuilt from the lowest bottom
                    // level of each end manhole, lowered by DeltaBottom, and marked as measured.
                    // Example: BottomLevelMin 102.50 and DeltaBottom 0.30 give 102.20.
                    pipeObject.FromLevel = manholeObject.BottomLevelMin - pipeObject.DeltaBottom;
                    pipeObject.ToLevelMeasured = true;
                    pipeObject.ToLevel = toManhole.BottomLevelMin - pipeObject.DeltaBottom;

                    // Called after every change so that the derived level values are committed
                    // together.
                    pipeObject.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Crossing pipe system update
        /// </summary>
        /// <param name="profileDataset"></param>
        public override void UpdateCrossingPipeSystem(ILongitudinalProfileDataset profileDataset)
        {
            if (profileDataset.CrossingPipes.Count == 0)
            {
                // Nothing to do
                return;
            }

            IFogElement pipeElement = PipeElement;

            // Crossing pipe IDs are turned into object names of the pipe group so that their
            // structures can be looked up through the associations.
            IFogGroupObjectNamesList crossingPipeObjectNames =
                CollectCrossingPipeObjectNames(profileDataset);

            Dictionary<IFOGObjectName, IList<IFOGObjectName>> structuresOnCrossingPipes =
                CollectDependentStructures(pipeElement, crossingPipeObjectNames);

            // Update all crossing pipes with structure on them
            SetCrossingStructuresLevelEqualToManhole(profileDataset, structuresOnCrossingPipes);
        }

        /// <summary>
        /// Only crossing pipes with at least one structure are changed; each of their copies that
        /// is bound to a manhole takes that manhole's lowest bottom level.
        /// </summary>
        private static void SetCrossingStructuresLevelEqualToManhole(
            ILongitudinalProfileDataset profileDataset,
                  Dictionary<IFOGObjectName, IList<IFOGObjectName>> structuresOnCrossingPipes)
        {
            foreach (var crossingPipeWithStructures in structuresOnCrossingPipes)
            {
                IFOGObjectName keyName = crossingPipeWithStructures.Key;

                if (crossingPipeWithStructures.Value.Count <= 0)
                {
                    // No structures on this crossing pipe
                    continue;
                }

                // Retrieve the crossing pipe name
                // and update its level
                var allCrossingPipes =
                    profileDataset.CrossingPipes.FindAllById(keyName.ID).
                                   Select(crossingIndexedPipe => crossingIndexedPipe.ConstructObject);
                      
                    foreach (ICrossingPipeObject crossingPipe in allCrossingPipes)
                    {
                        if (crossingPipe.IsBoundToManhole)
                        {
                            IManholeObject boundManhole = profileDataset.Manholes[crossingPipe.BoundIndex];

                            // The crossing bottom level follows the bottom level of the manhole
                            // the crossing pipe is bound to
                            crossingPipe.CrossLevelBottom = boundManhole.BottomLevelMin;
                        }
                    }
            }
        }

        /// <summary>
        /// Collects all object names of all crossing pipes of -profileDataset
        /// </summary>
        /// <param name="profileDataset">Profile dataset to analyse</param>
        /// <returns>Crossing pipe object names</returns>
        private IFogGroupObjectNamesList CollectCrossingPipeObjectNames(
            ILongitudinalProfileDataset profileDataset)
        {
            IFogGroupObjectNamesList crossingPipeObjectNamesList = new FogGroupObjectNamesList();
            foreach (ICrossingPipeObject crossingPipeObject in profileDataset.CrossingPipes)
            {
                // The input objects may travel across different layer object groups
                IFOGObjectName crossingPipeObjectName =
                    PipeElement.FogObjectGroup.CreateObjectName(
                        crossingPipeObject.ID, -1);
                crossingPipeObjectNamesList.Add(crossingPipeObjectName);
            }
            return crossingPipeObjectNamesList;
        }

        /// <summary>
        /// Collects all primary dependent structure object names of -elementStructuresAssociatedTo-
        /// for which alls secondary dependent element are primary dependent upon -namesStructuresAreAssociatedTo-
        /// </summary>
        /// <param name="elementStructuresAssociatedTo">Element associations shall be looked for</param>
        /// <param name="namesStructuresAreAssociatedTo">Object names which should be the transitive associated objects</param>
        /// <returns>Primary structure / secondary structures where primary level is just below
        /// -namesStructuresAreAssociatedTo-
        /// </returns>
        private static Dictionary<IFOGObjectName, IList<IFOGObjectName>>
            CollectDependentStructures(
                IFogElement elementStructuresAssociatedTo,
                IFogGroupObjectNamesList namesStructuresAreAssociatedTo)
        {
            Dictionary<IFOGObjectName, IList<IFOGObjectName>> associatedObjectNames =
                new Dictionary<IFOGObjectName, IList<IFOGObjectName>>();

            // Collect all elements which could be primary dependent upon the given 
            // structure elements (-elementStructuresAssociatedTo)
            foreach (IAssociatedGroupDescription associatedGroupDescription in
                     elementStructuresAssociatedTo.FogObjectGroup.AssociatedGroupDescriptions.Values)
            {
                IFogElement primaryDependentOn = elementStructuresAssociatedTo.Structure[
                    associatedGroupDescription.GroupName];

                // Primary / Secondary dependency - it is sufficient to look in
                // secondary dependent elements only because primary, primary
                // dependencies will be processed because they also have associated index
                // field values which have to be assigned exactly to these groups
                //
                // Exclude connections to the FlowPath (Pipes) or Manhole(s) never use these in the longitudinal profile
                if (associatedGroupDescription.GroupName != "Pipe" && associatedGroupDescription.GroupName != "Manhole" 
                    && associatedGroupDescription.AssociatedType == fogGroupAssociationType.PrimaryDependent &&
                    primaryDependentOn.ClassType == ObjectClassType.EndPointFeatureLayer)
                {
                    IFogGroupObjectNamesList primaryDependentNames;

                    // Sorted by input objects which are -namesStructuresAreAssociatedTo-
                    IDictionary<IFOGObjectName, IFogGroupObjectNamesList> secondaryDependentOnInputNames =
                        elementStructuresAssociatedTo.FogObjectGroup.GetAssociatedNamesByInput(
                            namesStructuresAreAssociatedTo,
                            associatedGroupDescription.GroupName,
                            out primaryDependentNames);

                    // Primary dependent objects which are in level directly underlying
                    // the -namesStructuresAreAssociatedTo- elements
                    if (primaryDependentNames.Count > 0)
                    {
                        foreach (var structuresByInputNames in secondaryDependentOnInputNames)
                        {
                            IFOGObjectName structureName = structuresByInputNames.Key;
                            IList<IFOGObjectName> structureNamesForInput;
                            if (associatedObjectNames.TryGetValue(structureName, out structureNamesForInput)
                                == false)
                            {
                                // The new list is created and stored in one step so that later
                                // groups add to the same list.
                                structureNamesForInput = associatedObjectNames[structureName] =
                                    new List<IFOGObjectName>();
                            }

                            foreach (IFOGObjectName name in
                                structuresByInputNames.Value)
                            {
                                structureNamesForInput.Add(name);
                            }
                        }
                    }
                }
            }
            return associatedObjectNames;
        }


        
        public override void UpdateStructureObject(IStructureObject structureObject, IFeature feature, IFogElement structureElement)
        {
            // The ID comes from the element's face ID field, falling back to the unknown ID when
            // it is null.
            structureObject.ID = structureElement.GetRowValue<string>(feature, structureElement.Fields.FaceIDFieldName) ?? 
                                 UNKNOWN_ID;

            if (structureObject is IHe7WeirStructure)
            {
                IHe7WeirStructure weirStructure = (IHe7WeirStructure)structureObject;
                    UpdateWeirStructureObject(feature, structureElement, weirStructure);
            }
            else if (structureObject is IHe7OrificeStructure)
            {
                IHe7OrificeStructure orificeStructure = (IHe7OrificeStructure)structureObject;
                    // A missing orifice type defaults to rectangular; a missing bottom line
                    // becomes NaN rather than 0, so that it can be told apart from a real level.
                    orificeStructure.OrificeType = structureElement.GetNullableRowValue<OrificeType>(feature, "Type").GetValueOrDefault(OrificeType.Rectangular);
                    orificeStructure.BottomLine = structureElement.GetNullableRowValue<double>(feature, "BottomLine")
                    .GetValueOrDefault(double.NaN);
            }

            // This is a separate if rather than an else, so an object that also implements a weir
            // or orifice interface gets its throttle bottom line too.
            if (structureObject is IThrottleStructure)
            {
                ((IThrottleStructure)structureObject).BottomLine = structureElement.GetNullableRowValue<double>(feature, "BottomLine")
                    .GetValueOrDefault(double.NaN);
            }
        }

        public override IFogNetworkPathStructure CreateStructureEntryCopy(IFogNetworkPathStructure structureEntry)
        {
            // The order of these checks sets which copy type wins when an entry implements more
            // than one interface; anything else becomes a plain NetworkStructure.
            if (structureEntry is IThrottleStructure)
            {
                return new ThrottleStructure((IThrottleStructure) structureEntry);
            }

            if (structureEntry is IHe7WeirStructure)
            {
                return new He7WeirStructure((IHe7WeirStructure)structureEntry);
            }

            if (structureEntry is IHe7OrificeStructure)
            {
                return new He7OrificeStructure((IHe7OrificeStructure)structureEntry);
            }

            return new NetworkStructure(structureEntry as IStructureObject);
        }

        protected override IStructureObject CreateNewStructureElement(IFeature feature, IFogElement structureElement)
        {
            // Matched on the exact internal name; any other element becomes a generic
            // NetworkStructure. The ID stays empty until UpdateStructureObject sets it.
            if(structureElement.InternalName == "Throttle")
            {
                return new ThrottleStructure(feature.OID, string.Empty, structureElement);
            }
            if (structureElement.InternalName == "Weir")
            {
                 return new He7WeirStructure(feature.OID, string.Empty, structureElement);
            }
            if (structureElement.InternalName == "Orifice")
            {
                 return new He7OrificeStructure(feature.OID, string.Empty, structureElement);
            }
            return new NetworkStructure(feature.OID, string.Empty, structureElement);
        }
    

        private void UpdateWeirStructureObject(IFeature feature, IFogElement structureElement, IHe7WeirStructure weirStructure)
        {
            weirStructure.CrestLevel = structureElement.GetNullableRowValue<double>(feature, "CrestLevel")
                                           .GetValueOrDefault(double.NaN);

            double openingHeight = structureElement.GetNullableRowValue<double>(feature, "OpeningHeight")
                                           .GetValueOrDefault(double.NaN);

            // The chamber level is defined only when both values exist. Example: a crest of 101.20
            // and an opening height of 0.80 give a chamber level of 102.00; if either is missing
            // it is NaN.
            if (double.IsNaN(weirStructure.CrestLevel) || double.IsNaN(openingHeight))
            {
                weirStructure.ChamberLevel = double.NaN;
                return;
            }
            weirStructure.ChamberLevel = weirStructure.CrestLevel + openingHeight;
        }
    }
}
