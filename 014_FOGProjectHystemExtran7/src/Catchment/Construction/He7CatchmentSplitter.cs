/*
 * Splits the runoff source areas that a drawn polycurve crosses and writes the resulting pieces
 * back to their feature classes. SplitCatchments runs a fixed sequence over the split contexts
 * that the base class gathers. It deletes the originals, adds boundary points between neighbouring
 * pieces, and records which existing features of compatible types the line crosses. Then it
 * inserts the pieces with their connections. Area types count as compatible when they share a
 * group in Structure.RunoffAreaTypes. The scope step must come before insertion, because boundary
 * points are added to existing areas only for types it marked as involved.
 */
namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Interfaces;
    using FOG.Project.Catchment;
    using FOG.Project.Catchment.Construction;
    using FOG.Project.Catchment.Split;
    using FOG.Project.ExportImport.Core;
    using FOG.Project.HystemExtran7.Catchment.Assign;
    using FOG.Project.HystemExtran7.Catchment.Split;
    using FOG.Project.Objects.Row;
    using FOG.Common;

    public class He7CatchmentSplitter : FogCatchmentSplitter
    {
        /// <summary>
        /// Catchment area types get the catchment description factory and every other type gets the
        /// site area one; the split task constructor receives this choice.
        /// </summary>
        public He7CatchmentSplitter(IFogRunoffSourceAreaType areaType)
        {
            IFogRunoffAreaDescriptionFactory descriptionFactory = areaType.IsCatchment ? (IFogRunoffAreaDescriptionFactory)new He7CatchmentDescriptionFactory() : new He7SiteAreaDescriptionFactory();

            AreaDescriptionFactory = descriptionFactory;
        }

        public IGeneralProjectSettings ProjectSettings { get; set; }

        /// <summary>
        /// Must be assigned before SplitCatchments runs, since both boundary point steps call it.
        /// </summary>
        public He7CatchmentShapeDensifier CatchmentShapeDensifier { get; set; }

        public override Dictionary<string, string[]> SplitCatchments(IPolycurve splittingGeometry)
        {
            Dictionary<string, string[]> catchmentsNewToParentDictionary;
            // A NotApplicableDataException passes through unchanged. Every other failure in these
            // steps is wrapped in a FogCatchmentException with the CANT_SPLIT_CATCHMENT message,
            // so callers see one exception type for split errors.
            try
            {
                AllCatchmentsSplitContexts totalSplitContext = CollectSplitTaskContext(splittingGeometry);

                DeleteSplittedCatchments(totalSplitContext);
                UpdateNewAreaGeometryWithBoundaryPoints(totalSplitContext);
                EstimateBoundaryPointsUpdateScope(totalSplitContext);

                CreateSplitResultantCatchments(totalSplitContext);

                catchmentsNewToParentDictionary = CollectCreatedIdsByClass(totalSplitContext);
            }
            catch (NotApplicableDataException)
            {
                throw;
            }
            catch (Exception exc)
            {
                string errMsg = Common.Properties.Resources.CANT_SPLIT_CATCHMENT;
                throw new FogCatchmentException(errMsg, exc);
            }
            return catchmentsNewToParentDictionary;
        }

        /// <summary>
        /// Gives the HE split task constructor the same Structure and description factory that this
        /// splitter uses.
        /// </summary>
        protected override FogAreaSplitTaskConstructor CreateSplitTaskConstructor()
        {
            return new HeAreaSplitTaskConstructor
            {
                Structure = this.Structure,
                AreaDescriptionFactory = this.AreaDescriptionFactory
            };
        }

        /// <summary>
        /// For every new piece, finds where its boundary meets other new pieces of the same or a
        /// compatible type, and hands those points to the densifier with the other piece's shape.
        /// Types without a split context are skipped, and a piece is never compared with itself.
        /// </summary>
        private void UpdateNewAreaGeometryWithBoundaryPoints(AllCatchmentsSplitContexts totalSplitContext)
        {
            foreach (IFogRunoffSourceAreaType type in totalSplitContext.AreaTypesAffected)
            {
                SplitCatchmentContext splitContext = totalSplitContext.GetContext(type);

                foreach (string newCatchmentId in splitContext.NewCatchmentIds)
                {
                    IGeometry newShapeCopy = splitContext.GetNewAreaGeometry(newCatchmentId);
                    foreach (IFogRunoffSourceAreaType compatibleType in GetCompatibleAreaTypes(type))
                    {
                        SplitCatchmentContext compatibleTypeSplitContext = totalSplitContext.GetContext(compatibleType);
                        if (compatibleTypeSplitContext == null)
                        {
                            // nothing was split in indicated context
                            continue;
                        }

                        // Each compatible type gets a fresh copy, so the context's own geometry is
                        // never reprojected; the copy is projected into that type's feature class
                        // so both shapes share a spatial reference for the tests below.
                        newShapeCopy = GeometryUtils.CreateCopy(newShapeCopy);
                        GeometryUtils.Project(newShapeCopy, compatibleType.Element.ESRIFeatureClass);
                        IRelationalOperator newShapeEnvelope = (IRelationalOperator)newShapeCopy.Envelope;
                        foreach (string oldCatchmentId in compatibleTypeSplitContext.NewCatchmentIds)
                        {
                            // Only the same id within the same area type is the piece itself; an
                            // equal id in another compatible type is still compared.
                            if (oldCatchmentId == newCatchmentId && compatibleTypeSplitContext.AreaType == splitContext.AreaType)
                            {
                                continue;
                            }
                            IGeometry oldShape = compatibleTypeSplitContext.GetNewAreaGeometry(oldCatchmentId);

                            // Empty shapes, and shapes whose envelope is disjoint from this
                            // piece's envelope, are skipped before the costlier boundary point
                            // search.
                            if (oldShape.IsEmpty || newShapeEnvelope.Disjoint(oldShape.Envelope))
                            {
                                continue;
                            }

                            IGeometry boundaryPoints = CatchmentShapeDensifier.LocateBoundaryPoints(oldShape, newShapeCopy);
                            // No located points means nothing is handed to the densifier for this
                            // pair.
                            if (boundaryPoints.IsEmpty)
                            {
                                continue;
                            }

                            IPolycurve newAreaShapeCopy = oldShape as IPolycurve;
                            CatchmentShapeDensifier.TryExtraBoundaryPointsToArea(newAreaShapeCopy, boundaryPoints as IPointCollection);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects, for each type compatible with an affected type, the OIDs of existing features
        /// that intersect the splitting line once it is projected into that type's feature class. A
        /// type is marked before its search, so a type reached from several affected types is
        /// searched only once.
        /// </summary>
        private void EstimateBoundaryPointsUpdateScope(AllCatchmentsSplitContexts totalSplitContext)
        {
            PotentiallyInvolvedSplitCatchmentOids potentiallyInvolvedCatchments = totalSplitContext.PotentiallyInvolvedCatchmentOids;
            foreach (IFogRunoffSourceAreaType type in totalSplitContext.AreaTypesAffected)
            {
                foreach (IFogRunoffSourceAreaType compatibleType in GetCompatibleAreaTypes(type))
                {
                    if (potentiallyInvolvedCatchments.IsAreaTypeInvolved(compatibleType))
                    {
                        continue;
                    }
                    potentiallyInvolvedCatchments.MarkAreaTypeAsInvolved(compatibleType);


                    IFogElement element = compatibleType.Element;
                    // Copying before projecting keeps SplittingGeometry in its own spatial
                    // reference for the remaining types.
                    IPolycurve polycurve = GeometryUtils.CreateCopy(totalSplitContext.SplittingGeometry);
                    GeometryUtils.Project(polycurve, element.ESRIFeatureClass);

                    ISpatialFilter spatialFilter = GdbUtils.CreateSpatialFilter(string.Empty, string.Empty, polycurve,
                        element.Fields.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);

                    using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureClass, spatialFilter, true))
                    {
                        foreach (IFeature feature in cursor.Features)
                        {
                            potentiallyInvolvedCatchments.AddPotentiallyInvolvedOid(compatibleType, feature.OID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts one row per piece through He7AreaCreator and records each new OID in the
        /// context; right after each insert it adds boundary points to existing neighbouring areas.
        /// Connections are gathered per new area and written in a single WriteAssignments call
        /// after all inserts; pieces without connections get no assignment. Any failure, including
        /// a CatchmentCreator or Structure.Catchment of another class, becomes a
        /// FogCatchmentException with CANT_CREATE_CATCHMENT.
        /// </summary>
        private void CreateSplitResultCatchments(
            SplitCatchmentContext splitContext,
            IDictionary<IFogAreaConstructionParameters, IGeometry> parametersGeometryDictionary,
            AllCatchmentsSplitContexts allSplitContexts)
        {
            try
            {
                IFogRunoffSourceAreaType type = splitContext.AreaType;

                Dictionary<IHe7ConstructedAreaRunoffSource, IFogRunoffAreaAssignment> assignments = new Dictionary<IHe7ConstructedAreaRunoffSource, IFogRunoffAreaAssignment>();
                foreach (KeyValuePair<IFogAreaConstructionParameters, IGeometry> parametersGeometryPair in parametersGeometryDictionary)
                {
                    IHe7ConstructedAreaRunoffSource newArea = ((He7AreaCreator)CatchmentCreator).InsertNewCatchmentRow(type, parametersGeometryPair.Value, parametersGeometryPair.Key);
                    splitContext.NewCatchmentOids.Add(newArea.Oid);

                    AddExtraBoundaryPointsToExistingCatchmentsAfterSplit(type, parametersGeometryPair.Value, allSplitContexts);

                    if (parametersGeometryPair.Key.Connections != null)
                    {
                        assignments.Add(newArea, parametersGeometryPair.Key.Connections);
                    }
                }
                ((He7CatchmentEngine)Structure.Catchment).WriteAssignments(assignments);
            }
            catch (Exception exc)
            {
                string errorMessage = Common.Properties.Resources.CANT_CREATE_CATCHMENT;
                throw new FogCatchmentException(errorMessage, exc);
            }
        }

        /// <summary>
        /// Returns every member of each group in Structure.RunoffAreaTypes that contains the given
        /// type. The type itself is therefore included, members shared by several such groups
        /// appear once per group, and a type in no group yields nothing.
        /// </summary>
        private IEnumerable<IFogRunoffSourceAreaType> GetCompatibleAreaTypes(IFogRunoffSourceAreaType currentlySelectedAreaType)
        {
            return Structure.RunoffAreaTypes
                            .Where((IGrouping<string, IFogRunoffSourceAreaType> currentGroup) =>
                                currentGroup.Contains(currentlySelectedAreaType))
                            .SelectMany(currentGroup => currentGroup, (currentGroup, areaType) => areaType);
        }

        /// <summary>
        /// Pieces are inserted type by type, and each type's element is refreshed after its
        /// inserts.
        /// </summary>
        private void CreateSplitResultantCatchments(AllCatchmentsSplitContexts totalSplitContext)
        {
            foreach (IFogRunoffSourceAreaType type in totalSplitContext.AreaTypesAffected)
            {
                SplitCatchmentContext splitContext = totalSplitContext.GetContext(type);

                AddNewAreasToDataset(splitContext, totalSplitContext);
                type.Element.Refresh();
            }
        }

        /// <summary>
        /// Builds construction parameters for each new piece and passes them, keyed to the piece's
        /// geometry, to CreateSplitResultCatchments. A piece for which the context holds no
        /// construction parameters is left out, so it is not inserted. An id that has no area
        /// description is treated as an error.
        /// </summary>
        private void AddNewAreasToDataset(
            SplitCatchmentContext splitCatchmentContext,
            AllCatchmentsSplitContexts totalSplitContext)
        {
            IFogRunoffSourceAreaType type = splitCatchmentContext.AreaType;
            Dictionary<IFogAreaConstructionParameters, IGeometry> parametersGeometryDictionary = new Dictionary<IFogAreaConstructionParameters, IGeometry>();
            He7ModelAreaAdapter modelAreaAdapter = new He7ModelAreaAdapter(type);
            foreach (string areaNewId in splitCatchmentContext.GetAllNewAreaIds())
            {
                SplitAreaDescription newAreaDescription = splitCatchmentContext.TryGetNewArea(areaNewId);

                if (newAreaDescription == null)
                {
                    throw new Exception("Area does not exist even though it's id is among valid ones");
                }

                IGeometry geometry = splitCatchmentContext.GetNewAreaGeometry(areaNewId);
                IFogAreaConstructionParameters parameters = splitCatchmentContext.TryGetConstructionParametersForNewArea(areaNewId);
                if (parameters != null)
                {
                    // Cloning keeps the per-piece changes below out of the parameters object that
                    // the context holds.
                    parameters = (IFogAreaConstructionParameters)parameters.Clone();

                    if (parameters.Connections != null)
                    {
                        // Connections are rewritten to refer to the piece's new id.
                        parameters.Connections = parameters.Connections.ChangeAreaId(areaNewId);
                    }

                    // A missing buffer is created for the new id, so the ID field and ModelArea
                    // can then be written by index.
                    if (parameters.CustomValues == null)
                    {
                        parameters.CustomValues = new FogPartialRowBuffer(new StringUniqueRowId
                        {
                            Id = areaNewId
                        });
                    }
                    
                    parameters.CustomValues[type.Element.Fields.IDField.ESRIIndex] = areaNewId;
                    if (modelAreaAdapter.GeometricAreasWithModelArea.Contains(type.Element.InternalName))
                    {
                        // The ModelArea ratio is taken from the original row, found through the id
                        // that the piece was split from.
                        string originalCachmentId = splitCatchmentContext.GetOriginalAreaIdBySplitAreaId(areaNewId);
                        RunoffAreaDescriptionDecorator areaFromCache = splitCatchmentContext.TryGetAreaToSplit(originalCachmentId);
                        
                        modelAreaAdapter.AdaptParameters(parameters, areaFromCache.Row, geometry);
                    }
                    // No dialog is shown for split pieces, and the parent row links each piece to
                    // the area it came from.
                    parameters.ShowDialog = false;
                    parameters.ParentRow = newAreaDescription.ParentArea.Row;

                    parametersGeometryDictionary.Add(parameters, geometry);
                }
            }

            CreateSplitResultCatchments(splitCatchmentContext, parametersGeometryDictionary, totalSplitContext);
        }

        /// <summary>
        /// Acts on each compatible type that the scope step marked and found features for. A
        /// Touches filter on the new piece is limited to those OIDs, and the densifier adds
        /// boundary points to the matching existing areas. The Any check keeps the clause from
        /// becoming an empty IN list.
        /// </summary>
        private void AddExtraBoundaryPointsToExistingCatchmentsAfterSplit(
            IFogRunoffSourceAreaType areaType,
            IGeometry geometry,
            AllCatchmentsSplitContexts totalSplitContext)
        {
            foreach (IFogRunoffSourceAreaType compatibleAreaType in GetCompatibleAreaTypes(areaType))
            {
                if (totalSplitContext.PotentiallyInvolvedCatchmentOids.IsAreaTypeInvolved(compatibleAreaType) &&
                    totalSplitContext.PotentiallyInvolvedCatchmentOids.GetPotentiallyInvolvedCatchments(compatibleAreaType).Any())
                {
                    ISpatialFilter spatialFilter = GdbUtils.CreateSpatialFilter(
                        string.Empty,
                        string.Empty,
                        geometry,
                        compatibleAreaType.Element.Fields.ShapeFieldName,
                        esriSpatialRelEnum.esriSpatialRelTouches);

                    IEnumerable<int> potentiallyInvolvedCatchmentOids = totalSplitContext.PotentiallyInvolvedCatchmentOids.GetPotentiallyInvolvedCatchments(compatibleAreaType);

                    // OIDs are formatted with the invariant culture. For OIDs 3 and 17 and an OID
                    // field F, the clause reads "(F IN (3,17))".
                    string idOidsArray = string.Join(",", potentiallyInvolvedCatchmentOids
                        .Select(i => i.ToString(System.Globalization.CultureInfo.InvariantCulture))
                        .ToArray());

                    spatialFilter.WhereClause = string.Format("({0} IN ({1}))", compatibleAreaType.Element.Fields.OIDFieldName, idOidsArray);

                    CatchmentShapeDensifier.AddExtraBoundaryPointsToAreasOfType(
                        geometry, 
                        compatibleAreaType,
                        spatialFilter);

                    // The filter is a COM object and is released once the densifier has used it.
                    CommonUtils.ReleaseComObject(spatialFilter);
                }
            }
        }

        /// <summary>
        /// Scales a numeric parameter in place by a percentage: a value of 40 with percentage 25
        /// becomes 40 * 25 / 100 = 10. A missing key changes nothing, and any exception from
        /// conversion or assignment is swallowed.
        /// </summary>
        protected static void RecalculateAndSetParameter(ISimpleParametersDictionary parameters, string paramName, double percentage)
        {
            try
            {
                object currentValue;
                if (parameters.TryGetValue(paramName, out currentValue))
                {
                    parameters[paramName] = Convert.ToDouble(currentValue) * percentage / 100;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
