/*
 * Copies per-element static simulation results from the source result database into the
 * collections of a He7NativeResultsDatabase. ImportStaticResultsToDatabase works out from the
 * requested result types whether to run at all and whether to add a long-term pass. It then runs
 * up to three passes, each in its own weighted share of the progress bar. The maximum-value pass
 * comes first and always adds new pipe, manhole, inlet and stormwater records. The later
 * dry-weather/design and long-term passes look each ID up and either update the record found or
 * create one, so their order after the maximum pass matters.
 */
using FOG.Common;
using FOG.Interfaces;
using Evdania.Basestructures;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Results
{
    internal sealed class He7NativeResultDatabaseImporter : ExportErgebnisBasis
    {
        public He7NativeResultDatabaseImporter( DirectDatabase sourceDatabase )
            : base( sourceDatabase, string.Empty )
        {
        }

        /// <summary>
        /// The export override is empty; this class's work is done through
        /// ImportStaticResultsToDatabase.
        /// </summary>
        public override void Exportieren()
        {
        }

        public void ImportStaticResultsToDatabase( He7NativeResultsDatabase targetDatabase,
                                                   IFogProgressBar progressBar,
                                                   List<He7ResultType> resultTypes )
        {
            // The peak pass runs whenever the database holds any hydrodynamic results (1D, 2D or
            // long-term single events), not per type.
            bool aImportMaxWaterLevel = ( resultTypes.Contains( He7ResultType.EXTRAN ) ||
                                          resultTypes.Contains( He7ResultType.EXTRAN_2D ) ) ||
                                        resultTypes.Contains( He7ResultType.LZ_HE_EINZEL );
            // True for a dry-weather (HYSTEM) run or a long-term series.
            bool aImportDryWeatherOrLongTermResult = resultTypes.Contains( He7ResultType.HYSTEM ) ||
                                                     resultTypes.Contains( He7ResultType.LZ_HE_SERIE );
            // Long-term node values are read with the hydrodynamic results and for a long-term
            // series.
            bool aImportLongTermResult = aImportMaxWaterLevel || resultTypes.Contains( He7ResultType.LZ_HE_SERIE );

            // Beyond this return, both the maximum pass and the dry-weather/design pass always
            // run, whichever flag was set. A long-term request can never be lost here, because
            // LZ_HE_SERIE also sets the dry-weather flag.
            if( !aImportDryWeatherOrLongTermResult && !aImportMaxWaterLevel )
            {
                return;
            }
            // Master data for pipes and nodes is read up front, because its counts size the second
            // progress share.
            List<StammdatenElement> aStammdatenElement = GetStammdatenElement();
            List<StammdatenKnoten>  aStammKnoten       = GetStammKnoten();

            if (aImportLongTermResult)
            {
                // The weights split progress into 1/12 for the maximum pass, 10/12 for
                // dry-weather/design and 1/12 for long-term. Without the long-term pass the split
                // is 1/11 and 10/11. The number of weights must match the number of
                // CreateShareCoverer calls below.
                progressBar.PrepareWeightedTaskSharing(new[] { 1, 10, 1 });
            }
            else
            {
                progressBar.PrepareWeightedTaskSharing(new[] { 1, 10 });
            }

            using( IFogProgressBar aShareCoverer = progressBar.CreateShareCoverer() )
            {
                // Runs first, so that the following passes find and update the records it adds
                // instead of creating duplicates.
                GetHe7MaxData( targetDatabase, aShareCoverer );
            }

            using( IFogProgressBar aShareCoverer = progressBar.CreateShareCoverer() )
            {
                // One step per pipe and per node, matching the step calls in both loops. For
                // example, 120 pipes and 80 nodes give 200 steps.
                aShareCoverer.Initialize(string.Empty, aStammdatenElement.Count + (double)aStammKnoten.Count );
                // The pipe and node passes share one progress coverer, so together they fill its
                // initialized total.
                ReadPipeDryWeatherAndDesignValues( targetDatabase, aStammdatenElement, aShareCoverer );
                ReadNodeDryWeatherAndDesignValues( targetDatabase, aStammKnoten, aShareCoverer );
            }

            if (aImportLongTermResult)
            {
                using (IFogProgressBar aShareCoverer = progressBar.CreateShareCoverer())
                {
                    GetHe7LangzeitData(targetDatabase, aShareCoverer);
                }
            }
        }

        private void GetHe7MaxData( He7NativeResultsDatabase targetDatabase, IFogProgressBar progressBar )
        {
            // If no balance data is returned, nothing is added and the progress share is never
            // initialized.
            Bilanzdaten aResultData = GetBilanzDaten(null);
            if( aResultData != null )
            {
                // The total is the sum of the four list sizes, because each of the four loops
                // below steps once per item.
                progressBar.Initialize(string.Empty, aResultData.listeKnoten.Count + (double)aResultData.listeKanten.Count + aResultData.listeStrassenablauf.Count + aResultData.listeRegenwasserbehandlung.Count );

                ReadMaxManholeValues( targetDatabase, aResultData.listeKnoten.Values, progressBar );
                ReadMaxPipeValues( targetDatabase, aResultData.listeKanten.Values, progressBar );
                ReadMaxInletValues( targetDatabase, aResultData.listeStrassenablauf.Values, progressBar );
                ReadMaxStormwaterTreatmentResults( targetDatabase, aResultData.listeRegenwasserbehandlung.Values, progressBar );
            }
        }

        private void GetHe7LangzeitData(He7NativeResultsDatabase targetDatabase, IFogProgressBar progressBar)
        {
            // As in the maximum pass, a null result adds nothing and leaves the progress share
            // uninitialized.
            Langzeitdaten aResultData = GetLangzeitDaten();
            if (aResultData != null)
            {
                progressBar.Initialize(String.Empty, aResultData.listeKnoten.Count);
                ReadNodeLangzeitValues(targetDatabase, aResultData.listeKnoten, progressBar);
            }
        }
        
        /// <summary>
        /// Adds a new pipe record for every entry without looking for an existing one, so it must
        /// run before the merging passes.
        /// </summary>
        private static void ReadMaxPipeValues( He7NativeResultsDatabase targetDatabase,
                                              IEnumerable<MaxDatenKante> maxPipeDataList,
                                              IFogProgressBar progressBar )
        {
            foreach( var aMaxPipeData in maxPipeDataList )
            {
                var aNewPipe = new He7NativePipeStaticResults
                               {
                                   ID = aMaxPipeData.bezeichnung,
                                   MaxFlow = aMaxPipeData.durchfluss,
                                   MaxVelocity = aMaxPipeData.geschwindigkeit,
                                   ToManholeMaxWaterLevel = aMaxPipeData.wasserstandUnten,
                                   FromManholeMaxWaterLevel = aMaxPipeData.wasserstandOben,
                                   StabilityIndex = aMaxPipeData.stabilitaetsindex,
                                   FroudeNumber = aMaxPipeData.froude,
                                   LowerCapacityUtilization = aMaxPipeData.auslastungUnten,
                                   UpperCapacityUtilization = aMaxPipeData.auslastungOben,
                                   TimeWithSedimentationPercent = aMaxPipeData.zeitMitAblagerungProzent,
                                   RunoffVolumenAtEnd = aMaxPipeData.ganglinienvolumen,
                               };
                targetDatabase.StaticPipeResults.Add( aNewPipe );
                progressBar.Step();
            }
        }

        private static void ReadPipeDryWeatherAndDesignValues( He7NativeResultsDatabase targetDatabase,
                                                              IEnumerable<StammdatenElement> dryWeatherPipeDataList,
                                                              IFogProgressBar progressBar )
        {
            foreach( var aDryWeatherPipeData in dryWeatherPipeDataList )
            {
                // Looks up the pipe by its name. A pipe already added by the maximum pass is
                // updated rather than duplicated.
                IHe7NativePipeStaticResults aStaticPipe =
                    targetDatabase.StaticPipeResults.GetStaticResult( aDryWeatherPipeData.bezeichnung );
                bool aIsNewPipe = false;
                // if there is no old data make a new entry
                if( aStaticPipe == null )
                {
                    aStaticPipe = new He7NativePipeStaticResults { ID = aDryWeatherPipeData.bezeichnung };
                    aIsNewPipe = true;
                }
                    
                // Only these four design and dry-weather values are written. The maximum values of
                // an existing record stay as they were.
                aStaticPipe.FlowRateAtMaxFillingRate = aDryWeatherPipeData.qVoll;
                aStaticPipe.VelocityAtMaxFillingRate = aDryWeatherPipeData.vVoll;
                aStaticPipe.DryWeatherFlow = aDryWeatherPipeData.qTrocken;
                aStaticPipe.DryWeatherVelocity = aDryWeatherPipeData.vTrocken;

                // A record that was found is not added again; only a newly created one goes into
                // the collection.
                if( aIsNewPipe )
                {
                    targetDatabase.StaticPipeResults.Add( aStaticPipe );
                }

                //if the entry is already present just updated the dry weather and design values

                progressBar.Step();
            }
        }

        private static void ReadNodeDryWeatherAndDesignValues( He7NativeResultsDatabase targetDatabase,
                                                              IEnumerable<StammdatenKnoten> dryWeatherNodeDataList,
                                                              IFogProgressBar progressBar )
        {
            foreach( var aDryWeatherNodeData in dryWeatherNodeDataList )
            {
                // Same lookup-or-create approach as for pipes, keyed on the node name.
                IHe7NativeManholeStaticResults aStaticManhole =
                    targetDatabase.StaticManholeResults.GetStaticResult( aDryWeatherNodeData.bezeichnung );
                bool aIsNewManhole = false;
                // if there is no old data make a new entry
                if( aStaticManhole == null )
                {
                    aStaticManhole = new He7NativeManholeStaticResults { ID = aDryWeatherNodeData.bezeichnung };
                    aIsNewManhole = true;
                }
                // The only value this pass writes, so the maximum values of an existing manhole
                // stay as they were.
                aStaticManhole.DryWeaterWaterLevel = aDryWeatherNodeData.hTrocken;

                if( aIsNewManhole )
                {
                    targetDatabase.StaticManholeResults.Add( aStaticManhole );
                }
                progressBar.Step();
            }
        }

        /// <summary>
        /// Merges ten long-term frequency, class, count and volume values into the manhole records,
        /// creating a record for any node the earlier passes did not add.
        /// </summary>
        private static void ReadNodeLangzeitValues(He7NativeResultsDatabase targetDatabase, IEnumerable<LangzeitDatenKnoten> dryWeatherNodeDataList, IFogProgressBar progressBar)
        {
            foreach (var aDryWeatherNodeData in dryWeatherNodeDataList)
            {
                IHe7NativeManholeStaticResults aStaticManhole =
                    targetDatabase.StaticManholeResults.GetStaticResult(aDryWeatherNodeData.bezeichnung);
                bool aIsNewManhole = false;
                // if there is no old data make a new entry
                if (aStaticManhole == null)
                {
                    aStaticManhole = new He7NativeManholeStaticResults { ID = aDryWeatherNodeData.bezeichnung };
                    aIsNewManhole = true;
                }
                aStaticManhole.LzFillingFrequency = aDryWeatherNodeData.einstauHaeufigkeit;
                aStaticManhole.LzOverflowFrequency = aDryWeatherNodeData.ueberstauHaeufigkeit;
                aStaticManhole.LzFloodingFrequency = aDryWeatherNodeData.ueberflutungsHaeufigkeit;
                aStaticManhole.LzAllowedFloodingFrequency = aDryWeatherNodeData.zulaessigeUberstauHaeufigkeit;
                aStaticManhole.LzStateClassOverflow = aDryWeatherNodeData.zustandsKlasseUeberstau;
                aStaticManhole.LzStateClassFlooding = aDryWeatherNodeData.zustandsKlasseUeberflutung;
                aStaticManhole.LzOverflowCount = aDryWeatherNodeData.anzahlUeberstau;
                aStaticManhole.LzExceedingAllowedOverflowCount = aDryWeatherNodeData.anzahlUeberschreitungZulaessigesUeberstauvolumen;
                aStaticManhole.LzMaxOverflowVolume = aDryWeatherNodeData.maxUeberstauVolumen;
                aStaticManhole.LzAverageOverflowVolume = aDryWeatherNodeData.mittelUeberstauVolumen;

                // Only records created in this pass are added, which avoids a second entry for the
                // same ID.
                if (aIsNewManhole)
                {
                    targetDatabase.StaticManholeResults.Add(aStaticManhole);
                }
                progressBar.Step();
            }
        }


        /// <summary>
        /// Like the pipe maximum pass, this always adds a new record per node, with no lookup.
        /// </summary>
        private static void ReadMaxManholeValues( He7NativeResultsDatabase targetDatabase,
                                                 IEnumerable<MaxDatenKnoten> maxManholeDataList,
                                                 IFogProgressBar progressBar )
        {
            foreach( MaxDatenKnoten aMaxManholeData in maxManholeDataList )
            {
                var aNewManhole = new He7NativeManholeStaticResults
                                  {
                                      ID = aMaxManholeData.bezeichnung,
                                      MaxWaterLevel = aMaxManholeData.wasserstand,
                                      MaxOverflow = aMaxManholeData.ueberstauvolumen,
                                      OverflowEnd = aMaxManholeData.ueberstauvolumenAmEnde,
                                      OverflowDuration = aMaxManholeData.ueberstaudauer,
                                      FillingDuration = aMaxManholeData.einstaudauer,
                                      Runoff2D = aMaxManholeData.risoBilaznOut,
                                      Inflow2D = aMaxManholeData.risoBilaznIn,
                                      Runoff2DNetMax = aMaxManholeData.risoBilanzOutNetMax,
                                      Runoff2DNetMin = aMaxManholeData.risoBilanzOutNetMin,
                                      Runoff2DDirect = aMaxManholeData.risoBilanzDirectManholeOutflow,
                                      Inflow2DDirect = aMaxManholeData.risoBilanzDirectManholeInflow
                                  };
                targetDatabase.StaticManholeResults.Add( aNewManhole );
                progressBar.Step();
            }
        }

        /// <summary>
        /// Inlet records come only from this pass and hold just the two direct 2D flow values.
        /// </summary>
        private static void ReadMaxInletValues( He7NativeResultsDatabase targetDatabase,
                                               IEnumerable<MaxDatenStrassenablauf> maxInletDataList,
                                               IFogProgressBar progressBar )
        {
            foreach( var aMaxInletData in maxInletDataList )
            {
                var aNewInlet = new He7NativeInletStaticResults
                                {
                                    ID = aMaxInletData.bezeichnung,
                                    Inflow2DDirect = aMaxInletData.risoBilanzDirectInflow,
                                    Runoff2DDirect = aMaxInletData.risoBilanzDirectOutflow
                                };
                targetDatabase.StaticInletResults.Add( aNewInlet );
                progressBar.Step();
            }
        }

        /// <summary>
        /// Stormwater treatment records are likewise created only here, one per result entry, keyed
        /// by its name.
        /// </summary>
        private static void ReadMaxStormwaterTreatmentResults( He7NativeResultsDatabase targetDatabase,
                                                              IEnumerable<MaxDatenRegenwasserbehandlung> results,
                                                              IFogProgressBar progressBar )
        {
            foreach( var aResult in results )
            {
                var aNewResult = new He7NativeStormwaterTreatmentStaticResult
                                 {
                                     ID = aResult.Bezeichnung,
                                     SurfaceRunoff = aResult.AbflussOberflaeche,
                                     Infiltration = aResult.Versickerung,
                                     ResidualVolume = aResult.Restvolumen,
                                     MaxVolume = aResult.MaxVolumen,
                                     SewerRunoff = aResult.AbflussKanal,
                                     Inflow = aResult.Zufluss
                                 };
                targetDatabase.StaticStormwaterTreatmentResults.Add( aNewResult );
                progressBar.Step();
            }
        }
    }
}
