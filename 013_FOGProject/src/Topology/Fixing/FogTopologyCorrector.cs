namespace FOG.Project.Topology.Fixing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using FOG.Common;
    using FOG.Common.ArcGisSystem;
    using FOG.Common.ProgressBars;
    using FOG.Common.Utilities;
    using FOG.Interfaces;
    using FOG.Project.Catchment.Split;

    /// <summary>
    /// Reprezentuje třídu pro opravu topologických chyb pro danou topologii.
    /// </summary>
    public class FogTopologyCorrector
    {
        /// <summary>
        /// Vytvoří instanci opravovatele topologických chyb.
        /// </summary>
        /// <param name="topology">Topologie, ve které se chyby nacházejí.</param>
        /// <param name="structure">Struktura, ke které se topologie vztahuje.</param>
        public FogTopologyCorrector(FogTopology topology, IFogStructure structure)
        {
            Topology = topology;
            Structure = structure;
        }

        /// <summary>
        /// Pokrokový ukazatel.
        /// </summary>
        public IFogProgressBar ProgressDialog { get; set; }

        /// <summary>
        /// Topologie, na houtorou je FogTopologyCorrector vázán.
        /// </summary>
        protected FogTopology Topology { get; private set; }

        /// <summary>
        /// Database structure.
        /// </summary>
        protected IFogStructure Structure { get; private set; }

        /// <summary>
        /// Opraví topologické chyby.
        /// </summary>
        /// <param name="errorsToFix">pole topologických chyb <see cref="IFogTopologyError"/>, které chceme, aby byly opraveny. Všechny prvky pole by měly pocházet ze stejné topologické instance.</param>
        /// <param name="splitMultipartFeaturesAmongInvolvedAreas">Pokud je true, pak jsou multipartové prvky, které se nacházejí v některé z <see cref="IFogTopologyClass"/> přítomné v daných chybách, rozloženy mezi (tyto) prvky <see cref="IFogTopologyClass"/>. V opačném případě zůstanou multipartové v <see cref="IFogTopologyClass"/>.</param>
        /// <returns>Pole hran, které se opravily. V tomto seznamu se nemusí nacházet všechny zadané chyby k opravě - hrany, které zůstaly neopraveny, tak uděláno není. Pokud je <paramref name="errorsToFix"/> prázdný, pak do této kolekce nepřidáme nic. V případě chyby dojde k smazání obsahu a vyhození výjimky.</returns>
        public IList<IFogTopologyError> Correct(IList<IFogTopologyError> errorsToFix, bool splitMultipartFeaturesAmongInvolvedAreas)
        {
            // With no dialog assigned, a placeholder progress bar stands in so the later calls
            // never meet null; the placeholder stays on the property for later runs.
            if (ProgressDialog == null)
            {
                ProgressDialog = new DummyProgressBar();
            }

            // The run is split into two equal shares, one for correction and one for splitting
            // multiparts, even when splitting is skipped.
            ProgressDialog.PrepareSimpleTaskSharing(2);

            IList<IFogTopologyError> correctedErrors;
            using (var bar = ProgressDialog.CreateShareCoverer())
            {
                // Correction comes first, and only errors it reports as corrected feed the
                // multipart split below.
                correctedErrors = CorrectKeepingMultipartGeometries(errorsToFix, bar);
            }

            if (!splitMultipartFeaturesAmongInvolvedAreas)
            {
                return correctedErrors;
            }

            using (var bar = ProgressDialog.CreateShareCoverer())
            {
                // Hash sets per topology class drop an OID that several errors share, so each
                // feature is checked and split at most once.
                var involvedFeatures = new FogGroupedHashsets<IFogTopologyFeatureClass, int>();
                foreach (var error in correctedErrors)
                {
                    foreach (var groupOfOid in error.OidsGroupedByTopologyClass)
                    {
                        involvedFeatures.AddItems(groupOfOid.Key, groupOfOid);
                    }
                }

                ExplodeMultipartGeometriesInvolved(involvedFeatures, bar);
            }

            return correctedErrors;
        }

        private IList<IFogTopologyError> CorrectKeepingMultipartGeometries(
            IList<IFogTopologyError> errorsToFix,
            IFogProgressBar progressBar)
        {
            // Capacity is the full input count, an upper bound, since exceptions and failed
            // corrections are left out.
            var result = new List<IFogTopologyError>(errorsToFix.Count);
            progressBar.Initialize(
                FOG.Common.Properties.Resources.TOPOLOGY_ERROR_FIXING + Environment.NewLine + FOG.Common.Properties.Resources.MESSAGE_PREPARING,
                errorsToFix.Count(error => !error.IsException));
            try
            {
                // Errors marked as exceptions are never corrected; the rest are grouped by rule
                // type so each type gets its own corrector.
                var groupedByAllowedCorrections = errorsToFix
                    .Where(error => !error.IsException)
                    .GroupBy(error => error.Rule.Type)
                    .Select(ruleTypeGroup => ruleTypeGroup);
                foreach (var errorGroup in groupedByAllowedCorrections)
                {
                    IEnumerable<IFogTopologyError> errors;
                    if (errorGroup.Key == FogTopologyRuleType.AreaNoOverlap)
                    {
                        // Overlap errors touching fewer topology classes are handled
                        // first; for equal counts OrderBy keeps the input order.
                        errors = errorGroup.OrderBy(error => error.OidsGroupedByTopologyClass.Count);
                    }
                    else
                    {
                        errors = errorGroup;
                    }

                    // A new corrector is made for each rule-type group from the strategy active at
                    // that moment, so state is not shared between groups.
                    var currentlyUsedCorrector = Topology.ActiveErrorCorrectionStrategy.CreateErrorCorrector();
                    currentlyUsedCorrector.ProgressDialog = progressBar;
                    currentlyUsedCorrector.Structure = Structure;

                    foreach (var error in errors)
                    {
                        // The message goes to the outer dialog while steps go to the share bar
                        // passed in.
                        ProgressDialog.Message = string.Format(
                            FOG.Common.Properties.Resources.MESSAGE_ELEMENT_WITH_NAME_PROCESSING_TEMPLATE,
                            error.Rule.Name);
                        if (CorrectSingleError(error, currentlyUsedCorrector))
                        {
                            result.Add(error);
                        }

                        progressBar.Step();
                    }
                }
            }
            catch (Exception)
            {
                // On failure the partial list is emptied before the exception is rethrown, so a
                // caller never sees a half-filled result.
                result.Clear();
                throw;
            }

            return result;
        }

        private bool CorrectSingleError(IFogTopologyError error, IFogTopologyErrorCorrector topologyErrorCorrector)
        {
            if (error == null)
            {
                // The preceding LINQ already read properties of each error, so a null element
                // would usually fail there before reaching this check.
                throw new ArgumentNullException("error");
            }

            if (topologyErrorCorrector == null)
            {
                throw new ArgumentNullException(nameof(topologyErrorCorrector));
            }

            return topologyErrorCorrector.FixTopologyError(error);
        }

        /// <summary>
        /// Rozloží multiparty na účastnících topologie. Dojde k nahrazení původních multipartů simplepartovými geometriemi.
        /// </summary>
        /// <param name="featuresToCheck">Slovník prvků ke zkoumání, kde klíčem je atribut <see cref="IFogTopologyFeatureClass"/>, která vlastní daný prvek. OID každého prvku je vnitřně uloženo jako <see cref="int"/>.</param>
        /// <param name="progressBar">Ukazatel postupu.</param>
        private void ExplodeMultipartGeometriesInvolved(
            FogGroupedHashsets<IFogTopologyFeatureClass, int> featuresToCheck,
            IFogProgressBar progressBar)
        {
            // The step total is the number of distinct OIDs across all classes, including classes
            // skipped below as not editable, so the bar may not reach its end.
            progressBar.Initialize(
                FOG.Common.Properties.Resources.TOPOLOGY_ERROR_FIXING + Environment.NewLine + FOG.Common.Properties.Resources.MESSAGE_PREPARING,
                featuresToCheck.Names.Aggregate(0, (sum, name) => sum + featuresToCheck[name].Count()));
            // One isolated naming factory serves the whole split, so new IDs from different
            // elements come from a single shared source.
            var namingStrategyCollection
                = new FogSplitNamingStrategyCollection(this.Structure.NamingPolitics.CreateIsolatedNamingFactory());
            foreach (var featureClassWithId in featuresToCheck.Names)
            {
                // Features in non-editable classes stay multipart.
                if (!featureClassWithId.IsEditable)
                {
                    continue;
                }

                var ids = featuresToCheck[featureClassWithId].ToArray();
                if (ids.Any())
                {
                    var element =
                        this.Structure.GetElementByDatabaseName(GdbUtils.GetFeatureClassName(featureClassWithId.FeatureClass));
                    // The naming strategy is created only when a multipart feature with a non-OID
                    // ID field is first met.
                    FogLazy<IFogSplitNamingStrategy> usedNamingStrategy
                        = new FogLazy<IFogSplitNamingStrategy>(
                            () => namingStrategyCollection.GetOrCreateForElement(element));
                    // Deletes and inserts are only collected while the update cursor is open and
                    // are written together after it closes.
                    var application = new BatchRunoffAreaUpdateOperation(this.Structure);
                    IQueryFilter filter = GdbUtils.CreateQueryFilter(
                        FogQueryConstructor.MakeFieldsList((IFogDataLayerSet)element, true, true),
                        FogQueryConstructor.OidInList((IFogDataLayerSet)element, ids));
                    using (var cursor = FOGCursor.MakeUpdateCursor(featureClassWithId.FeatureClass, filter))
                    {
                        foreach (var feature in cursor.Features)
                        {
                            // Every returned row takes a step, including null or empty shapes and
                            // single-part ones that are left unchanged.
                            progressBar.Step();
                            if (GeometryUtils.IsNullOrEmpty(feature.Shape))
                            {
                                continue;
                            }

                            if (feature.Shape is IPolygon4
                                && GeometryUtils.IsMultipart(feature.Shape))
                            {
                                IPolygon[] singleParts = GeometryUtils
                                    .ExplodePolygonToSinglePartPolygons((IPolygon4)feature.Shape)
                                    .ToArray();

                                // The original multipart is removed and replaced by its single
                                // parts; a polygon with three parts gives one delete and three
                                // inserts.
                                application.RegisterForDelete(feature.OID);

                                // When the ID field is the OID itself, the database assigns IDs to
                                // new rows, so no ID is generated.
                                bool idFieldIsOid = element.Fields.IDField.ESRIName == element.Fields.OIDFieldName;
                                if (!idFieldIsOid)
                                {
                                    var idVal = ((IFogDataLayerSet)element).GetRowValue<string>(
                                        cursor.CurrentRow,
                                        element.Fields.IDField.InternalName);
                                    // The generator is reset to the original ID so split parts get
                                    // IDs derived from the feature they came from.
                                    usedNamingStrategy.Item.ResetGenerator(idVal);
                                }

                                foreach (var part in singleParts)
                                {
                                    application.RegisterForInsert(
                                        idFieldIsOid ? null : usedNamingStrategy.Item.GetAndRegisterNewIdForSplittingResult(),
                                        part,
                                        Structure.Catchment.GetCatchmentParameters(feature));
                                }
                            }

                            // Cancellation is checked once per feature, after its changes are
                            // registered but before they are applied.
                            ProgressDialog.ValidateCanceledOnce();
                        }
                    }

                    // Changes are applied per feature class, once its cursor is disposed.
                    application.ApplyChanges(this.Structure.GetElementByDatabaseName(
                        GdbUtils.GetFeatureClassName(featureClassWithId.FeatureClass)));
                }
            }
        }
    }
}
