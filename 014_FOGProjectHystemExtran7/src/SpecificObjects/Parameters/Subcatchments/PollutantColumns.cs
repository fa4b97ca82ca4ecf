/*
 * Defines the grid columns for a settlement type's pollutant rows: a read-only pollutant id, a
 * comment, a concentration with units, and a time pattern chosen from FlowPatterns ids. It also
 * defines the strategy that fills the grid. UpdateValues detaches the grid, reconciles the
 * editable items, loads the rows of the current settlement type, and brings them in line with the
 * parent's pollutant list. Only then does it rebind the grid. ParameterSet and CurrentItem must be
 * set by the caller before UpdateValues runs.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Subcatchments
{
    using FOG.Interfaces;
    using FOG.Project.GUI;
    using FOG.Project.GUI.DataGrid;
    using FOG.Project.HystemExtran7.Properties;
    using FOG.Project.HystemExtran7.SpecificObjects.Parameters.RunoffParameters;
    using FOG.Project.Objects.Row;
    using System.Collections.Generic;
    using System.Linq;

    #region Columns

    internal sealed class He7SubcatchmentPollutantNameColumn : FogCustomPollutantTableStringColumn
    {
        public He7SubcatchmentPollutantNameColumn(string defaultValue)
            : base("PollutantId", Resources.COLUMN_SUBCATCHMENT_POLLUTANT_NAME, defaultValue)
        {
            // The id ties a row to its pollutant in AdjustPollutantParameters, so it is shown but
            // not edited in the grid.
            IsReadOnly = true;
        }
    }

    internal sealed class He7SubcatchmentPollutantCommentsColumn : FogCustomPollutantTableStringColumn
    {
        public He7SubcatchmentPollutantCommentsColumn(string defaultValue)
            : base("Comment", Resources.COLUMN_SUBCATCHMENT_POLLUTANT_COMMENT, defaultValue)
        {
        }
    }

    internal sealed class He7SubcatchmentPollutantConcentrationColumn : FogCustomPollutantTableDoubleColumn
    {
        public He7SubcatchmentPollutantConcentrationColumn(double? defaultValue)
            : base("Concentration", Resources.COLUMN_SUBCATCHMENT_POLLUTANT_CONCENTRATION, defaultValue)
        {
            Units = Resources.UNIT_CONCENTRATION;
        }
    }

    internal sealed class He7SubcatchmentPollutantTimePatternColumn : FogCustomPollutantTableStringColumn
    {
        public He7SubcatchmentPollutantTimePatternColumn(string defaultValue)
            : base("TimePatternId", Resources.COLUMN_SUBCATCHMENT_POLLUTANT_TIME_PATTERN_ID, defaultValue)
        {
            // Cell values are picked from the ids of the FlowPatterns element.
            Lookup = new FogTableColumnLookupFromParameterIds { ElementName = "FlowPatterns" };
        }
    }

    #endregion Columns

    #region Strategy

    internal sealed class PollutantGridStrategy : SimpleRowProvidersGridStrategy<IHe7SettlementTypePollutant>
    {
        #region Properties

        public IFogParameterSet ParameterSet { get; set; }

        /// <summary>
        /// ParameterSet must be an IHe7SubcatchmentParameterSet, otherwise the cast throws; if its
        /// PollutantDataset is another type, this property returns null.
        /// </summary>
        private He7SettlementTypePollutantDataset SettlementTypePollutantDataset =>
            ((IHe7SubcatchmentParameterSet)ParameterSet).PollutantDataset as He7SettlementTypePollutantDataset;

        public IHe7SettlementType CurrentItem { get; set; }

        #endregion Properties

        #region Methods

        public override void UpdateValues()
        {
            // Unbinding first keeps the grid off the editable collection while it is reconciled
            // and reloaded.
            DataGrid.DataSource = null;
            SettlementTypePollutantDataset.ReconcileEditableItems();
            // With no current settlement type, nothing is loaded and the grid is rebound to the
            // reconciled collection.
            if (CurrentItem != null)
            {
                SettlementTypePollutantDataset.InitializeEditableItemsForParent(CurrentItem.Name);
                AdjustPollutantParameters();
            }
            AssignNewDataSource();
        }

        /// <summary>
        /// Example: the editable rows name pollutants A and B, and the pollutant set holds B (live)
        /// and C. Rows for A are removed because A is missing, C gets new standard rows, and B is
        /// kept as is.
        /// </summary>
        private void AdjustPollutantParameters()
        {
            // Grouping by name lets the first loop remove every row of a missing pollutant at
            // once; the second loop checks against this snapshot taken before removals.
            ILookup<string, IHe7SettlementTypePollutant> settlementTypePollutantsPerId = SettlementTypePollutantDataset.EditableItems.ToLookup(pollutant => pollutant.PollutantName);
            IHe7PollutantParameterSet pollutantParameterSet = (IHe7PollutantParameterSet)ParameterSet.Parent["Pollutants"];
            foreach (IGrouping<string, IHe7SettlementTypePollutant> groupedPollutant in settlementTypePollutantsPerId)
            {
                IHe7Pollutant pollutant = pollutantParameterSet.Dataset.Items.GetById(groupedPollutant.Key);
                // A pollutant marked deleted but not yet removed counts as missing.
                if (pollutant == null || pollutant.Row.RowStatus == FogRowStatuses.Deleted)
                {
                    SettlementTypePollutantDataset.EditableItems.Remove(groupedPollutant.ToArray());
                }
            }
            foreach (IHe7Pollutant pollutant in pollutantParameterSet.Dataset.Items.WithoutDeletedItems())
            {
                // Deleted pollutants are skipped above, so a pollutant whose rows were just
                // removed is never re-added here.
                if (!settlementTypePollutantsPerId.Contains(pollutant.Name))
                {
                    IHe7SettlementTypePollutant newParameters = SettlementTypePollutantDataset.CreateStandardParameters(pollutant);
                    SettlementTypePollutantDataset.AddToCurrentlyEditable(newParameters);
                }
            }
        }

        protected override IHe7SettlementTypePollutant CreateCopy(IHe7SettlementTypePollutant item)
        {
            // Builds a new item over the given item's row.
            return new He7SettlementTypePollutant(item.Row);
        }

        protected override IFogRowProviderCollection<IHe7SettlementTypePollutant> EditableItems => SettlementTypePollutantDataset.EditableItems;

        protected override IHe7SettlementTypePollutant CreateNewItem() => SettlementTypePollutantDataset.CreateNewItem();

        #endregion Methods
    }

    #endregion Strategy
}
