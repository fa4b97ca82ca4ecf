/*
 * Clears references to given inlet ids across nine assignment datasets and the stormwater
 * treatment element. Initialize builds one helper per dataset, keyed by element internal name:
 * eight are runoff source datasets from the catchment model and one is a stormwater treatment
 * assignment dataset. ResetInletIdsForAreas has each helper nullify matching references with locks
 * overridden over the whole feature class, and then nulls InletID directly on matching stormwater
 * treatment rows. Structure and CatchmentModel must be set and Initialize called first, because
 * the helper dictionary is null until then.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal sealed class He7IncompatibleInletIdResetter : IHe7IncompatibleInletIdResetter
    {
        #region Public Properties

        public IFogStructure Structure { get; set; }

        public IHe7CatchmentModel CatchmentModel { get; set; }

        #endregion

        #region IHe7IncompatibleInletIdResetter Implementation

        /// <summary>
        /// The id sequence is enumerated by each helper and again for the stormwater step, so a
        /// lazily built sequence is evaluated several times.
        /// </summary>
        public void ResetInletIdsForAreas(IEnumerable<string> inletIds)
        {
            foreach (AreaInletIdResetHelper idResetter in InletIdResetHelpers)
            {
                idResetter.ResetAreaInletId(inletIds);
            }

            // Runs after the helpers and works on the InletID field of the stormwater treatment
            // rows themselves, without lock or selection handling.
            ClearReferencesInStormwaterTreatments(inletIds);
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Filled by Initialize and keyed by element internal name; ResetInletIdsForAreas reads
        /// only its values.
        /// </summary>
        private Dictionary<string, AreaInletIdResetHelper> m_inletIdResetHelpers;

        private IEnumerable<AreaInletIdResetHelper> InletIdResetHelpers => m_inletIdResetHelpers.Values;

        #endregion

        #region Public Methods

        public void Initialize()
        {
            var helpers = new[]
                          {
                              new AreaInletIdResetHelper
                              {
                                  RunoffSourceDataset = CatchmentModel.CreateRunoffSourceDataset(Structure["Catchment"])
                              },
                              new AreaInletIdResetHelper
                              {
                                  RunoffSourceDataset =
                                      CatchmentModel.CreateRunoffSourceDataset(Structure["SanitaryCatchment"])
                              },
                              new AreaInletIdResetHelper
                              {
                                  RunoffSourceDataset =
                                      CatchmentModel.CreateRunoffSourceDataset(Structure["Building"])
                              },
                              new AreaInletIdResetHelper
                              {
                                  RunoffSourceDataset = CatchmentModel.CreateRunoffSourceDataset(Structure["Road"])
                              },
                              new AreaInletIdResetHelper
                              {
                                  RunoffSourceDataset = CatchmentModel.CreateRunoffSourceDataset(Structure["Water"])
                              },
                              new AreaInletIdResetHelper
                              {
                                  RunoffSourceDataset = CatchmentModel.CreateRunoffSourceDataset(Structure["Green"])
                              },
                              new AreaInletIdResetHelper
                              {
                                  RunoffSourceDataset =
                                      CatchmentModel.CreateRunoffSourceDataset(Structure["VirtualArea"])
                              },
                              new AreaInletIdResetHelper
                              {
                                  RunoffSourceDataset =
                                      CatchmentModel.CreateRunoffSourceDataset(Structure["PointSource"])
                              },
                              new AreaInletIdResetHelper
                              {
                                  RunoffSourceDataset =
                                      new He7StormwaterTreatmentAssignmentDataset(Structure["StormwaterTreatment"])
                              }
                          };

            // ToDictionary throws if two of the nine elements share an internal name.
            m_inletIdResetHelpers = helpers.ToDictionary(resetter => resetter.RunoffSourceDataset.Element.InternalName);
        }

        #endregion

        #region Private Methods

        private void ClearReferencesInStormwaterTreatments(IEnumerable<string> inletIds)
        {
            // Materializing once keeps the emptiness check and the query working on the same ids.
            var inletIdsArray = inletIds as string[] ?? inletIds.ToArray();
            // An empty list returns before any query is built.
            if (!inletIdsArray.Any())
            {
                return;
            }

            IFogElement subcatchments = Structure["StormwaterTreatment"];

            string filterCondition = FogQueryConstructor.IdFieldInList(
                subcatchments, "InletID", inletIdsArray);

            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(
                FogQueryConstructor.MakeFieldsList(subcatchments, true, false, "InletID"),
                filterCondition);

            // The cursor covers the whole feature class, not a layer selection.
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(subcatchments.ESRIFeatureClass, queryFilter))
            {
                foreach (IRow siteRow in cursor.Rows)
                {
                    subcatchments.SetRowValue(siteRow, "InletID", null);
                    cursor.UpdateCurrent();
                }
            }
        }

        #endregion

        /// <summary>
        /// Wraps one assignment dataset, so all datasets are reset through the same call with the
        /// same options.
        /// </summary>
        private class AreaInletIdResetHelper
        {
            #region Public Properties

            public IHe7AssignableDataset RunoffSourceDataset { get; set; }

            #endregion

            #region Public Methods

            public void ResetAreaInletId(IEnumerable<string> inletIdsToReset)
            {
                // An empty id list returns without querying the dataset.
                if (!inletIdsToReset.Any())
                {
                    return;
                }

                // OverrideLocked set to true clears locked rows as well, and OnlySelectedAreas set
                // to false searches the whole feature class instead of a selection.
                var options = new He7NullifyConnectionPointReferenceOptions
                              {
                                  OnlySelectedAreas = false, OverrideLocked = true
                              };

                RunoffSourceDataset.NullifyConnectionPointReferences(
                    inletIdsToReset, new Common.ProgressBars.DummyProgressBar(), options);
            }

            #endregion
        }
    }
}
