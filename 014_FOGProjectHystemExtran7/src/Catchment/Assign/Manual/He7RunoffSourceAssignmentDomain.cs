/*
 * Loads existing runoff-source-to-inlet assignments from the database for this project. The domain
 * only swaps in He7DatabaseAssignmentsReader. Each of its three load methods gets a runoff-source
 * dataset through the catchment model, reads rows, and turns every row into zero, one or two
 * FogRunoffSourceAssignment objects through ReadAssignmentsFromSingleRow. Every result comes back
 * marked assigned and Unchanged, with its lock flag taken from the row.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual
{
    internal class He7RunoffSourceAssignmentDomain : FogRunoffSourceAssignmentDomain
    {
        public He7RunoffSourceAssignmentDomain(IFogStructure structure) : base(structure)
        {
        }

        protected override DatabaseAssignmentsReader CreateConnectionReader(IFogStructure structure)
        {
            return new He7DatabaseAssignmentsReader(structure);
        }

        private class He7DatabaseAssignmentsReader : DatabaseAssignmentsReader
        {
            public He7DatabaseAssignmentsReader(IFogStructure structure) : base(structure)
            {
            }

            /// <summary>
            /// Gathers the assignments that point to any of the given inlets across every
            /// assignable element. The query narrows the rows, and the Where keeps only assignments
            /// whose own InletId is in the set. For example, a row linked to inlet A as sanitary
            /// and B as storm yields two assignments; if only A was asked for, the B one is
            /// dropped.
            /// </summary>
            public override IEnumerable<IFogRunoffSourceAssignment> LoadInletAssignments(IEnumerable<string> inletIds)
            {
                // inletIds is enumerated here and again by each query builder, so it must be a
                // sequence that can be read more than once. Duplicate ids collapse in the set.
                HashSet<string> inletIdsHash = new HashSet<string>(inletIds);
                List<IFogRunoffSourceAssignment> result = new List<IFogRunoffSourceAssignment>();
                foreach (IFogElement element in Structure.GetAssignableElements())
                {
                    // The cast expects the catchment model to return an IHe7AssignableDataset for
                    // every assignable element; any other dataset makes it throw
                    // InvalidCastException.
                    IHe7AssignableDataset catchDs = (IHe7AssignableDataset) (Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(element));
                    IQueryFilter filter = catchDs.CreateAllConnectedToConnectionPointsQuery(inletIds);
                        result.AddRange(ReadAssignmentsByQuery(catchDs, filter).
                            Where(assignment => inletIdsHash.Contains(assignment.InletId)));

                }
                return result;
            }


            public override IEnumerable<IFogRunoffSourceAssignment> LoadRunoffSourceAssignments(string elementName,
                                                                                                IEnumerable<string>
                                                                                                    runoffSourceIds)
            {
                // Only rows of this one element whose id field value appears in runoffSourceIds
                // are read, and they are converted row by row like the inlet query.
                IFogElement element = Structure[elementName];
                IHe7AssignableDataset runoffAssignableDataset =
                    (IHe7AssignableDataset) (Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(element));
                IQueryFilter runoffSourceFilter = GdbUtils.CreateQueryFilter(string.Empty, 
                    FogQueryConstructor.IdFieldInList(element, element.Fields.IDFieldName, runoffSourceIds));

                return ReadAssignmentsByQuery(runoffAssignableDataset, runoffSourceFilter);
            }

            private static IEnumerable<IFogRunoffSourceAssignment> ReadAssignmentsByQuery(IHe7AssignableDataset runoffSourceDataset, IQueryFilter runoffSourceFilter)
            {
                var resultList = new List<IFogRunoffSourceAssignment>();
                // The list is filled completely before the using block disposes the cursor, so
                // callers never enumerate rows from a closed cursor.
                using (FOGCursor readCursor = FOGCursor.MakeSearchCursor(runoffSourceDataset.Element.ESRITable, runoffSourceFilter, true))
                {
                    foreach (IRow row in readCursor.Rows)
                    {
                        ReadAssignmentsFromSingleRow(runoffSourceDataset, row, resultList);
                    }
                    return resultList;
                }
            }



            private static void ReadAssignmentsFromSingleRow(IHe7AssignableDataset runoffSourceDataset,
                                                             IRow runoffRow,
                                                             List<IFogRunoffSourceAssignment> assignments)
            {
                // The row is cast to IFeatureBuffer for both dataset kinds, so it must be a
                // feature row.
                IFogElement element = runoffSourceDataset.Element;
                string runoffId = element.GetRowValue<string>(runoffRow, element.Fields.IDFieldName);
                // A multiple-assignment dataset holds a sanitary inlet and a storm inlet on one
                // row. Each non-empty inlet becomes its own assignment with its own lock flag.
                // When both ids are equal, only the sanitary one is added: a row with S1/S1 gives
                // one assignment, and a row with S1/R2 gives two.
                if (runoffSourceDataset is IHe7MultipleAssignableDataset)
                {
                    var multipleAssignment = ((IHe7MultipleAssignableDataset)runoffSourceDataset).ReadAssignment((IFeatureBuffer)runoffRow);
                    if (!string.IsNullOrEmpty(multipleAssignment.SanitaryInletId))
                    {
                        assignments.Add(new FogRunoffSourceAssignment(multipleAssignment.SanitaryInletId, element.InternalName, runoffId) { IsLocked = multipleAssignment.IsSanitaryLocked, IsAssigned = true, Status = FogRowStatuses.Unchanged });
                    }

                    if (!string.IsNullOrEmpty(multipleAssignment.StormInletId) && multipleAssignment.SanitaryInletId != multipleAssignment.StormInletId)
                    {
                        assignments.Add(new FogRunoffSourceAssignment(multipleAssignment.StormInletId, element.InternalName, runoffId) { IsLocked = multipleAssignment.IsStormLocked, IsAssigned = true, Status = FogRowStatuses.Unchanged });
                    }
                }
                else if (runoffSourceDataset is IHe7SingleAssignableDataset)
                {
                    IFogSingleConnectionRunoffAreaAssignment singleAssignment = ((IHe7SingleAssignableDataset)runoffSourceDataset).ReadAssignment((IFeatureBuffer)runoffRow);
                    if (!string.IsNullOrEmpty(singleAssignment.InletId))
                    {
                        assignments.Add(new FogRunoffSourceAssignment(singleAssignment.InletId, element.InternalName, runoffId) { IsLocked = singleAssignment.Locked, IsAssigned = true, Status = FogRowStatuses.Unchanged });
                    }
                }
            }

            /// <summary>
            /// Converts one row that has already been fetched, without running a query. The result
            /// holds zero to two assignments.
            /// </summary>
            public override IEnumerable<IFogRunoffSourceAssignment> LoadRunoffSourceAssignments(string elementName,
                                                                                                IRow runoffSourceRow)
            {
                List<IFogRunoffSourceAssignment> result = new List<IFogRunoffSourceAssignment>();
                IFogElement element = Structure[elementName];
                var rowReader = Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(element);
                ReadAssignmentsFromSingleRow((IHe7AssignableDataset)rowReader, runoffSourceRow, result);
                return result;
            }
        }
    }
}
