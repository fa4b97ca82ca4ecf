/*
 * Converts each rain-series row into a RegenreiheDO. The base exporter calls Assign per row, which
 * wraps the row in a He7RainSerie. The second Assign overload then copies the scalar properties
 * and the tabular points onto the entity. The table becomes a list of time/rain pairs that
 * replaces the entity's precipitation data as a whole.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.TabularData;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RainSeries;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7RainSeriesExporter : He7IndependentElementExporter<RegenreiheDO>
    {
        public He7RainSeriesExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.RainSeries.ELEMENT_NAME];
        }

        protected override void Assign(RegenreiheDO entity, IRowBuffer row)
        {
            var rainSerie = InstantiateRainSeries(row);

            Assign(entity, rainSerie);
        }

        private He7RainSerie InstantiateRainSeries(IRowBuffer row)
        {
            return new He7RainSerie(row, ExportedElement);
        }

        /// <summary>
        /// Does the actual copying; the row-based Assign only builds the wrapper and hands it over.
        /// </summary>
        private void Assign(RegenreiheDO entity, He7RainSerie rainSerie)
        {
            entity.Kommentar = rainSerie.Comment;
            entity.Intervallbreite = rainSerie.RainInterval;
            // A missing model-rain flag is stored as false.
            entity.Modellregen = rainSerie.ModelRain ?? false;
            entity.Regenschreiber = rainSerie.RaingaugeId;
            entity.Station = rainSerie.Station;
            // A missing start or end time becomes DateTime.MinValue, so later code cannot tell it
            // apart from a real MinValue.
            entity.Regenbeginn = rainSerie.RainStart ?? DateTime.MinValue;
            entity.Regenende = rainSerie.RainEnd ?? DateTime.MinValue;
            entity.Datengrundlage = rainSerie.DataBasis;
            entity.Methode = rainSerie.Method;
            entity.Dauerstufe = rainSerie.DurationPeriod;
            entity.Wiederkehrzeit = rainSerie.RecurrenceInterval;

            // One pair is added per table point, in table order. Rain stays nullable, so an empty
            // measurement stays null. An empty table gives an empty list, not null.
            var listPair = new List<EvdaniaKeyValuePair<DateTime, double?>>();

            foreach (IHe7RainSerieTabularPoint tableP in rainSerie.TableValues)
            {
                listPair.Add(new EvdaniaKeyValuePair<DateTime, double?>(tableP.Time, tableP.Rain));
            }

            entity.Niederschlag = listPair;
        }
    }
}
