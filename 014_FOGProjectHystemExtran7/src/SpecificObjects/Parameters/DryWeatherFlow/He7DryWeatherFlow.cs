/*
 * Wraps a row as a dry-weather flow parameter that owns four variation components, keeps their
 * names in step with its own, and marks its row modified when any component row changes. The
 * constructor subscribes one handler to each component row's change event, and the finalizer
 * removes those same four subscriptions. Renaming goes through AssignId, whose lock flag makes the
 * handler ignore the change events raised by its own writes.
 */
using System.Diagnostics;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
    internal sealed class He7DryWeatherFlow : He7Parameter, IHe7DryWeatherFlow
    {
        #region Constructors

        public He7DryWeatherFlow(IFogRow             row,
                                 IHe7DryWeatherFlowVariationComponent hourlyVariation,
                                 IHe7DryWeatherFlowVariationComponent hourlyWeekendVariation,
                                 IHe7DryWeatherFlowVariationComponent dailyVariation,
                                 IHe7DryWeatherFlowVariationComponent monthlyVariation)
            : base(row)
        {
            HourlyVariation    = hourlyVariation;
            HourlyWeekendVariation    = hourlyWeekendVariation;
            DailyVariation     = dailyVariation;
            MonthlyVariation   = monthlyVariation;

            // Reading Row off each component means a null component argument throws here.
            HourlyVariation .Row.RowValueChanged  += Row_RowValueChanged;
            HourlyWeekendVariation .Row.RowValueChanged  += Row_RowValueChanged;
            DailyVariation .Row.RowValueChanged  += Row_RowValueChanged;
            MonthlyVariation.Row.RowValueChanged += Row_RowValueChanged;

        }

        ~He7DryWeatherFlow()
        {
            HourlyVariation .Row.RowValueChanged  -= Row_RowValueChanged;
            HourlyWeekendVariation .Row.RowValueChanged  -= Row_RowValueChanged;
            DailyVariation .Row.RowValueChanged  -= Row_RowValueChanged;
            MonthlyVariation.Row.RowValueChanged -= Row_RowValueChanged;
        }

        #endregion Constructors

        #region Overrides of He7Parameter

        public override string ID
        {
            // ID is the TimePatternID column, so setting Name also changes ID.
            get { return Name; }
        }

        private bool m_lock;
        /// <summary>
        /// Writes the new id to this row and then to each component; the try/finally clears the
        /// lock even if a setter throws, and a nested call during the writes returns at once.
        /// </summary>
        public override void AssignId(string newId)
        {
            if (m_lock) { return; }
            m_lock = true;
            try
            {
                Name            = newId;
                HourlyVariation .Name = newId;
                HourlyWeekendVariation .Name = newId;
                DailyVariation .Name  = newId;
                MonthlyVariation.Name = newId;
            }
            finally
            {
                m_lock = false;
            }

        }

        #endregion Overrides of He7Parameter

        #region Implementation of IHe7DryWeatherFlow

        public string Name
        {
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("TimePatternID"); }
            [DebuggerStepThrough]
            set { SetRowValue("TimePatternID", value, () => Name); }
        }
        public string Comment
        {
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("Remark"); }
            [DebuggerStepThrough]
            set { SetRowValue("Remark", value, () => Comment); }
        }
        public IHe7DryWeatherFlowVariationComponent HourlyVariation { get; private set; }
        public IHe7DryWeatherFlowVariationComponent HourlyWeekendVariation { get; private set; }
        public IHe7DryWeatherFlowVariationComponent DailyVariation { get; private set; }
        public IHe7DryWeatherFlowVariationComponent MonthlyVariation { get; private set; }

        #endregion Implementation of IHe7DryWeatherFlow

        #region Event Handlers

        /// <summary>
        /// Ignored while AssignId runs. If a component row's ID differs, it wins: with this ID "A"
        /// and a component renamed to "B", all five names become "B". Only an Unchanged row becomes
        /// Modified, so other statuses are kept.
        /// </summary>
        private void Row_RowValueChanged(IFogRow sender, int valueIndex, object previousValue)
        {
            if (m_lock) { return; }
            if (sender.ID != ID) { AssignId(sender.ID); }
            if (Row.RowStatus == FogRowStatuses.Unchanged) { Row.RowStatus = FogRowStatuses.Modified; }
        }

        #endregion Event Handlers
    }
}
