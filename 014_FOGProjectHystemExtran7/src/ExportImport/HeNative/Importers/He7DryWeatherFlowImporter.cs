/*
 * Imports ZeitmusterDO time patterns into the FlowPatterns element, and their factors into
 * DryWeatherFlowTabularData. The work goes through He7DryWeatherFlowDataset instead of the base
 * class's row-by-row Assign path. DoImport loads the dataset, updates existing patterns when
 * updating, inserts missing ones when inserting, and saves the dataset once at the end. Each
 * pattern has hourly, weekend hourly, daily and monthly variations; each is enabled when its
 * factor list is present and filled with as many factors as it has points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.ExportImport;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow;
using FOG.Project.Objects.RowDataset;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7DryWeatherFlowImporter : He7SingleElementCenteredSectionImporter<ZeitmusterDO>
    {
        #region Constructors

        public He7DryWeatherFlowImporter(IFogStructure structure)
            : base(structure)
        {
            // Name holds the element's database name and appears in the import error messages
            // below.
            Name = this.Structure["FlowPatterns"].DBName;
            ElementToImportInto = this.Structure["FlowPatterns"];
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The tabular data table is emptied as well, since factor rows are stored apart from the
        /// pattern rows.
        /// </summary>
        protected override void ClearTable(IHe7NativeObjectModel model)
        {
            base.ClearTable(model);
            GdbUtils.ClearTable(this.Structure["DryWeatherFlowTabularData"].ESRITable);
        }

        protected override void Assign(ZeitmusterDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            // this should NOT do anything, as this is only used by the base
            // class !!!
        }

        /// <summary>
        /// Replaces the base import so that all patterns go through one loaded dataset and a single
        /// SaveData call.
        /// </summary>
        protected override void DoImport(IHe7NativeObjectModel model)
        {
            PrepareImport(model);

            // Do dataset stuff
            var dryWeatherFlowDataset = new He7DryWeatherFlowDataset(Structure);
            dryWeatherFlowDataset.LoadData();

            // Update runs before insert because inserted items then pass Exists; in the reverse
            // order the update pass would reassign patterns it had just inserted.
            if (IsUpdateOperation)
            {
                UpdateExistingDwfPatterns(dryWeatherFlowDataset);
            }
            InsertNewDwfPatterns(dryWeatherFlowDataset);

            dryWeatherFlowDataset.SaveData();
        }

        private void UpdateExistingDwfPatterns(He7DryWeatherFlowDataset dwfDataset)
        {
            foreach (ZeitmusterDO entity in Model.GetList<ZeitmusterDO>())
            {
                try
                {
                    ProgressDialog.Step();

                    // Null entities and names not yet in the dataset are skipped here and left to
                    // InsertNewDwfPatterns.
                    if (entity != null && dwfDataset.Exists(entity.Name))
                    {
                        var dwfPattern = dwfDataset.Items.GetById(entity.Name);
                        Assign(dwfDataset, entity, dwfPattern);
                    }
                }
                catch (OperationAbortedException)
                {
                    // Cancellation is rethrown unchanged so it is not wrapped as an import error.
                    throw;
                }
                catch (Exception ex)
                {
                    // Any other failure is wrapped with the importer name and the entity name and
                    // ends the whole pass at that entity.
                    throw new FogExportImportException(
                        string.Format(Resources.IMPORT_ERROR_TEMPLATE, Name, entity.Name), ex);
                }
            }
        }

        private void InsertNewDwfPatterns(He7DryWeatherFlowDataset dwfDataset)
        {
            foreach (ZeitmusterDO entity in Model.GetList<ZeitmusterDO>())
            {
                try
                {
                    ProgressDialog.Step();

                    // IsInsertOperation is checked here rather than in DoImport, so an update-only
                    // run still walks the list and steps the progress dialog.
                    if (IsInsertOperation && entity != null && !dwfDataset.Exists(entity.Name))
                    {
                        var dwfPattern = dwfDataset.CreateNewItem();
                        Assign(dwfDataset, entity, dwfPattern);
                        dwfDataset.Items.Add(dwfPattern);
                    }
                }
                catch (OperationAbortedException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    throw new FogExportImportException(
                        string.Format(Resources.IMPORT_ERROR_TEMPLATE, Name, entity.Name), ex);
                }
            }
        }

        private void Assign(He7DryWeatherFlowDataset dwfDataset, ZeitmusterDO entity, IHe7DryWeatherFlow dwfPattern)
        {
            dwfPattern.AssignId(entity.Name);
            dwfPattern.Comment = entity.Kommentar;
            // Enabled depends only on the list being non-null, so an empty list enables a
            // variation whose values SetVariation does not write.
            dwfPattern.HourlyVariation.Enabled = entity.FaktorStunde != null;
            SetVariation(dwfDataset.HourlyVariationColumns, dwfPattern.HourlyVariation, entity.FaktorStunde);
            dwfPattern.HourlyWeekendVariation.Enabled = entity.FaktorStundeWochenende != null;
            SetVariation(dwfDataset.HourlyWeekendVariationColumns, dwfPattern.HourlyWeekendVariation, entity.FaktorStundeWochenende);
            dwfPattern.DailyVariation.Enabled = entity.FaktorWochentag != null;
            SetVariation(dwfDataset.DailyVariationColumns, dwfPattern.DailyVariation, entity.FaktorWochentag);
            dwfPattern.MonthlyVariation.Enabled = entity.FaktorMonat != null;
            SetVariation(dwfDataset.MonthlyVariationColumns, dwfPattern.MonthlyVariation, entity.FaktorMonat);
        }

        private static void SetVariation(IEnumerable<IHe7DryWeatherFlowVariationColumn> columns, IHe7DryWeatherFlowVariationComponent variation, List<double> factors)
        {
            if (factors == null || factors.Count == 0)
            {
                return;
            }

            variation.BeginInit();
            // First throws if no column has the Factor data source type.
            var factorVariationColumn = columns.First(column => column.DataSourceType == He7DryWeatherFlowVariationDataSourceType.Factor);
            // Writes min(PointCount, factors.Count) values: with 24 points and 26 factors the last
            // two factors are dropped; with 12 points and 7 factors, points 7 to 11 are not
            // written.
            var maxValueIndex = Math.Min(variation.PointCount, factors.Count);
            for (int valueIndex = 0; valueIndex < maxValueIndex; valueIndex++)
            {
                variation.SetDoubleValue(valueIndex, factorVariationColumn, factors[valueIndex]);
            }
            variation.EndInit();
        }

        #endregion Methods
    }
}
