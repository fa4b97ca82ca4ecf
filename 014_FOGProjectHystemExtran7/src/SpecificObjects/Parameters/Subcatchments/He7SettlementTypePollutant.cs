/*
 * Wraps one row as a pollutant entry that belongs to a settlement type. The link to the owner is
 * stored in column "SubcatchmentId" and the pollutant in column "PollutantId"; they are exposed as
 * SettlementTypeName and PollutantName. The entry's identifier is its Name. Reset points the entry
 * at a given pollutant and zeroes its concentration.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Subcatchments
{
    /// <inheritdoc cref="IHe7SettlementTypePollutant" />
    internal sealed class He7SettlementTypePollutant : He7Parameter, IHe7SettlementTypePollutant
    {
        #region Constructors

        /// <inheritdoc />
        public He7SettlementTypePollutant(IFogRow row) : base(row)
        {
        }

        #endregion Constructors

        #region Parameter Properties

        /// <inheritdoc />
        public override string ID => Name;

        /// <inheritdoc />
        public override void AssignId(string newId)
        {
            Name = newId;
        }

        /// <inheritdoc />
        public string Name
        {
            get => Row.GetRowValue<string>();
            set => SetRowValue("Name", value, () => Name);
        }

        /// <inheritdoc />
        public string Comment
        {
            get => Row.GetRowValue<string>();
            set => SetRowValue("Comment", value, () => Comment);
        }

        /// <inheritdoc />
        public string SettlementTypeName
        {
            // This holds the parent settlement type's Name. The pollutant dataset matches on it to
            // find a parent's entries and rewrites it when the parent is renamed.
            get => Row.GetRowValue<string>("SubcatchmentId");
            set => SetRowValue("SubcatchmentId", value, () => SettlementTypeName);
        }

        /// <inheritdoc />
        public double? Concentration
        {
            get => Row.GetNullableRowValue<double>();
            set => SetRowValue("Concentration", value, () => Concentration);
        }

        /// <inheritdoc />
        public string PollutantName
        {
            // This holds a pollutant's name, which the parameter set rewrites when a pollutant is
            // renamed.
            get => Row.GetRowValue<string>("PollutantId");
            set => SetRowValue("PollutantId", value, () => PollutantName);
        }

        /// <inheritdoc />
        public string TimePatternId
        {
            get => Row.GetRowValue<string>();
            set => SetRowValue("TimePatternId", value, () => TimePatternId);
        }

        #endregion Parameter Properties

        #region IHe7CustomPollutantParameters Members

        /// <inheritdoc />
        public void Reset(IHe7Pollutant pollutant)
        {
            // A null pollutant throws before anything is written. Otherwise, resetting to
            // pollutant "X" leaves PollutantName "X" and Concentration 0, and Name, Comment,
            // TimePatternId and SettlementTypeName are left unchanged.
            if (pollutant == null) throw new System.ArgumentNullException(nameof(pollutant));
            PollutantName = pollutant.Name;
            Concentration = 0;
        }

        #endregion IHe7CustomPollutantParameters Members
    }
}
