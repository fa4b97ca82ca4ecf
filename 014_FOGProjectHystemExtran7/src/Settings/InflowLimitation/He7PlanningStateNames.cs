
namespace FOG.Project.HystemExtran7.Settings.InflowLimitation
{
    using FOG.Project.GUI;

    using Properties;

    /// <summary>
    /// <para type="description">Planzustandsnamen.</para>
    /// </summary>
    internal class He7PlanningStateNames : NamedItemEquivalencyCollection<PlanningState>
    {
        #region Public Constructors

        /// <summary>
        ///
        /// <para type="description">Initialisiert eine neue Instanz der <see cref="T:FOG.Project.HystemExtran7.Settings.InflowLimitation.He7PlanningStateNames" />-Klasse.</para>
        /// </summary>
        public He7PlanningStateNames()
            : base(new[]
                {
                    new NamedItem<PlanningState>(Resources.PLANNING_STATE_UNKNOWN, PlanningState.Unknown),
                    new NamedItem<PlanningState>(Resources.PLANNING_STATE_EXISTING, PlanningState.Existing),
                    new NamedItem<PlanningState>(Resources.PLANNING_STATE_PLANNED, PlanningState.Planned),
                    new NamedItem<PlanningState>(Resources.PLANNING_STATE_FICTICIOUS, PlanningState.Fictitious),
                    new NamedItem<PlanningState>(Resources.PLANNING_STATE_OUT_OF_SERVICE, PlanningState.OutOfService),
                    new NamedItem<PlanningState>(Resources.PLANNING_STATE_FILLED, PlanningState.Filled)
                })
        {
        }

        #endregion Public Constructors
    }
}
