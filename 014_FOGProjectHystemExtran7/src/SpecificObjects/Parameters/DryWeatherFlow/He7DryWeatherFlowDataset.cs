/*
 * Keeps dry weather flow patterns from the "FlowPatterns" element together with their tabular
 * factor rows from a second element, "DryWeatherFlowTabularData", linked by TimePatternId and a
 * factor type. Before loading, the tabular rows for the patterns the query selects are gathered
 * into a keyed collection. Each pattern item then gets four variation components (hourly, hourly
 * weekend, daily, monthly), found in that collection or newly created. Changes to the item list
 * are mirrored into the collection through a ListChanged handler, and the collected rows are
 * written back in OnSaved, after the patterns themselves. Deleting by filter removes the patterns
 * first and then their tabular rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects.Row;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
    internal sealed class He7DryWeatherFlowDataset : He7IndependentSpecificObjectDataset<IHe7DryWeatherFlow>
    {
        #region Fields

        public const string TIME_COLUMN_NAME = "Time";
        public const string FACTOR_COLUMN_NAME = "Factor";
        public const string DAY_OF_WEEK_COLUMN_NAME = "DayOfWeek";
        public const string MONTH_COLUMN_NAME = "Month";

        /// <summary>
        /// Tabular factor element, looked up by name from the structure in the constructor.
        /// </summary>
        private readonly IFogElement m_dwfTabularDataElement;
        /// <summary>
        /// Loaded tabular rows, keyed by pattern id plus factor type (see
        /// LocateTabularDataRowOrCreateNew). CollectTabularDataItems fills it, and
        /// DataSource_ListChanged keeps it in step with Items.
        /// </summary>
        private readonly FogComplexUniqueIdRowProviderCollection<IHe7DryWeatherFlowVariationKey, IHe7DryWeatherFlowVariation> m_tabularDataItems;

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="structure"></param>
        public He7DryWeatherFlowDataset(IFogStructure structure)
            : base(structure)
        {
            // The cast requires the structure to also serve elements by name; if it does not,
            // InvalidCastException is thrown.
            m_dwfTabularDataElement = ((IFogDbContext<IFogElement>)structure)["DryWeatherFlowTabularData"];
            var keyProvider = new He7DryWeatherFlowVariationKeyProvider(m_dwfTabularDataElement);
            m_tabularDataItems = new FogComplexUniqueIdRowProviderCollection<IHe7DryWeatherFlowVariationKey, IHe7DryWeatherFlowVariation>(m_dwfTabularDataElement, keyProvider);
            // The column sets are built once here and are reused for every item and for copying.
            InitializeColumns();

            // Subscribe events:
            Items.DataSource.ListChanged += DataSource_ListChanged;
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~He7DryWeatherFlowDataset()
        {
            // An exception escaping a finalizer ends the process, which is why every exception is
            // swallowed here.
            try
            {
                var thisObject = this;
                if (thisObject.Items != null && thisObject.Items.DataSource != null)
                {
                    // Unsubscribe events:
                    thisObject.Items.DataSource.ListChanged -= DataSource_ListChanged;
                    ((IDisposable)thisObject.Items).Dispose();
                }
            }
            catch (Exception)
            {
                // Errors are ignored during destruction.
            }
        }

        /// <summary>
        /// Template method that is called before data is loaded.
        /// </summary>
        /// <param name="queryFilter"></param>
        protected override void OnBeforeLoadingData(IQueryFilter queryFilter)
        {
            // Base work runs first and the tabular rows are gathered afterwards, so the lookups in
            // CreateItemForExistingRow find the collected rows instead of creating new ones.
            base.OnBeforeLoadingData(queryFilter);
            CollectTabularDataItems(queryFilter);
        }

        /// <summary>
        /// Load tabular data items so that they can be used later on.
        /// </summary>
        /// <param name="queryFilter"></param>
        private void CollectTabularDataItems(IQueryFilter queryFilter)
        {
            IFogElement element = this.Element;
            // These are the IDs of the patterns that the same query filter selects. They are
            // compared case-insensitively in the current culture, so "P1" and "p1" both match a
            // TimePatternId of either case.
            HashSet<string> patternIds = new HashSet<string>(GdbUtils.GetValuesFromTable<string>(element.ESRITable, queryFilter, element.Fields.IDField.ESRIIndex, true), StringComparer.CurrentCultureIgnoreCase);

            // Clearing first makes a new load replace the rows from an earlier load rather than
            // add to them.
            m_tabularDataItems.Clear();

            IFogField patternIdField = m_dwfTabularDataElement.Fields["TimePatternId"];
            // The query returns every tabular row that has a pattern id; the rows are then matched
            // against patternIds in memory.
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.FieldIsNotNull(patternIdField.ESRIName));
            using (var cursor = m_dwfTabularDataElement.Search(filter))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    string id = m_dwfTabularDataElement.GetRowValue<string>(feature, "TimePatternId");
                    if (patternIds.Contains(id))
                    {
                        // Each matching feature is copied into a row that keeps its OID, then
                        // wrapped as a variation and added to the keyed collection.
                        IFogRow tabularDataRow = m_dwfTabularDataElement.CreateRow(feature.OID);
                        tabularDataRow.FromRowBuffer(feature);
                        var tabularDataItem = new He7DryWeatherFlowVariation(tabularDataRow);
                        m_tabularDataItems.AddRemovingIfFailed(tabularDataItem);
                    }
                }
            }
            // The filter is a COM object and is released explicitly once the cursor has been
            // disposed.
            CommonUtils.ReleaseComObject(filter);
        }

        /// <summary>
        /// Deletes the pattern rows matching the filter, then every tabular row whose TimePatternId
        /// belonged to one of them.
        /// </summary>
        protected override void DeleteDataByFilter(IQueryFilter queryFilter)
        {
            HashSet<string> patternIds = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
            IFogElement element = this.Element;
            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(element.ESRITable, queryFilter))
            {
                foreach (IRow row in cursor.Rows) 
                {
                    // The ID is read before DeleteCurrent removes the row. Null IDs are not
                    // collected.
                    string id = (string)GdbUtils.GetRowValue(row, element.Fields.IDField.ESRIIndex);
                    if (id != null) { patternIds.Add(id); }
                    cursor.DeleteCurrent();
                }
            }

            // Delete flow patterns:
            if (patternIds.Count > 0)
            {
                // This block is skipped when no deleted pattern had an ID, so no query with an
                // empty ID list is ever built.
                IFogField tabularIdField = m_dwfTabularDataElement.Fields["TimePatternId"];
                IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.IdFieldInList(tabularIdField.ESRIName, patternIds));
                using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(m_dwfTabularDataElement.ESRITable, filter))
                {
                    foreach (IRow row in cursor.Rows)
                    {
                        // Every row the filter returns is removed; the loop variable itself is not
                        // used.
                        cursor.DeleteCurrent();
                    }
                }
                CommonUtils.ReleaseComObject(filter);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// This is the same element name the parameter set uses.
        /// </summary>
        protected override string ElementName
        {
            get { return "FlowPatterns"; }
        }

        /// <summary>
        /// Returns hourly variation columns.
        /// </summary>
        public ReadOnlyCollection<IHe7DryWeatherFlowVariationColumn> HourlyVariationColumns { get; private set; }

        /// <summary>
        /// Returns hourly weekend variation columns.
        /// </summary>
        public ReadOnlyCollection<IHe7DryWeatherFlowVariationColumn> HourlyWeekendVariationColumns { get; private set; }

        /// <summary>
        /// Returns daily variation columns.
        /// </summary>
        public ReadOnlyCollection<IHe7DryWeatherFlowVariationColumn> DailyVariationColumns { get; private set; }

        /// <summary>
        /// Returns monthly variation columns.
        /// </summary>
        public ReadOnlyCollection<IHe7DryWeatherFlowVariationColumn> MonthlyVariationColumns { get; private set; }

        #endregion

        #region Overriden methods

        /// <summary>
        /// Nothing happens before saving; the tabular rows are handled after the patterns, in
        /// OnSaved.
        /// </summary>
        protected override void OnSaving()
        { }

        protected override void OnSaved()
        {
            // Tabular rows are written only when the collection reports a change, so an unchanged
            // load triggers no writes.
            if (m_tabularDataItems.CheckIfCollectionHasBeenUpdated())
            {
                m_tabularDataItems.ApplyAllRows();
            }
        }

        protected override IHe7DryWeatherFlow CreateNewItem(IFogRow newItemFogRow)
        {
            // A null or empty row ID is replaced by a generated unique name. That name becomes the
            // item's Name and the TimePatternId of all four new tabular rows. Example: a blank row
            // gets a name from GetUniqueItemName and four rows of Type Hourly, HourlyWeekend,
            // Daily and Monthly carrying that id.
            string id = string.IsNullOrEmpty(newItemFogRow.ID) ? GetUniqueItemName(): newItemFogRow.ID;
            IHe7DryWeatherFlowVariation hourlyVariation = this.CreateNewTabularDataRow(He7DryWeatherFlowFactorType.Hourly, id);
            IHe7DryWeatherFlowVariation hourlyWeekendVariation = this.CreateNewTabularDataRow(He7DryWeatherFlowFactorType.HourlyWeekend, id);
            IHe7DryWeatherFlowVariation dailyVariation = this.CreateNewTabularDataRow(He7DryWeatherFlowFactorType.Daily, id);
            IHe7DryWeatherFlowVariation monthlyVariation = this.CreateNewTabularDataRow(He7DryWeatherFlowFactorType.Monthly, id);
            // The four new rows are not registered in m_tabularDataItems here. If the item is
            // added to the data source, the ItemAdded branch of DataSource_ListChanged registers
            // them.
            return new He7DryWeatherFlow(newItemFogRow, new He7DryWeatherFlowHourlyVariationComponent(hourlyVariation), new He7DryWeatherFlowHourlyWeekendVariationComponent(hourlyWeekendVariation), new He7DryWeatherFlowDailyVariationComponent(dailyVariation), new He7DryWeatherFlowMonthlyVariationComponent(monthlyVariation))
            {
                Name = id
            };
        }

        /// <summary>
        /// After the base copy, only the factor values are copied into the new flow's four
        /// variations; step columns are left as they are.
        /// </summary>
        public override IHe7DryWeatherFlow CopyAndInsertItem(IHe7DryWeatherFlow item, string newId)
        {
            IHe7DryWeatherFlow newFlow = base.CopyAndInsertItem(item, newId);
            SetVariation(HourlyVariationColumns, item.HourlyVariation, newFlow.HourlyVariation);
            SetVariation(HourlyWeekendVariationColumns, item.HourlyWeekendVariation, newFlow.HourlyWeekendVariation);
            SetVariation(DailyVariationColumns, item.DailyVariation, newFlow.DailyVariation);
            SetVariation(MonthlyVariationColumns, item.MonthlyVariation, newFlow.MonthlyVariation);
            return newFlow;
        }

        /// <summary>
        /// Copies factor values point by point between two components, bracketed by BeginInit and
        /// EndInit. Only the first Factor column is used, and First throws
        /// InvalidOperationException if the set has none. The smaller point count bounds the loop:
        /// with a 24-point source and a 12-point target, points 0 to 11 are copied.
        /// </summary>
        private static void SetVariation(IEnumerable<IHe7DryWeatherFlowVariationColumn> columns, IHe7DryWeatherFlowVariationComponent sourceVariation, IHe7DryWeatherFlowVariationComponent targetVariation)
        {
            targetVariation.BeginInit();
            IHe7DryWeatherFlowVariationColumn factorColumn = columns.First(column => column.DataSourceType == He7DryWeatherFlowVariationDataSourceType.Factor);
            int pointCount = Math.Min(sourceVariation.PointCount, targetVariation.PointCount);
            for(int index = 0; index < pointCount; index++)
            {
                targetVariation.SetDoubleValue(index, factorColumn, sourceVariation.GetDoubleValue(index, factorColumn));
            }
            targetVariation.EndInit();
        }

        /// <summary>
        /// Each of the four sets holds a read-only step column (Time, Time, DayOfWeek or Month)
        /// followed by an editable factor column. Every set gets its own column instances.
        /// </summary>
        private void InitializeColumns()
        {
           HourlyVariationColumns = new System.Collections.ObjectModel.ReadOnlyCollection<IHe7DryWeatherFlowVariationColumn>(new IHe7DryWeatherFlowVariationColumn[]
            {
                new He7DryWeatherFlowStepColumn(TIME_COLUMN_NAME, Resources.DWF_TIME_COLUMN_CAPTION) {IsReadOnly = true},
                new He7DryWeatherFlowFactorColumn(FACTOR_COLUMN_NAME, Resources.DWF_FACTOR_COLUMN_CAPTION), 
            });
            HourlyWeekendVariationColumns = new System.Collections.ObjectModel.ReadOnlyCollection<IHe7DryWeatherFlowVariationColumn>(new IHe7DryWeatherFlowVariationColumn[]
            {
                new He7DryWeatherFlowStepColumn(TIME_COLUMN_NAME, Resources.DWF_TIME_COLUMN_CAPTION) {IsReadOnly = true},
                new He7DryWeatherFlowFactorColumn(FACTOR_COLUMN_NAME, Resources.DWF_FACTOR_COLUMN_CAPTION), 
            });
            DailyVariationColumns = new System.Collections.ObjectModel.ReadOnlyCollection<IHe7DryWeatherFlowVariationColumn>(new IHe7DryWeatherFlowVariationColumn[]
            {
                new He7DryWeatherFlowStepColumn(DAY_OF_WEEK_COLUMN_NAME, Resources.DWF_DAY_OF_WEEK_COLUMN_CAPTION) {IsReadOnly = true},
                new He7DryWeatherFlowFactorColumn(FACTOR_COLUMN_NAME, Resources.DWF_FACTOR_COLUMN_CAPTION), 
            });
            MonthlyVariationColumns = new System.Collections.ObjectModel.ReadOnlyCollection<IHe7DryWeatherFlowVariationColumn>(new IHe7DryWeatherFlowVariationColumn[]
            {
                new He7DryWeatherFlowStepColumn(MONTH_COLUMN_NAME, Resources.DWF_MONTH_COLUMN_CAPTION) {IsReadOnly = true},
                new He7DryWeatherFlowFactorColumn(FACTOR_COLUMN_NAME, Resources.DWF_FACTOR_COLUMN_CAPTION), 
            });
        }

        /// <summary>
        /// Create new tabular data row.
        /// </summary>
        /// <param name="factorType"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        private IHe7DryWeatherFlowVariation CreateNewTabularDataRow(He7DryWeatherFlowFactorType factorType, string id)
        {
            // The new row starts from the element's defaults. Type stores the enum as a short and
            // TimePatternId links the row to its pattern; together they form the key used by
            // LocateTabularDataRowOrCreateNew.
            var tabularRowData = m_dwfTabularDataElement.CreateNewRowInitializedWithDefaults();
            tabularRowData["Type"] = (short)factorType;
            tabularRowData["TimePatternId"] = id;
            return new He7DryWeatherFlowVariation(tabularRowData);
        }

        /// <summary>
        /// Builds the four components of a loaded pattern from the tabular rows gathered for its
        /// ID. Each item therefore has all four components even when the store lacks some rows.
        /// </summary>
        protected override IHe7DryWeatherFlow CreateItemForExistingRow(IFogRow row)
        {
            string id = row.ID;
            var hourlyVariation = new He7DryWeatherFlowHourlyVariationComponent(LocateTabularDataRowOrCreateNew(id, He7DryWeatherFlowFactorType.Hourly));
            var hourlyWeekendVariation = new He7DryWeatherFlowHourlyWeekendVariationComponent(LocateTabularDataRowOrCreateNew(id, He7DryWeatherFlowFactorType.HourlyWeekend));
            var dailyVariation = new He7DryWeatherFlowDailyVariationComponent(LocateTabularDataRowOrCreateNew(id, He7DryWeatherFlowFactorType.Daily));
            var monthlyVariation = new He7DryWeatherFlowMonthlyVariationComponent(LocateTabularDataRowOrCreateNew(id, He7DryWeatherFlowFactorType.Monthly));
            return new He7DryWeatherFlow(row, hourlyVariation, hourlyWeekendVariation, dailyVariation, monthlyVariation);
        }

        private IHe7DryWeatherFlowVariation LocateTabularDataRowOrCreateNew(string id, He7DryWeatherFlowFactorType factorType)
        {
            // The key is pattern id plus factor type. A missing row is created with defaults and
            // added, so a later lookup returns that same row instead of creating a second one.
            var itemKey = new He7DryWeatherFlowVariationKey(id, factorType);
            IHe7DryWeatherFlowVariation tabularDataItem = m_tabularDataItems.GetById(itemKey);
            if (tabularDataItem == null)
            {
                tabularDataItem = CreateNewTabularDataRow(factorType, id);
                m_tabularDataItems.Add(tabularDataItem);
            }
            return tabularDataItem;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Handles item delete or clear events of data source list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            // A Reset is handled only when the list has become empty, and is then treated as
            // Clear. A Reset that leaves items changes nothing here.
            if (e.ListChangedType == ListChangedType.Reset)
            {
                if (this.Items.Count == 0)
                {
                    // Consider Clear event:
                    m_tabularDataItems.Clear();
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // The Hourly row stands in for all four rows: if it is already registered, none
                // are added. This avoids duplicates for items built by CreateItemForExistingRow,
                // whose rows are registered already.
                IHe7DryWeatherFlow dryWeatherFlow = (IHe7DryWeatherFlow)this.Items.DataSource[e.NewIndex];
                var itemKey = new He7DryWeatherFlowVariationKey(dryWeatherFlow.ID, He7DryWeatherFlowFactorType.Hourly);
                IHe7DryWeatherFlowVariation tabularDataItem = m_tabularDataItems.GetById(itemKey);
                if (tabularDataItem == null)
                {
                    m_tabularDataItems.Add(new He7DryWeatherFlowVariation(dryWeatherFlow.HourlyVariation.Row));
                    m_tabularDataItems.Add(new He7DryWeatherFlowVariation(dryWeatherFlow.HourlyWeekendVariation.Row));
                    m_tabularDataItems.Add(new He7DryWeatherFlowVariation(dryWeatherFlow.DailyVariation.Row));
                    m_tabularDataItems.Add(new He7DryWeatherFlowVariation(dryWeatherFlow.MonthlyVariation.Row));
                }
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // Consider Delete events:
                HashSet<string> dataSourceItems = new HashSet<string>(this.Items.DataSource.Cast<object>().Select((item) => ((IHe7DryWeatherFlow)item).Name));
                // Tabular rows whose Name matches no remaining item are removed; rows already
                // marked deleted are left out of the check.
                IHe7DryWeatherFlowVariation[] removedTabularDataItems = m_tabularDataItems.WithoutDeletedItems().Where((i) => !dataSourceItems.Contains(i.Name)).ToArray();
                m_tabularDataItems.Remove(removedTabularDataItems);
            }
        }
        #endregion
    }
}
