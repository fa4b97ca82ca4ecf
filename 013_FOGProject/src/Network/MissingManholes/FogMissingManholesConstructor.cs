/*
 * Turns the missing-manhole analysis into edits in the geodatabase. CreateMissingManholes runs a
 * MissingManholesAnalyzer over CurrentProject. Inside one workspace edit operation, it inserts a
 * manhole feature for each suggested manhole that is not already existing, then rewrites the
 * manhole references of each damaged pipe. CurrentProject, Parameters and ManholeConstructor must
 * be set before the call; ProgressBar is optional. Any exception aborts the edit operation and is
 * rethrown to the caller.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Extension.Network;
using FOG.Project.Network.Construction;

namespace FOG.Project.Network.MissingManholes
{
    class FogMissingManholesConstructor
    {
        private IFogStructure Structure
        {
            get
            {
                return CurrentProject.Structure;
            }
        }

        public IFogProject CurrentProject { get; set; }
        public IFogProgressBar ProgressBar { get; set; }

        public FogManholeConstructor ManholeConstructor { get; set; }

        public CreateMissingManholeParameters Parameters { get; set; }

        /// <summary>
        /// Create all missing manholes and attach the pipes accordingly
        /// </summary>
        public MissingManholesNetworkRepairing CreateMissingManholes()
        {
            // A missing progress bar is replaced by a DummyProgressBar, so the Step calls in both
            // helpers need no null checks.
            if (ProgressBar == null)
                ProgressBar = new DummyProgressBar();

            // The check is needed here because the analyzer returns null for an empty pipe
            // element, and the NeedToRepair access below would then fail.
            if (Structure["Pipe"].IsEmpty)
                throw new NotApplicableDataException(Resources.NO_PIPE_IN_NETWORK);

            MissingManholesAnalyzer analyzer = new MissingManholesAnalyzer
            {
                CurrentProject = CurrentProject,
                Parameters = Parameters
            };

            MissingManholesNetworkRepairing requiredRepairing = analyzer.AnalyzeRepairing();

            // NeedToRepair looks only at the manhole list, so a run that finds no manholes to add
            // stops here before any editing starts.
            if (!requiredRepairing.NeedToRepair)
                throw new NotApplicableDataException(Resources.NO_MISSING_MANHOLES_FOUND);

            // There is one step per manhole in the list, existing ones included, plus one per
            // damaged pipe, matching the Step calls in both helpers; for example, 3 manholes and 5
            // pipes give 8 steps.
            ProgressBar.Initialize(Resources.CREATE_MISSING_MANHOLES, requiredRepairing.MissingManholes.Count + requiredRepairing.PipesMissingManholesByOid.Count);

            FogWorkspaceEditingOperation workspaceEditing = FogWorkspaceEditingOperation.Create(Structure.Workspace);
                
            try
            {
                workspaceEditing.StartEditing();

                // Manhole rows are inserted before the pipe references are rewritten, so the IDs
                // written into the pipes belong to rows created in the same edit operation.
                CreateNewManholeRows(requiredRepairing);
                UpdatePipeReferencesToNewManholes(requiredRepairing);

                workspaceEditing.StopEditing(Resources.CREATE_MISSING_MANHOLES);
            }
            catch (System.Exception)
            {
                // The edit operation is aborted on any failure, including failures raised from the
                // progress bar or the cursors, and the original exception is rethrown unchanged.
                workspaceEditing.AbortEditing();
                throw;
            }

            return requiredRepairing;
        }

        private void CreateNewManholeRows(MissingManholesNetworkRepairing requiredRepairing)
        {
            IFogElement manholeElement = Structure["Manhole"];

            var oidSet = new System.Collections.Generic.HashSet<int>();
            using (FOGCursor cursor = FOGCursor.MakeInsertCursor(manholeElement.ESRIFeatureClass, true))
            {
                foreach (MissingManhole manhole in requiredRepairing.MissingManholes)
                {
                    // Manholes flagged through RegisterAsExisting already have a row, so they only
                    // advance the progress bar.
                    if (manhole.IsExisting)
                    {
                        ProgressBar.Step();
                        continue;
                    }
                    var newManholeSource = new FogNewManholeSource

                    {
                        ManholeToCreate = new NewManholeToCreate(manhole.Location)
                    };
                    // manhole.ID was set earlier by the analyzer's naming pass, either from a
                    // pipe's reference or from a freshly generated unique ID.
                    IFeatureBuffer bufferToCreate = ManholeConstructor.CreateDefaultManholeBufferFast(newManholeSource, manhole.ID);
                    // SuggestedBottomLevel may be null when no pipe end at that joint carried a
                    // level.
                    manholeElement.SetRowValue(bufferToCreate, "BottomLevel", manhole.SuggestedBottomLevel);

                    int oid = cursor.InsertFeature(bufferToCreate);
                    manholeElement.FogObjectGroup.DisposeObject(oid);
                    oidSet.Add(oid);
                    ProgressBar.Step();
                }

            }
        }
        private void UpdatePipeReferencesToNewManholes(MissingManholesNetworkRepairing requiredRepairing)
        {
            IFogElement pipeElement = Structure["Pipe"];


            // The filter limits the cursor to the pipes keyed in PipesMissingManholesByOid and to
            // the three ID fields.
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(pipeElement, true, false, "FromManholeID", "ToManholeID", "PipeID"),
                                                                FogQueryConstructor.OidInList(pipeElement, requiredRepairing.PipesMissingManholesByOid.Keys));

            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(pipeElement.ESRIFeatureClass, queryFilter))
            {
                foreach (IFeature row in cursor.Features)
                {
                    // Because the filter is built from the dictionary keys, each returned row's
                    // OID is a key, so this indexer lookup finds its entry.
                    PipeWithMissingManholes pipeWithMissingManholes = requiredRepairing.PipesMissingManholesByOid[row.OID];

                    // An end that was not repaired stays null and keeps its current ID; a repaired
                    // end takes the ID of either an existing manhole or a newly inserted one.
                    if (pipeWithMissingManholes.MissingFromManhole != null) 
                        pipeElement.SetRowValue(row, "FromManholeID", pipeWithMissingManholes.MissingFromManhole.ID);
                    if (pipeWithMissingManholes.MissingToManhole != null)
                        pipeElement.SetRowValue(row, "ToManholeID", pipeWithMissingManholes.MissingToManhole.ID);

                    // Writes the modified row back through the update cursor before moving to the
                    // next one.
                    cursor.UpdateCurrent();
                    ProgressBar.Step();
                }
            }
        }
    }
}
